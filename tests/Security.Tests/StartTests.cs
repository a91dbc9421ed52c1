using System;
using System.IO;
using System.Linq;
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
		Assert.Equal(new[] { "Outlook Express", "Outlook" }, SelectProfilesUI.ProfilesTreeView.Nodes.Cast<TreeNode>().Select(node => node.Text));
	}
}
