using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests {
	[Fact]
	public void InstalledProfilesAreFoundUnderTheirMailClients() {
		string data = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid());
		string identity = Directory.CreateDirectory(Path.Combine(data, "Identities", "{1}", "Microsoft", "Outlook Express")).FullName;
		File.WriteAllBytes(Path.Combine(identity, "Inbox.dbx"), new byte[] { 0xCF, 0xAD, 0x12, 0xFE, 0xC5, 0xFD, 0x74, 0x6F });
		File.WriteAllBytes(Path.Combine(identity, "Folders.dbx"), new byte[] { 0xCF, 0xAD, 0x12, 0xFE, 0xC6, 0xFD, 0x74, 0x6F });
		Directory.CreateDirectory(Path.Combine(data, "Identities", "{2}", "Microsoft", "Outlook Express"));
		string outlook = Directory.CreateDirectory(Path.Combine(data, "Microsoft", "Outlook")).FullName;
		File.WriteAllText(Path.Combine(outlook, "mail.pst"), "!BDN");
		File.WriteAllText(Path.Combine(outlook, "fake.pst"), "not a pst");
		string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
		try {
			SelectProfilesUI.ProfilesTreeView = new TreeView();
			SelectProfilesUI.GetInstalledProfiles();
			Assert.Equal(2, SelectProfilesUI.InstalledProfilesTotal);
			Assert.Equal(new[] { identity, Path.Combine(outlook, "mail.pst") }, SelectProfilesUI.ProfileNodes.Select(node => ((Profile)node.Tag).Path));
			Assert.Equal(new[] { "Outlook Express", "Outlook" }, SelectProfilesUI.ProfilesTreeView.Nodes.Cast<TreeNode>().Select(node => node.Text));
		}
		finally {
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
		}
	}
}
