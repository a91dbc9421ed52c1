using System;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using Entities.Exceptions.Outlook;
using Xunit;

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

	// A 32-bit file: header, node and block index pages, and one heap holding the root folder's and a message's properties.
	static string Pst32(byte crypt) {
		byte[] bytes = new byte[1600];
		Action<int, string> put = (at, hex) => SoapHexBinary.Parse(hex).Value.CopyTo(bytes, at);
		put(0, "2142444E");
		put(10, "0E");
		put(188, "000200000000000000040000");
		bytes[461] = crypt;
		put(512, "2201000004000000000000002201000024002000040000000000000022010000");
		bytes[1008] = 2;
		put(1024, "040000000006000034000100");
		bytes[1520] = 1;
		put(1536, "2800ECBC2000000000000000B5020600400000000130" + "1E00600000003700" + "1E0060000000546F700003000000" + "0C00140024002700");
		string file = Path.GetTempFileName();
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
