using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class TopLevel : KeyAbstraction
{
	private TopLevelType topLevelType;

	public override string IconName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public TopLevelType TopLevelType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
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
