using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class SearchMailFolder : MailFolder
{
	private MailFolder referredMailFolder;

	public SearchMailFolder(MailFolder referredMailFolder) : base(referredMailFolder.Name, referredMailFolder.MailClientType)
	{
		this.referredMailFolder = referredMailFolder;
	}

	public MailFolder ReferredMailFolder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return referredMailFolder; }
	}
}
