using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static HistoryGenerationType;
using static TimePeriod;

public class HistoryTests {
	[Fact]
	public void CompareToFollowsTheSortType() {
		Mail[] mails = TestData.DbxMails();
		int[] ascending = { 0, -1, 1, 0, -1 };
		foreach(MailSortType type in Enum.GetValues(typeof(MailSortType))) {
			Mail.SortType = type;
			Assert.Equal(ascending[(int)type / 2] * ((int)type % 2 == 0 ? 1 : -1), Math.Sign(mails[0].CompareTo(mails[1])));
		}
		string folder = TestData.NewFolder();
		Func<string, string> importance = header => {
			File.WriteAllText(Path.Combine(folder, header), header + "\r\n\r\n");
			return new MailProperties(new Mail(Path.Combine(folder, header), false)).Importance;
		};
		Assert.Equal("High Low Medium", importance("Importance: high") + " " + importance("X-Priority: 5") + " " + new MailProperties(mails[0]).Importance);
	}

	[Fact]
	public void HistoryWindowShowsFoldersMailsAndText() {
		Profile profile = SupportedIms.OpenProfile(TestData.DbxFolder(), null);
		using(MainWindow window = new MainWindow(new[] { profile }, profile)) {
			Mail.SortType = MailSortType.BySubjectAsc;
			window.Show();
			TreeView tree = Find<TreeView>(window);
			tree.SelectedNode = tree.SelectedNode.Nodes.Cast<TreeNode>().Single(node => node.Text == "Inbox");
			ListView list = Find<ListView>(window);
			Assert.Equal(new[] { "Meeting", "News", "Report" }, list.Items.Cast<ListViewItem>().Select(item => item.SubItems[4].Text));
			list.Items[1].Selected = true;
			Assert.Equal("Hello Bob", Find<RichTextBox>(window).Text.Trim());
		}
	}

	private static T Find<T>(Control control) where T : Control => control.Controls.OfType<T>().FirstOrDefault() ?? control.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
}

public class SortFilterTests {
	[Fact]
	public void FoldersAreSortedAndFilteredLevelByLevelPerProfile() {
		Mail[] mails = TestData.DbxMails();
		MailFolder apples = new MailFolder("apples", MailClientType.OutlookExpress), berries = new MailFolder("Berries", MailClientType.OutlookExpress);
		MailFolder cherries = new MailFolder("cherries", MailClientType.OutlookExpress), sloes = new MailFolder("sloes", MailClientType.OutlookExpress);
		apples.Mails.AddRange(mails.Take(2));
		cherries.Mails.Add(mails[2]);
		sloes.Mails.Add(mails[0]);
		berries.Folders.Add(sloes);
		Guid profile = Guid.NewGuid();
		Func<SortMode, FilterMode, string> show = (sort, filter) => {
			SortFilterManager.Instance.SetOptions(profile, new SortFilterOptions(sort, filter, "As"));
			return string.Join(" ", SortFilterManager.Instance.FoldersToShow(profile, new[] { berries, apples, cherries }).Select(folder => folder.Name));
		};
		Assert.Equal("apples Berries cherries", show(SortMode.ByNick, FilterMode.None));
		Assert.Equal("apples cherries Berries", show(SortMode.ByUin, FilterMode.None));
		Assert.Equal("cherries apples Berries", show(SortMode.ByLastName, FilterMode.None));
		Assert.Equal("Berries apples", show(SortMode.None, FilterMode.ByFirstLetters));
		Assert.Equal("Berries apples cherries", show(SortMode.None, FilterMode.ByHistoryAbsense));
		sloes.Mails.Clear();
		Assert.Equal("apples cherries", show(SortMode.None, FilterMode.ByHistoryAbsense));
		Assert.Equal(3, SortFilterManager.Instance.FoldersToShow(Guid.NewGuid(), new[] { cherries, apples, berries }).Count());
	}
}

