/*
 * Finds and reads Outlook data files. GetInstalledProfiles gathers candidate paths from
 * per-version Office registry keys and from the local Outlook folder, keeps those
 * PathLooksLikeProfile accepts, and turns each distinct path into an installed profile. GetHistory
 * streams a file through OutlookExtractor, rebuilds the folder tree from the callback sequence,
 * and writes each message to its own file in the profile's dump folder. The History it returns
 * holds Mail entries that point to those files rather than the message contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Security.Cryptography;
using Entities.Exceptions.Outlook;
using Entities.Exceptions.General;
using Microsoft.Win32;
using OutlookExtractor;

internal class OutlookAnalyzer:BaseAnalyzer
{
    private const string microsoftSubDir = "Microsoft";
    private const string outlookSubDir = "Outlook";

    #region Empirics
    private const string empiricOne = @"File has Outlook History extension (.pst or .ost).";
    #endregion

    #region Registry keys and values
    /// <summary>
    /// {0} takes the Office major version, so version 12 reads keys under
    /// Software\Microsoft\Office\12.0.
    /// </summary>
    private const string pstKeyBranch = @"Software\Microsoft\Office\{0}.0\Common\Open Find\Microsoft Office Outlook\Settings\Create or Open Outlook Data File\File Name MRU";
    private const string pstKeyBranch2 = @"Software\Microsoft\Office\{0}.0\Outlook\Catalog";
    private const string pstKeyValue = "Value";
    #endregion

    private readonly List <string> allowedExtensions;
    private readonly List<string> searchEmpirics;
    private Profile currentProfile;

    public OutlookAnalyzer()
    {
        allowedExtensions = new List<string> { ".pst", ".ost" };
        searchEmpirics = new List<string> { empiricOne };
    }

    protected override IList<string> Empirics => searchEmpirics;

    protected override MailClientType ClientType => MailClientType.Outlook;

    public override bool ProfileIsFolder() => false;

    public override string[] ProfileExtension() => allowedExtensions.ToArray();

    /// <summary>
    /// Accepts a path when StartsWith matches PstFileFactory.PST_SIGNATURE; this check ignores the
    /// extension.
    /// </summary>
    public override bool PathLooksLikeProfile(string profilePath) => StartsWith(profilePath, PstFileFactory.PST_SIGNATURE);

    public override IEnumerable<Profile> GetInstalledProfiles()
    {
        // Both registry shapes are read. The named value may be a string array or a single string,
        // and a single string is wrapped so either shape concatenates. A missing value adds a null
        // entry, which the final filter drops.
        List<string> files = new List<string>();
        // The file list's "Value" holds the files last opened; the catalog's value names are files.
        for (int version = 9; version <= 16; version++)
            foreach (string branch in new[] { pstKeyBranch, pstKeyBranch2 })
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(string.Format(branch, version)))
                    if (key != null)
                        files.AddRange(key.GetValueNames().Concat(key.GetValue(pstKeyValue) as string[] ?? new[] { key.GetValue(pstKeyValue) as string }));
        // Adds files in the local Outlook folder whose extension, once lowercased, is .pst or
        // .ost, so "Archive.PST" is included.
        string outlookFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), microsoftSubDir, outlookSubDir);
        if (Directory.Exists(outlookFolder))
            files.AddRange(Directory.GetFiles(outlookFolder).Where(file => allowedExtensions.Contains(Path.GetExtension(file).ToLowerInvariant())));
        // Null entries are removed, each candidate must pass the signature check, and duplicate
        // paths collapse before profiles are created.
        return files.Where(file => file != null && PathLooksLikeProfile(file)).Distinct().Select(file => CreateProfile(file, ProfileType.InstalledProfile)).ToList();
    }

    public override History GetHistory(Profile profile)
    {
        // Status starts as Failed, so an exception during opening or extraction leaves the profile
        // marked as failed. It becomes Success, or Errors if the extractor raised its error event,
        // only after extract returns.
        profile.ProfileHistoryStatus = ProfileHistoryStatus.Failed;
        History history = new History { MailFolders = new Dictionary<string, MailFolder>() };
        ProfileHistoryStatus status = ProfileHistoryStatus.Success;
        Stack<MailFolder> folders = new Stack<MailFolder>();
        string dump = DumpFolder(profile);
        int mails = 0;
        PstFile pst = PstFileFactory.Open(profile.Path);
        pst.progress += (percents, stage) => OnProgress(stage.ToString(), (int)percents);
        // Extractor errors do not stop the walk; they only downgrade the final status to Errors.
        pst.error += (message, e) => status = ProfileHistoryStatus.Errors;
        // Disposing pst.file closes the data file once extraction ends, including when it throws.
        using (pst.file)
            pst.extract(mail =>
            {
                // The callback sequence drives a stack of open folders. A null closes the
                // innermost folder, an item with a folder name opens a new folder beneath it, and
                // anything else is a message in the innermost folder.
                if (mail == null)
                    folders.Pop();
                else if (mail.Items.ContainsKey(ItemType.FolderName))
                {
                    MailFolder folder = new MailFolder(mail.Text(ItemType.FolderName), ClientType);
                    // The key is the full folder path. With Root and Inbox open, Reverse lists
                    // them outermost first, so a new folder Sub is stored as "Root/Inbox/Sub".
                    history.MailFolders[string.Join("/", folders.Reverse().Select(f => f.Name).Concat(new[] { folder.Name }))] = folder;
                    // The first folder opened becomes the root of the tree.
                    if (folders.Count == 0)
                        history.RootFolder = folder;
                    else
                        folders.Peek().Folders.Add(folder);
                    folders.Push(folder);
                }
                else
                {
                    // Messages are numbered from 1 per call, giving 1.olk, 2.olk and so on in the
                    // dump folder, and are serialized with BinaryFormatter. The Mail added keeps
                    // only the file path.
                    string file = Path.Combine(dump, ++mails + ".olk");
                    using (Stream stream = File.Create(file))
                        new BinaryFormatter().Serialize(stream, mail);
                    folders.Peek().Mails.Add(new Mail(file, false, ClientType));
                }
            });
        profile.ProfileHistoryStatus = status;
        return history;
    }
}
