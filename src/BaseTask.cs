using System;

internal abstract class BaseTask : ITask {
	private readonly Guid guid = Guid.NewGuid();
	protected readonly TaskLogger Logger;

	public event OnProgress Progress;
	public event OnTaskCompleted TaskCompleted;

	protected BaseTask() {
		Logger = new TaskLogger(guid);
	}

	public Guid Guid => guid;

	public abstract string TaskName { get; }

	protected abstract void Execute();

	public virtual bool IsTaskAllowed(KeyAbstraction keyAbstractionToCheck) => true;

	public void Run() {
		try {
			Execute();
		}
		catch(Exception e) {
			Logger.Log(e.ToString());
			ShowErrorForm.InvokeShowErrorFormViaException(new RecoverableException(TaskName + " failed: " + e.Message, e, Logger.LogFile));
		}
		finally {
			TaskCompleted?.Invoke();
		}
	}

	protected void OnProgress(int current, int total) {
		Progress?.Invoke(TaskName, total == 0 ? 100 : current * 100 / total);
	}
}
