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

	public SearchTask(SearchOptions options, List<KeyAbstraction> keyAbstractionList)
	{
		this.options = options;
		this.keyAbstractionList = keyAbstractionList;
		searchSessionGuid = Guid;
		TaskName = "Searching mails";
		wordsSearch = new Regex(@"\b(" + string.Join("|", Array.ConvertAll(Regex.Split(options.TextToSearch.Trim(), @"\s+"), Regex.Escape)) + @")\b", RegexOptions.IgnoreCase);
		if (options.SearchType == SearchType.Regexp)
			customSearch = new Regex(options.TextToSearch);
	}

	public override string TaskName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public override bool IsTaskAllowed(KeyAbstraction keyAbstractionToCheck) => !(keyAbstractionToCheck is Mail);

	// A folder chosen is searched alone, in the profiles read.
	protected override void Execute()
	{
		SearchSession session = SearchManager.Instance.SearchSessionList[searchSessionGuid] = new SearchSession(options, keyAbstractionList);
		foreach (Profile profile in keyAbstractionList)
		{
			if (options.SearchIn is MailFolder ? profile.History != null : !(options.SearchIn is Profile) || options.SearchIn == profile)
			{
				SearchProfile found = new SearchProfile(profile) { History = new History { RootFolder = new MailFolder(profile.Name, profile.MailClientType) } };
				session.ProfilesWithFoundMessages.Add(found);
				Collect(found.History.RootFolder, InstalledProfilesImplementation.ReadHistory(profile, (name, percents) => OnProgress(percents, 100)).RootFolder);
			}
		}
		foreach (Profile found in session.ProfilesWithFoundMessages)
		{
			foreach (SearchMailFolder folder in found.History.RootFolder.Folders)
				foreach (Mail mail in folder.ReferredMailFolder.Mails)
				{
					OnProgress(++currentMessage, totalMessages);
					if ((customSearch ?? wordsSearch).IsMatch(mail.Subject + "\n" + mail.Sender + "\n" + mail.Receiver + "\n" + (mail.PlainText ?? UnquoteHelper.RemoveTags(mail.HTMLText))))
						folder.Mails.Add(mail);
				}
			found.History.RootFolder.Folders.RemoveAll(folder => folder.Mails.Count == 0);
		}
		session.ProfilesWithFoundMessages.RemoveAll(found => found.History.RootFolder.Folders.Count == 0);
	}

	private void Collect(MailFolder found, MailFolder folder)
	{
		if (!(options.SearchIn is MailFolder) || folder == options.SearchIn)
		{
			found.Folders.Add(new SearchMailFolder(folder));
			totalMessages += folder.Mails.Count;
		}
		folder.Folders.ForEach(child => Collect(found, child));
	}
}
