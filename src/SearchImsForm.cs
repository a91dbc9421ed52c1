using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class SearchImsForm : Form
{
	private IContainer components;
	private GroupBox groupBox1;
	private TextBox tbFolderPath;
	private RadioButton rbSelectedFolder;
	private RadioButton rbAllDrives;
	private Button btSelectFolder;
	private ListView listMessengers;
	private Label label1;
	private Button btCancel;
	private Button btOK;
	private ImageList imageMessengers;
	private Button btSelectNone;
	private Button btSelectAll;
	private CheckBox cbNetworkDrives;
	private CheckBox cbRemovableDrives;
	private CheckBox cbHardDrives;
	private CheckBox cbCdRomDrives;
	private MailClient searchFor;
	private SearchImsOptions searchImsOptions;

	public SearchImsOptions SearchImsOptions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
