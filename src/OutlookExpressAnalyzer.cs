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
}
