/*
 * Pairs one found profile with the reasons it was taken and its warnings; FoundImsForm lists
 * these.
 */
using System.Collections.Generic;

internal sealed class ImsSearchResult {
	public readonly Profile Profile;
	public readonly IList<string> EmpiricsUsed;
	public readonly IList<string> Warnings;

	public ImsSearchResult(Profile profile, IList<string> empiricsUsed, IList<string> warnings) {
		Profile = profile;
		EmpiricsUsed = empiricsUsed;
		Warnings = warnings;
	}
}
