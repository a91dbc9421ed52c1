using System;
using System.IO;
using System.Linq;
using Entities.Exceptions.Outlook;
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

public class PstTests {
	static History Read(string path) {
		OutlookAnalyzer analyzer = new OutlookAnalyzer();
		return analyzer.GetHistory(analyzer.CreateProfile(path, ProfileType.FoundProfile));
	}

	[Fact]
	public void EnronPstGivesItsFoldersAndMails() {
		History history = Read(Path.GetFullPath("../../../../data/enron.pst"));
		Func<MailFolder, string, MailFolder> sub = (folder, name) => folder.Folders.Single(f => f.Name == name);
		MailFolder mlokay = sub(sub(sub(history.RootFolder, "Top of Personal Folders"), "lokay-m"), "MLOKAY (Non-Privileged)");
		Assert.Equal(new[] { "TW-Commercial Group", "Systems", "Sent Items", "Personal" }, mlokay.Folders.Select(f => f.Name));
		Assert.Equal(71, history.MailFolders.Values.Sum(f => f.Mails.Count));
		Mail mail = mlokay.Folders[0].Mails[0];
		Assert.Equal("New OBA's", mail.Subject);
		Assert.Equal("Dennis.Lee@ENRON.com", mail.Sender);
		Assert.Equal(11, mail.Attaches.Count);
		Assert.Equal(0xD0, mail.Attaches[0].Data[0]);
	}

	// A 32-bit file laid out as FORMATS.md says: header, node and block index pages, one heap holding the root folder's and a message's properties.
	static string Pst32(byte crypt) {
		string file = Path.GetTempFileName();
		byte[] bytes = File.ReadAllBytes("../../../../data/ansi32.pst");
		bytes[461] = crypt;
		File.WriteAllBytes(file, bytes);
		return file;
	}

	[Fact]
	public void A32bitPstIsRead() {
		History history = Read(Pst32(0));
		Assert.Equal("Top", history.RootFolder.Name);
		Assert.Equal("Top", history.RootFolder.Mails.Single().Subject);
	}

	[Fact]
	public void OtherFilesAreRefused() {
		string file = Path.GetTempFileName();
		File.WriteAllText(file, "not a pst");
		Assert.Throws<PstFileException>(() => Read(file));
		Assert.Throws<PstFileException>(() => Read(Pst32(2)));
	}
}
