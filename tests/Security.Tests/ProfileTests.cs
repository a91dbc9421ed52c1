using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

static class TestData {
	public static string NewFolder(params string[] path) => Directory.CreateDirectory(Path.Combine(new[] { Path.GetTempPath(), "tests", Guid.NewGuid().ToString() }.Concat(path).ToArray())).FullName;

	// A profile folder holding a copy of the test .dbx.
	public static string DbxFolder(string folder = null) {
		folder = folder ?? NewFolder();
		File.Copy("../../../../data/Inbox.dbx", Path.Combine(folder, "Inbox.dbx"));
		return folder;
	}

	public static Mail[] DbxMails() => InstalledProfilesImplementation.ReadHistory(SupportedIms.OpenProfile(DbxFolder(), null)).MailFolders["Inbox"].Mails.ToArray();
}

public class StartTests {
	[Fact]
	public void InstalledProfilesAreFoundUnderTheirMailClients() {
		string data = TestData.NewFolder(), outlook = TestData.NewFolder(data, "Microsoft", "Outlook");
		string identity = TestData.DbxFolder(TestData.NewFolder(data, "Identities", "{1}", "Microsoft", "Outlook Express"));
		TestData.NewFolder(data, "Identities", "{2}", "Microsoft", "Outlook Express");
		File.WriteAllText(Path.Combine(outlook, "mail.pst"), "!BDN");
		File.WriteAllText(Path.Combine(outlook, "fake.pst"), "not a pst");
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
		SelectProfilesUI.ProfilesTreeView = new TreeView();
		SelectProfilesUI.GetInstalledProfiles();
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
		Assert.Equal(2, SelectProfilesUI.InstalledProfilesTotal);
		Assert.Equal(new[] { identity, Path.Combine(outlook, "mail.pst") }, SelectProfilesUI.ProfileNodes.Select(node => ((Profile)node.Tag).Path));
	}
}

public class ProfileTests {
	[Fact]
	public void OpenedPathIsCheckedByEachClient() {
		string folder = TestData.DbxFolder(), pst = Path.Combine(folder, "mail.pst");
		File.WriteAllText(pst, "!BDN");
		Assert.Equal(MailClientType.OutlookExpress, SupportedIms.OpenProfile(folder, null).MailClientType);
		Assert.Equal(ProfileType.OpenedProfile, SupportedIms.OpenProfile(pst, MailClientType.Outlook).ProfileType);
		Assert.Null(SupportedIms.OpenProfile(pst, MailClientType.OutlookExpress));
		Assert.Null(SupportedIms.OpenProfile(Path.Combine(folder, "Inbox.dbx"), null));
	}

	[Fact]
	public void LookingInAFolderFindsProfiles() {
		string folder = TestData.NewFolder(), deeper = TestData.NewFolder(folder, "a", "b");
		string identity = TestData.DbxFolder(TestData.NewFolder(folder, "Identities", "{1}", "Microsoft", "Outlook Express"));
		File.WriteAllText(Path.Combine(deeper, "mail.pst"), "!BDN");
		File.WriteAllText(Path.Combine(folder, "a", "fake.pst"), "not a pst");
		SearchImsTask task = new SearchImsTask(new SearchImsOptions { SearchImsOptionsType = SearchImsOptionsType.SelectedFolder, SelectedFolder = folder,
			ImTypesToSearch = new List<MailClientType> { MailClientType.OutlookExpress, MailClientType.Outlook } });
		ManualResetEvent done = new ManualResetEvent(false);
		task.TaskCompleted += () => done.Set();
		TaskManager.Instance.RegisterTask(task);
		Assert.True(done.WaitOne(10000));
		List<ImsSearchResult> found = SearchManager.Instance.FoundIms[task.Guid];
		Assert.Equal(new[] { identity, Path.Combine(deeper, "mail.pst") }, found.Select(result => result.Profile.Path));
		Assert.Contains(".dbx", found[0].EmpiricsUsed.Single());
	}

	[Fact]
	public void LookForFormRefusesNoClientAndMissingFolder() {
		LastOptionsStorage<SearchImsOptions>.Save(new SearchImsOptions { ImTypesToSearch = new List<MailClientType>() });
		Assert.Contains("mail client", new SearchImsForm(null).Check());
		LastOptionsStorage<SearchImsOptions>.Save(new SearchImsOptions { ImTypesToSearch = new List<MailClientType> { MailClientType.Outlook },
			SearchImsOptionsType = SearchImsOptionsType.SelectedFolder, SelectedFolder = "/no/such/folder" });
		Assert.Contains("does not exist", new SearchImsForm(null).Check());
	}

	[Fact]
	public void MadeUpRegistrationCodeIsRefused() {
		RegisterForm form = new RegisterForm(RegisterForm.ShowCancel.ShowCancel);
		Assert.Contains("enter", form.Check(" "));
		Assert.Contains("not valid", form.Check("ABCD-1234-EFGH"));
	}
}
