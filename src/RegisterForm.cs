/*
 * Registration dialog that shows a hardware ID derived from this machine and checks a pasted
 * registration code against it. The constructor builds the ID, adds copy and paste helpers, and
 * picks which close button appears from the ShowCancel mode. Register passes Check's result to
 * FormsHelper.CloseUnlessRefused. Check returns null for a valid code and an error message
 * otherwise. ShowAskForRegister picks ShowExit when registration is required.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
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

	public RegisterForm(ShowCancel showCancel) {
		this.showCancel = showCancel;
		// The ID is the first 8 bytes of an MD5 hash over machine name, processor count and OS
		// version. BitConverter formats them as 8 hyphen-separated hex pairs, 23 characters. It
		// changes if any of those three inputs change.
		hardwareID = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.ProcessorCount + Environment.OSVersion)), 0, 8);
		label2 = new Label { Text = "Hardware ID:", AutoSize = true };
		tbHardwareID = new TextBox { Text = hardwareID, ReadOnly = true, Width = 200 };
		btCopyHardwareID = FormsHelper.Button("&Copy", delegate { Clipboard.SetText(hardwareID); });
		label1 = new Label { Text = "Registration code:", AutoSize = true };
		tbRegistrationCode = new TextBox { Width = 200 };
		btTakeFromClipboard = FormsHelper.Button("&Paste", delegate { tbRegistrationCode.Text = Clipboard.GetText().Trim(); });
		linkLabel1 = new LinkLabel { Text = Constants.CompanySite, AutoSize = true };
		linkLabel1.LinkClicked += delegate { FormsHelper.Open(Constants.CompanySite); };
		btOK = FormsHelper.Button("&Register", delegate { FormsHelper.CloseUnlessRefused(this, Check(tbRegistrationCode.Text)); });
		// ShowCancel shows Cancel and ShowCancelAndUnregistred shows Run unregistered. ShowExit
		// hides this button and shows Exit instead, which ends the application.
		btRunUnregistered = FormsHelper.Button(showCancel == ShowCancel.ShowCancel ? "Cancel" : "Run &unregistered", null);
		btRunUnregistered.Visible = showCancel != ShowCancel.ShowExit;
		btExit = FormsHelper.Button("E&xit", delegate { Application.Exit(); });
		btExit.Visible = showCancel == ShowCancel.ShowExit;
		TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3 };
		table.Controls.AddRange(new Control[] { label2, tbHardwareID, btCopyHardwareID, label1, tbRegistrationCode, btTakeFromClipboard, linkLabel1 });
		Controls.Add(table);
		Controls.Add(FormsHelper.ButtonRow(btExit, btRunUnregistered, btOK));
		FormsHelper.InitializeDialog(this, "Register " + ProductConstants.ProductName, 420, 140, btOK, btExit.Visible ? btExit : btRunUnregistered);
	}

	internal string Check(string registrationCode) {
		// The code is trimmed before both the emptiness test and validation, so spaces picked up
		// by a paste do not matter.
		if(registrationCode.Trim().Length == 0) {
			return "Please enter the registration code.";
		}
		return EncryptedLicense.IsValidCode(registrationCode.Trim(), hardwareID) ? null : "The registration code is not valid.";
	}

	public static void ShowAskForRegister(bool mustRegister) {
		using(RegisterForm form = new RegisterForm(mustRegister ? ShowCancel.ShowExit : ShowCancel.ShowCancelAndUnregistred)) {
			form.ShowDialog();
		}
	}

	public enum ShowCancel : int {
		ShowCancelAndUnregistred = 0,
		ShowCancel = 1,
		ShowExit = 2
	}
}
