/*
 * About dialog showing the product name, version, company and site on separate lines, with one OK
 * button used as both accept and cancel button.
 */
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class WelcomeForm : Form {
	private IContainer components;
	private Label label1;
	private Button btOK;
	private TextBox tbWelcomeText;
	private string welcomeText;

	public WelcomeForm() {
		welcomeText = ProductConstants.ProductName + " " + ProductConstants.VersionNumber + "\r\n" + ProductConstants.CompanyName + "\r\n" + Constants.CompanySite;
		label1 = new Label { Dock = DockStyle.Top, Text = "Welcome to " + ProductConstants.ProductName };
		tbWelcomeText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, Text = welcomeText };
		btOK = FormsHelper.Button("OK", null);
		// The Fill text box is added first so it docks last, taking the space the label and button
		// row leave.
		Controls.Add(tbWelcomeText);
		Controls.Add(label1);
		Controls.Add(FormsHelper.ButtonRow(btOK));
		FormsHelper.InitializeDialog(this, "About " + ProductConstants.ProductName, 360, 160, btOK, btOK);
	}
}
