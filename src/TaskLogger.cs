using System.Runtime.CompilerServices;

internal sealed class TaskLogger
{
	private const string logsFolder = "Logs";
	private const string logExtension = "txt";
	private string logFile;

	public string LogFile
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
