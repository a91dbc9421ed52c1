using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class SearchMailFolder : MailFolder
{
	private MailFolder referredMailFolder;

	public MailFolder ReferredMailFolder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
