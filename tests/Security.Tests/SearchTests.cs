using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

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
