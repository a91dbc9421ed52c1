using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

internal class TaskManager : IObservableProgress
{
	private Queue<ITask> registeredTasks = new Queue<ITask>();
	private static TaskManager instance;
	private static AutoResetEvent taskIsExecuting = new AutoResetEvent(true);
	private ITask executingTask;

	public static TaskManager Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return instance ?? (instance = new TaskManager()); }
	}

	public event OnProgress Progress;

	public event OnTaskCompleted TaskCompleted;

	public void RegisterTask(ITask task)
	{
		lock (registeredTasks)
			registeredTasks.Enqueue(task);
		new Thread(RunNextTask) { IsBackground = true }.Start();
	}

	private void RunNextTask()
	{
		taskIsExecuting.WaitOne();
		try
		{
			lock (registeredTasks)
				executingTask = registeredTasks.Dequeue();
			executingTask.Progress += Progress;
			executingTask.Run();
			TaskCompleted?.Invoke();
		}
		finally
		{
			executingTask = null;
			taskIsExecuting.Set();
		}
	}
}
