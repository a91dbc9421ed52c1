using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class SearchManager
{
	private static SearchManager instance;
	public Dictionary<Guid, SearchSession> SearchSessionList;
	public Dictionary<Guid, List<ImsSearchResult>> FoundIms;

	public static SearchManager Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
