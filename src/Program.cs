using _OutlookExpressOrMailExporter;

internal static class Program {
	private static MainWindow mainWindow;
}
