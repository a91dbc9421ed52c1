using System.Collections.Generic;

internal sealed class ImsSearchResult {
	public readonly Profile Profile;
	public readonly IList<string> EmpiricsUsed;
	public readonly IList<string> Warnings;
}
