using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class SearchSession : KeyAbstraction
{
	public readonly SearchOptions SearchOptions;
	private IEnumerable<KeyAbstraction> keyAbstractionsToSearchIn;
	public readonly DateTime StartedAt;
	private List<Profile> profilesWithFoundMessages;

	public SearchSession(SearchOptions searchOptions, IEnumerable<KeyAbstraction> keyAbstractionsToSearchIn)
	{
		SearchOptions = searchOptions;
		this.keyAbstractionsToSearchIn = keyAbstractionsToSearchIn;
		StartedAt = DateTime.Now;
		profilesWithFoundMessages = new List<Profile>();
		IconName = "IM_Analyzer.Icons.search.gif";
	}

	public override string IconName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public IEnumerable<KeyAbstraction> KeyAbstractionsToSearchIn
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return keyAbstractionsToSearchIn; }
	}

	public List<Profile> ProfilesWithFoundMessages
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return profilesWithFoundMessages; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { profilesWithFoundMessages = value; }
	}
}
