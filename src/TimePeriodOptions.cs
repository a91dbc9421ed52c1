using System;
using System.Runtime.CompilerServices;

public sealed class TimePeriodOptions
{
	private TimePeriod timePeriod;
	private DateTime from;
	private DateTime to;

	public TimePeriodOptions(TimePeriod timePeriod, DateTime from, DateTime to)
	{
		this.timePeriod = timePeriod;
		this.from = from;
		this.to = to;
	}

	public TimePeriod TimePeriod
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return timePeriod; }
	}

	public DateTime From
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return from; }
	}

	public DateTime To
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return to; }
	}
}
