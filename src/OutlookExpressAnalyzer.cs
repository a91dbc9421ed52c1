using System;
using System.Collections.Generic;
using System.IO;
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

    private static readonly byte[] messageFileSignature = { 0xCF, 0xAD, 0x12, 0xFE, 0xC5, 0xFD, 0x74, 0x6F };

    public OutlookExpressAnalyzer()
    {
        searchEmpirics = new List<string> { empiricOne };
    }

    protected override IList<string> Empirics
    {
        get { return searchEmpirics; }
    }

    protected override MailClientType ClientType
    {
        get { return MailClientType.OutlookExpress; }
    }

    public override bool ProfileIsFolder()
    {
        return true;
    }

    public override string[] ProfileExtension()
    {
        return new[] { dbxExtension };
    }

    public override bool PathLooksLikeProfile(string profilePath)
    {
        return Directory.Exists(profilePath) && MessageFiles(profilePath).Length > 0;
    }

    private static string[] MessageFiles(string profilePath)
    {
        return Array.FindAll(Directory.GetFiles(profilePath, "*" + dbxExtension), file => StartsWith(file, messageFileSignature));
    }

    public override IEnumerable<Profile> GetInstalledProfiles()
    {
        string identities = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), identitiesSubDir);
        List<Profile> profiles = new List<Profile>();
        if (Directory.Exists(identities))
        {
            foreach (string identity in Directory.GetDirectories(identities))
            {
                string folder = Path.Combine(identity, microsoftSubDir, outlookSubDir);
                if (PathLooksLikeProfile(folder))
                    profiles.Add(CreateProfile(folder, ProfileType.InstalledProfile));
            }
        }
        return profiles;
    }

    public override History GetHistory(Profile profile)
    {
        throw new NotImplementedException();
    }
}
