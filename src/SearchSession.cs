using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class SearchSession : KeyAbstraction
{
	public readonly SearchOptions SearchOptions;
	private IEnumerable<KeyAbstraction> keyAbstractionsToSearchIn;
	public readonly DateTime StartedAt;
	private List<Profile> profilesWithFoundMessages;

	public override string IconName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public IEnumerable<KeyAbstraction> KeyAbstractionsToSearchIn
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public List<Profile> ProfilesWithFoundMessages
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}
}
