using System;
using System.Runtime.CompilerServices;

public sealed class TimePeriodOptions
{
	private TimePeriod timePeriod;
	private DateTime from;
	private DateTime to;

	public TimePeriod TimePeriod
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public DateTime From
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public DateTime To
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
