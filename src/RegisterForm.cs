using System.ComponentModel;
using System.Windows.Forms;

internal sealed class RegisterForm : Form {
	private RegisterForm.ShowCancel showCancel;
	private readonly string hardwareID;
	private string regKeyBranchStr;
	private IContainer components;
	private Button btExit;
	private Button btOK;
	private LinkLabel linkLabel1;
	private Label label1;
	private TextBox tbRegistrationCode;
	private Button btTakeFromClipboard;
	private Button btRunUnregistered;
	private TextBox tbHardwareID;
	private Label label2;
	private Button btCopyHardwareID;

	public static void ShowAskForRegister(bool x) {
	}

	public enum ShowCancel : int {
		ShowCancelAndUnregistred = 0,
		ShowCancel = 1,
		ShowExit = 2
	}
}
