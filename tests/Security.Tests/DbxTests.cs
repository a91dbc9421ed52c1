using System;
using System.IO;
using System.Linq;
using Entities.Exceptions.OutlookExpress;
using Xunit;

public class DbxTests {
	private static Profile Copy(out string file) {
		string folder = TestData.DbxFolder();
		file = Path.Combine(folder, "Inbox.dbx");
		return new OutlookExpressAnalyzer().CreateProfile(folder, ProfileType.OpenedProfile);
	}

	[Fact]
	public void MessageFileIsReadIntoAFolder() {
		Profile profile = Copy(out _);
		History history = new OutlookExpressAnalyzer().GetHistory(profile);
		Mail[] mails = history.MailFolders["Inbox"].Mails.ToArray();
		Assert.Equal("Inbox", history.RootFolder.Folders.Single().Name);
		Assert.Equal(ProfileHistoryStatus.Success, profile.ProfileHistoryStatus);
		Assert.Equal(new[] { "Meeting", "Report", "News" }, mails.Select(m => m.Subject));
		Assert.Equal(new[] { "Jane Roe <jane@example.com>", "Doe, John <john@example.com>", "News Desk <news@example.com>" }, mails.Select(m => m.Sender));
		Assert.Equal(new DateTime(2006, 1, 3, 9, 30, 0, DateTimeKind.Utc), mails[1].Date.ToUniversalTime());
		Assert.Equal("See you at ten.", mails[0].PlainText.Trim());
		Assert.Equal("report.txt", mails[1].Attaches.Single().FileName);
		Assert.Contains("<b>Bob</b>", mails[2].HTMLText);
		Assert.Null(mails[2].PlainText);
	}

	[Fact]
	public void TreeOutsideTheFileIsRefused() {
		Profile profile = Copy(out string file);
		using(FileStream stream = File.OpenWrite(file)) {
			stream.Position = 0xE4;
			stream.Write(BitConverter.GetBytes(0x100000), 0, 4);
		}
		Assert.Contains(file, Assert.Throws<DbxFileException>(() => new OutlookExpressAnalyzer().GetHistory(profile)).Message);
		Assert.Equal(ProfileHistoryStatus.Failed, profile.ProfileHistoryStatus);
	}
}
