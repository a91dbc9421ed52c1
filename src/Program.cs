/*
 * Entry point: turns on visual styles and sends unhandled UI-thread exceptions to the error dialog
 * as fatal, so the application exits once it closes. It then runs the main window's message loop.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using _OutlookExpressOrMailExporter;

internal static class Program {
	private static _OutlookExpressOrMailExporter.MainWindow mainWindow;

	[STAThread]
	private static void Main() {
		Application.EnableVisualStyles();
		Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) {
			ShowErrorForm.InvokeShowErrorFormViaException(e.Exception, ErrorType.Fatal);
		};
		mainWindow = new _OutlookExpressOrMailExporter.MainWindow();
		Application.Run(mainWindow);
	}
}
