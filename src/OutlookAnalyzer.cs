using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using ExceptionHandling;
using ExplorersEntities = Entities.Explorers;
using DumpEntities = Entities.Dump;
using Entities.Exceptions.Outlook;
using Entities.Exceptions.General;
using Microsoft.Win32;

internal class OutlookAnalyzer:BaseAnalyzer
{
    private const string microsoftSubDir = "Microsoft";
    private const string outlookSubDir = "Outlook";

    #region Empirics
    private const string empiricOne = @"File has Outlook History extension (.pst or .ost).";
    #endregion

    #region Registry keys and values
    private const string pstKeyBranch = @"Software\Microsoft\Office\{0}.0\Common\Open Find\Microsoft Office Outlook\Settings\Create or Open Outlook Data File\File Name MRU";
    private const string pstKeyBranch2 = @"Software\Microsoft\Office\{0}.0\Outlook\Catalog";
    private const string pstKeyValue = "Value";
    #endregion

    private readonly List <string> allowedExtensions;
    private readonly List<string> searchEmpirics;
    private Profile currentProfile;
}
