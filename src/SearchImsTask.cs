using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal sealed class SearchImsTask : BaseTask
{
	private SearchImsOptions searchImsOptions;
	private Guid searchGuid;
	private int totalFolders;
	private List<MailAnalyzer> analyzerList;
	private int currentFolder;

	public override string TaskName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	protected override void Execute()
	{
		throw new NotImplementedException();
	}
}
