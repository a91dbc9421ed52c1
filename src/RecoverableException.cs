using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

[Serializable]
internal class RecoverableException : Exception, ISerializable
{
	private string logFile;

	public RecoverableException(string message, Exception innerException, string logFile) : base(message, innerException)
	{
		this.logFile = logFile;
	}

	public string LogFile
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return logFile; }
	}
}
