using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class SearchManager
{
	private static SearchManager instance;
	public Dictionary<Guid, SearchSession> SearchSessionList = new Dictionary<Guid, SearchSession>();
	public Dictionary<Guid, List<ImsSearchResult>> FoundIms = new Dictionary<Guid, List<ImsSearchResult>>();

	public static SearchManager Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return instance ?? (instance = new SearchManager()); }
	}
}
