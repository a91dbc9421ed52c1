/*
 * Reads Outlook Express history from a folder of .dbx files. A folder counts as a profile when it
 * holds at least one .dbx file that StartsWith accepts against messageFileSignature, and each such
 * file becomes one mail folder named after the file. GetHistory loads each file into memory, and
 * ReadTree walks its tree of message records, following each message's chain of data blocks into
 * its own .eml file in the dump folder. Every offset followed goes through Checked, and a broken
 * structure becomes a DbxFileException naming that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Entities.Exceptions.General;
using Entities.Exceptions.OutlookExpress;

internal class OutlookExpressAnalyzer : BaseAnalyzer
{
    private const string identitiesSubDir = "Identities";
    private const string microsoftSubDir = "Microsoft";
    private const string outlookSubDir = "Outlook Express";
    private const string dbxExtension = ".dbx";

    #region Empirics
    private const string empiricOne = @"File has Outlook Express History extension (.dbx).";
    #endregion

    private readonly List<string> searchEmpirics;

    /// <summary>
    /// MessageFiles compares this sequence, through StartsWith, against each .dbx file; files that
    /// do not match are ignored.
    /// </summary>
    private static readonly byte[] messageFileSignature = { 0xCF, 0xAD, 0x12, 0xFE, 0xC5, 0xFD, 0x74, 0x6F };

    public OutlookExpressAnalyzer()
    {
        searchEmpirics = new List<string> { empiricOne };
    }

    protected override IList<string> Empirics => searchEmpirics;

    protected override MailClientType ClientType => MailClientType.OutlookExpress;

    public override bool ProfileIsFolder() => true;

    public override string[] ProfileExtension() => new[] { dbxExtension };

    public override bool PathLooksLikeProfile(string profilePath) => Directory.Exists(profilePath) && MessageFiles(profilePath).Length > 0;

    private static string[] MessageFiles(string profilePath) => Array.FindAll(Directory.GetFiles(profilePath, "*" + dbxExtension), file => StartsWith(file, messageFileSignature));

    public override IEnumerable<Profile> GetInstalledProfiles()
    {
        string identities = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), identitiesSubDir);
        // Each identity subfolder is mapped to its Microsoft\Outlook Express folder, and only
        // folders holding message files become profiles. A missing Identities folder gives an
        // empty list.
        return Directory.Exists(identities) ? Directory.GetDirectories(identities).Select(identity => Path.Combine(identity, microsoftSubDir, outlookSubDir))
            .Where(PathLooksLikeProfile).Select(folder => CreateProfile(folder, ProfileType.InstalledProfile)).ToList() : new List<Profile>();
    }

    public override History GetHistory(Profile profile)
    {
        // History is attached to the profile before parsing, and the status stays Failed until
        // every file is read. A DbxFileException from any file ends the read, and the profile
        // keeps the folders parsed so far.
        History history = new History { RootFolder = new MailFolder(profile.Name, ClientType), MailFolders = new Dictionary<string, MailFolder>() };
        profile.History = history;
        profile.ProfileHistoryStatus = ProfileHistoryStatus.Failed;
        string[] files = MessageFiles(profile.Path);
        for (int i = 0; i < files.Length; i++)
        {
            // Progress is reported before each file: with 4 files it reads 0, 25, 50 and 75, then
            // 100 after the loop.
            OnProgress(Path.GetFileName(files[i]), i * 100 / files.Length);
            MailFolder folder = new MailFolder(Path.GetFileNameWithoutExtension(files[i]), ClientType);
            try
            {
                byte[] data = File.ReadAllBytes(files[i]);
                // Parsing starts from the root offset stored at 0xE4, with a fresh seen set for
                // each file.
                ReadTree(data, BitConverter.ToInt32(data, 0xE4), folder, DumpFolder(profile), new HashSet<int>());
            }
            catch (Exception e) when (e is ArgumentException or IndexOutOfRangeException or InvalidDataException)
            {
                // An ArgumentException from BitConverter reading past the data, an
                // IndexOutOfRangeException from a byte read, and an InvalidDataException from
                // Checked are all reported as a broken structure.
                throw new DbxFileException(files[i], "broken message tree or block chain");
            }
            history.RootFolder.Folders.Add(folder);
            history.MailFolders[folder.Name] = folder;
        }
        OnProgress(profile.Name, 100);
        profile.ProfileHistoryStatus = ProfileHistoryStatus.Success;
        return history;
    }

    /// <summary>
    /// Walks the tree in order. Node 0 is an empty subtree; otherwise the child at node+0x08 is
    /// read first. The byte at node+0x11 then counts 12-byte entries starting at node+0x18, each
    /// holding a record offset and, 4 bytes on, the subtree read after that message. With 3
    /// entries, they sit at node+0x18, +0x24 and +0x30.
    /// </summary>
    private static void ReadTree(byte[] data, int node, MailFolder folder, string dump, ISet<int> seen)
    {
        if (node == 0)
            return;
        ReadTree(data, BitConverter.ToInt32(data, Checked(data, node, seen) + 0x08), folder, dump, seen);
        for (int entry = node + 0x18; entry < node + 0x18 + 12 * data[node + 0x11]; entry += 12)
        {
            // The byte at info+0x0A counts 4-byte index entries from info+0x0C, and area is where
            // the data after them starts. An entry whose low 7 bits equal 0x04 gives the first
            // block, using its upper 24 bits directly when the high bit is set, or else as an
            // offset into area. Bytes 04 10 00 00 give the Int32 at area+0x10; with first byte
            // 0x84, block is 0x10. With no such entry, block stays 0 and an empty .eml is written.
            int info = Checked(data, BitConverter.ToInt32(data, entry), seen), area = info + 0x0C + 4 * data[info + 0x0A], block = 0;
            for (int index = info + 0x0C; index < area; index += 4)
            {
                int value = (int)(BitConverter.ToUInt32(data, index) >> 8);
                if ((data[index] & 0x7F) == 0x04)
                    block = data[index] > 0x7F ? value : BitConverter.ToInt32(data, area + value);
            }
            // Adding the record offset keeps file names unique within one .dbx file.
            string eml = Path.Combine(dump, folder.Name + "_" + info + ".eml");
            // Each block adds the number of bytes given by the UInt16 at block+0x08, taken from
            // block+0x10. The Int32 at block+0x0C links to the next block, and the chain ends at
            // 0.
            using (FileStream stream = File.Create(eml))
                for (; block != 0; block = BitConverter.ToInt32(data, block + 0x0C))
                    stream.Write(data, Checked(data, block, seen) + 0x10, BitConverter.ToUInt16(data, block + 0x08));
            folder.Mails.Add(new Mail(eml, false, MailClientType.OutlookExpress));
            ReadTree(data, BitConverter.ToInt32(data, entry + 0x04), folder, dump, seen);
        }
    }

    /// <summary>
    /// An offset is accepted only when the Int32 stored there equals the offset itself, so offset
    /// 0x1F400 must hold 0x1F400, and only when it has not been visited before in this file. The
    /// seen set stops looping trees or block chains from recursing or writing forever.
    /// </summary>
    private static int Checked(byte[] data, int offset, ISet<int> seen) => BitConverter.ToInt32(data, offset) == offset && seen.Add(offset) ? offset : throw new InvalidDataException();
}
