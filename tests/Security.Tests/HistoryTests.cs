using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class HistoryTests {
	[Fact]
	public void CompareToFollowsTheSortType() {
		string folder = TestData.NewFolder();
		Func<string, string, Mail> mail = (name, headers) => {
			File.WriteAllText(Path.Combine(folder, name), headers + "\r\n\r\ntext");
			return new Mail(Path.Combine(folder, name), false, MailClientType.OutlookExpress);
		};
		Mail a = mail("a.eml", "From: Ann <a@x>\r\nTo: Zed <z@x>\r\nSubject: beta\r\nDate: Mon, 2 Jan 2006 10:00:00 +0000\r\nImportance: high");
		Mail b = mail("b.eml", "From: bob <b@x>\r\nTo: Yan <y@x>\r\nSubject: Alpha\r\nDate: Tue, 3 Jan 2006 10:00:00 +0000\r\nX-Priority: 5");
		Mail c = mail("c.eml", "From: Bob <b@x>\r\nTo: Yan <y@x>\r\nSubject: alpha\r\nDate: Tue, 3 Jan 2006 10:00:00 +0000");
		int[] ascending = { 1, -1, -1, 1, 1 };
		foreach(MailSortType type in Enum.GetValues(typeof(MailSortType))) {
			Mail.SortType = type;
			Assert.Equal(ascending[(int)type / 2] * ((int)type % 2 == 0 ? 1 : -1), Math.Sign(a.CompareTo(b)));
			Assert.Equal(type < MailSortType.ByTimeAsc ? 1 : 0, Math.Abs(Math.Sign(b.CompareTo(c))));
		}
		Assert.Equal(new[] { "High", "Low", "Medium" }, new[] { a, b, c }.Select(m => new MailProperties(m).Importance));
	}

	[Fact]
	public void HistoryWindowShowsFoldersMailsAndText() {
		Profile profile = SupportedIms.OpenProfile(TestData.DbxFolder(), null);
		using(MainWindow window = new MainWindow(new[] { profile }, profile)) {
			Mail.SortType = MailSortType.BySubjectAsc;
			window.Show();
			TreeView tree = window.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<TreeView>().Single();
			tree.SelectedNode = tree.SelectedNode.Nodes.Cast<TreeNode>().Single(node => node.Text == "Inbox");
			SplitContainer right = (SplitContainer)window.Controls.OfType<SplitContainer>().Single().Panel2.Controls[0];
			ListView list = (ListView)right.Panel1.Controls[0];
			Assert.Equal(new[] { "Meeting", "News", "Report" }, list.Items.Cast<ListViewItem>().Select(item => item.SubItems[4].Text));
			list.Items[1].Selected = true;
			RichTextBox text = (RichTextBox)((TabControl)right.Panel2.Controls[0]).TabPages[0].Controls[0];
			Assert.DoesNotContain("<b>", text.Text);
			Assert.Contains("Bob", text.Text);
		}
	}
}

public class SortFilterTests {
	[Fact]
	public void FoldersAreSortedAndFilteredLevelByLevelPerProfile() {
		string dir = TestData.NewFolder();
		Func<MailFolder, string, MailFolder> add = (folder, date) => {
			File.WriteAllText(Path.Combine(dir, date), "Date: " + date + " Jan 2006 10:00:00 +0000\r\n\r\n");
			folder.Mails.Add(new Mail(Path.Combine(dir, date), false, MailClientType.OutlookExpress));
			return folder;
		};
		MailFolder apples = add(add(new MailFolder("apples", MailClientType.OutlookExpress), "2"), "1"), cherries = add(new MailFolder("cherries", MailClientType.OutlookExpress), "3");
		MailFolder berries = new MailFolder("Berries", MailClientType.OutlookExpress), sloes = add(new MailFolder("sloes", MailClientType.OutlookExpress), "4");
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
