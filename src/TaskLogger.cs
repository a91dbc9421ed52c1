using System;
using System.IO;
using System.Runtime.CompilerServices;

internal sealed class TaskLogger
{
	private const string logsFolder = "Logs";
	private const string logExtension = "txt";
	private string logFile;

	public TaskLogger(Guid taskGuid)
	{
		logFile = Path.Combine(Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductConstants.ProductName, logsFolder)).FullName, taskGuid + "." + logExtension);
	}

	public void Log(string line)
	{
		File.AppendAllText(logFile, DateTime.Now + " " + line + Environment.NewLine);
	}

	public string LogFile
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return logFile; }
	}
}
