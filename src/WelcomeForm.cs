using System.ComponentModel;
using System.Windows.Forms;

internal sealed class WelcomeForm : Form {
	private IContainer components;
	private Label label1;
	private Button btOK;
	private TextBox tbWelcomeText;
	private string welcomeText;
}
