using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

internal class TaskManager : IObservableProgress
{
	private Queue<ITask> registeredTasks;
	private static TaskManager instance;
	private static AutoResetEvent taskIsExecuting;
	private ITask executingTask;

	public static TaskManager Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public event OnProgress Progress;

	public event OnTaskCompleted TaskCompleted;
}
