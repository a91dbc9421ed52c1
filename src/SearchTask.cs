using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

internal sealed class SearchTask : BaseTask
{
	private List<KeyAbstraction> keyAbstractionList;
	private SearchOptions options;
	private List<string> searchWords;
	private Regex wordsSearch;
	private Regex customSearch;
	private Guid searchSessionGuid;
	private int totalMessages;
	private int currentMessage;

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
