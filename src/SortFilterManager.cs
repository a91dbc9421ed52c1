using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class SortFilterManager
{
	private static SortFilterManager instance;
	private Dictionary<Guid, SortFilterOptions> filtersApplied;

	public static SortFilterManager Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
