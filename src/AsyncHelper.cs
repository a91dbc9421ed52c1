using System;
using System.ComponentModel;

internal sealed class AsyncHelper
{
	private ISynchronizeInvoke target;
	private Delegate method;
	private object[] parameters;
}
