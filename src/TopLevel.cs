using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class TopLevel : KeyAbstraction
{
	private TopLevelType topLevelType;

	public TopLevel(TopLevelType topLevelType)
	{
		this.topLevelType = topLevelType;
		IconName = "IM_Analyzer.Icons.toplevel.gif";
		KeyAbstractionType = KeyAbstractionType.TopLevel;
	}

	public override string IconName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public TopLevelType TopLevelType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return topLevelType; }
	}

	public override MailClientType MailClientType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public override KeyAbstractionType KeyAbstractionType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
