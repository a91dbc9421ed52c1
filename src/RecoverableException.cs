using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

[Serializable]
internal class RecoverableException : Exception, ISerializable
{
	private string logFile;

	public string LogFile
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
