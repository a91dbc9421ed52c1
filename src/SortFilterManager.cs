using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

internal sealed class SortFilterManager
{
	private static SortFilterManager instance;
	private Dictionary<Guid, SortFilterOptions> filtersApplied = new Dictionary<Guid, SortFilterOptions>();

	public static SortFilterManager Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return instance ?? (instance = new SortFilterManager()); }
	}

	public SortFilterOptions GetOptions(Guid profileGuid)
	{
		SortFilterOptions options;
		return filtersApplied.TryGetValue(profileGuid, out options) ? options : SortFilterOptions.Default;
	}

	public void SetOptions(Guid profileGuid, SortFilterOptions options)
	{
		filtersApplied[profileGuid] = options;
	}

	public IEnumerable<MailFolder> FoldersToShow(Guid profileGuid, IEnumerable<MailFolder> folders)
	{
		SortFilterOptions options = GetOptions(profileGuid);
		folders = folders.Where(folder => Passes(options, folder));
		switch (options.SortMode)
		{
			case SortMode.ByNick:
				return folders.OrderBy(folder => folder.Name, StringComparer.CurrentCultureIgnoreCase);
			case SortMode.ByUin:
				return folders.OrderByDescending(folder => folder.Mails.Count);
			case SortMode.ByLastName:
				return folders.OrderByDescending(folder => folder.Mails.Select(mail => mail.Date).DefaultIfEmpty().Max());
			default:
				return folders;
		}
	}

	// A folder that fails the filter still passes when a folder below it passes.
	private static bool Passes(SortFilterOptions options, MailFolder folder)
	{
		bool passes = options.FilterMode == FilterMode.ByFirstLetters ? options.FirstLetters.Any(letter => folder.Name.StartsWith(letter.ToString(), StringComparison.CurrentCultureIgnoreCase))
			: options.FilterMode != FilterMode.ByHistoryAbsense || folder.Mails.Count > 0;
		return passes || folder.Folders.Any(subFolder => Passes(options, subFolder));
	}
}
