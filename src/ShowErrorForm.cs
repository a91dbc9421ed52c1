/*
 * Error dialog showing an exception's text, with copy and e-mail options.
 * InvokeShowErrorFormViaException is the entry point. It re-runs itself on the first open form's
 * thread when needed and shows the dialog modally. For fatal errors it then exits the application.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class ShowErrorForm : Form {
	private bool detailsCollapsed;
	private string errorMessage;
	private ErrorType errorType;
	private string fatalError;
	private string recoverableError;
	private string fatalButtonText;
	private string recoverableButtonText;
	private IContainer components;
	private Label lblSorry;
	private Button btExit;
	private Button btDetails;
	private Button btSend;
	private TextBox tbExceptionText;
	private Button btCopyToClipboard;

	private ShowErrorForm(Exception exception, ErrorType errorType) {
		this.errorType = errorType;
		fatalError = "Sorry, an error occurred that " + ProductConstants.ProductName + " can't recover from.";
		recoverableError = "Sorry, an error occurred: " + exception.Message;
		fatalButtonText = "E&xit";
		recoverableButtonText = "&Continue";
		errorMessage = exception.ToString();
		if(exception is RecoverableException) {
			errorMessage += Environment.NewLine + "Log file: " + ((RecoverableException)exception).LogFile;
		}
		InitializeComponent();
	}

	/// <summary>
	/// Ends with one ToggleDetails call, which flips detailsCollapsed from false to true. The
	/// dialog therefore opens with details hidden and 200 pixels shorter than before that call.
	/// </summary>
	private void InitializeComponent() {
		lblSorry = new Label { Dock = DockStyle.Top, Height = 60, Text = errorType == ErrorType.Fatal ? fatalError : recoverableError };
		tbExceptionText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Text = errorMessage };
		btExit = FormsHelper.Button(errorType == ErrorType.Fatal ? fatalButtonText : recoverableButtonText, null);
		btExit.DialogResult = DialogResult.OK;
		btDetails = FormsHelper.Button("&Details <<", delegate { ToggleDetails(); });
		btCopyToClipboard = FormsHelper.Button("C&opy", delegate { Clipboard.SetText(errorMessage); });
		btSend = FormsHelper.Button("&Send", delegate {
			FormsHelper.Open("mailto:" + Constants.CompanySupportMail + "?subject=" + Uri.EscapeDataString(ProductConstants.ProductName + " error")
				+ "&body=" + Uri.EscapeDataString(errorMessage));
		});
		Controls.Add(tbExceptionText);
		Controls.Add(lblSorry);
		Controls.Add(FormsHelper.ButtonRow(btExit, btSend, btCopyToClipboard, btDetails));
		FormsHelper.InitializeDialog(this, ProductConstants.ProductName + " error", 520, 320, btExit, btExit);
		ToggleDetails();
	}

	private void ToggleDetails() {
		detailsCollapsed = !detailsCollapsed;
		tbExceptionText.Visible = !detailsCollapsed;
		btDetails.Text = detailsCollapsed ? "&Details >>" : "&Details <<";
		Height += detailsCollapsed ? -200 : 200;
	}

	public static void InvokeShowErrorFormViaException(Exception exception, ErrorType errorType = ErrorType.Recoverable) {
		Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
		if(owner != null && owner.InvokeRequired) {
			// BeginInvoke queues the call and returns at once, so a worker thread reporting an
			// error does not wait for the user.
			owner.BeginInvoke(new Action(() => InvokeShowErrorFormViaException(exception, errorType)));
			return;
		}
		using(ShowErrorForm form = new ShowErrorForm(exception, errorType)) {
			form.ShowDialog(owner);
		}
		if(errorType == ErrorType.Fatal) {
			Application.Exit();
		}
	}
}