public class SearchTests {
	[Theory]
	[InlineData(SearchType.Word, "JANE repor", "Meeting")]
	[InlineData(SearchType.File, "attached\n hello", "Report News")]
	[InlineData(SearchType.Regexp, @"N\w+ Desk", "News")]
	public void TaskFindsTheMatchingMails(SearchType type, string text, string subjects) {
		string words = Path.GetTempFileName();
		File.WriteAllText(words, text);
		Profile profile = SupportedIms.OpenProfile(TestData.DbxFolder(), null);
		SearchForm form = new SearchForm(new TreeNode { Nodes = { new TreeNode { Tag = profile } } }, profile);
		Assert.Null(form.Accept(type, text, words));
		SearchTask task = new SearchTask(form.SearchOptions, new List<KeyAbstraction> { profile });
		task.Run();
		SearchProfile found = (SearchProfile)SearchManager.Instance.SearchSessionList[task.Guid].ProfilesWithFoundMessages.Single();
		Assert.Same(profile, found.ReferredProfile);
		Assert.Equal(subjects, string.Join(" ", found.History.RootFolder.Folders.Single().Mails.Select(mail => mail.Subject)));
	}

	[Fact]
	public void FormRefusesNoWordsAMissingOrLargeFileAndABadExpression() {
		string file = Path.GetTempFileName();
		File.WriteAllText(file, new string('a', 10001));
		SearchForm form = new SearchForm(new TreeNode(), null);
		Assert.Contains("Nothing", form.Accept(SearchType.Word, " ", null));
		Assert.Contains("Could not find", form.Accept(SearchType.File, null, file + "x"));
		Assert.Contains("10000", form.Accept(SearchType.File, null, file));
		Assert.Contains("Not enough )", form.Accept(SearchType.Regexp, "(", null));
		Assert.Null(form.SearchOptions);
	}
}

public class ExportTests {
	private readonly ExportHistoryOptions options = new ExportHistoryOptions { TargetEncoding = 65001,
		Profiles = new List<Profile> { new OutlookExpressAnalyzer().CreateProfile(Path.GetFullPath("../../../../data"), ProfileType.OpenedProfile) } };

	private string[] Export(BaseHistoryExporter exporter, HistoryGenerationType type, TimePeriod period) {
		options.TargetFolder = Directory.CreateDirectory(Path.GetTempPath() + Guid.NewGuid()).FullName;
		options.Persistent.HistoryGenerationType = (int)type;
		options.TimePeriod = period;
		exporter.GenerateHistory(options);
		return Directory.GetFiles(options.TargetFolder).Select(Path.GetFileName).ToArray();
	}

	[Fact]
	public void SingleFileHoldsEachMail() {
		Assert.Equal(new[] { "data.xml" }, Export(new XmlExporter(), SingleFile, AllHistory));
		XmlDocument document = new XmlDocument();
		document.Load(options.TargetFolder + "/data.xml");
		XmlNode mail = document.SelectSingleNode("//Mail[Subject='Meeting']");
		Assert.Equal("Jane Roe <jane@example.com> See you at ten.", mail["Sender"].InnerText + " " + mail["Text"].InnerText.Trim());
		Assert.Equal(new DateTime(2006, 1, 2, 10, 0, 0), DateTime.Parse(mail["Date"].InnerText).ToUniversalTime());
	}

	[Fact]
	public void PeriodFoldersAndTypesChooseTheFiles() {
		options.From = options.To = new DateTime(2006, 1, 3);
		Assert.Equal(new[] { "1 Report.txt" }, Export(new TextExporter(), SeparateMails, SelectedDates));
		options.MailFoldersGenerationType = MailFoldersGenerationType.HavingHistory;
		Assert.Empty(Export(new TextExporter(), SeparateMailFolders, LastYear));
		Assert.Equal(new[] { "data - Inbox.txt" }, Export(new TextExporter(), SeparateMailFolders, AllHistory));
		options.MailFoldersGenerationType = MailFoldersGenerationType.Selected;
		options.ChosenMailFoldersOptions.ChosenMailFolders = new List<Guid> { options.Profiles[0].History.MailFolders["Inbox"].Guid };
		options.Profiles.Add(new OutlookExpressAnalyzer().CreateProfile(options.Profiles[0].Path, ProfileType.OpenedProfile));
		Assert.Equal(new[] { "History.txt" }, Export(new TextExporter(), MergedHistory, AllHistory));
		Assert.Equal(3, File.ReadAllLines(options.TargetFolder + "/History.txt").Count(line => line.StartsWith("Subject: ")));
	}
}
