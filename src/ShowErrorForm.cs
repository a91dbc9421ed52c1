using System.ComponentModel;
using System.Windows.Forms;

internal sealed class ShowErrorForm : Form {
	private bool detailsCollapsed;
	private string errorMessage;
	private ErrorType isRecoverable;
	private string fatalError;
	private string recoverableError;
	private string fatalButtonText;
	private string recoverabloButtonText;
	private IContainer components;
	private Label lblSorry;
	private Button btExit;
	private Button btDetails;
	private Button btSend;
	private TextBox tbExceptionText;
	private Button btCopyToClipboard;
}
