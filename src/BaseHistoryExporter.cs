using System;

internal abstract class BaseHistoryExporter : IHistoryExporter {
	public event OnProgress Progress;
	public event OnTaskCompleted TaskCompleted;

	protected abstract string DefaultExtension { get; }

	public string MainGeneratedFile { get; private set; }

	public void GenerateHistory(ExportHistoryOptions exportHistoryOptions) {
		throw new NotImplementedException();
	}
}
