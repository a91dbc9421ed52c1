/*
 * Represents a mail folder as a tree item with a fixed folder icon, exposing its name, its
 * messages and its child folders, so folders can nest to any depth. The lists are returned as the
 * same objects the folder holds, so a caller that changes them changes the folder itself.
 */
using System;
using System.Collections.Generic;
using IM_Analyzer.KeyAbstractions;

class MailFolder : KeyAbstraction
{
    public MailFolder(String name, MailClientType mailClientType)
    {
        this.name = name;
        this.mailClientType = mailClientType;
        mails = new List<Mail>();
        folders = new List<MailFolder>();
    }

    #region properties

    public override MailClientType MailClientType
    {
        get { return mailClientType; }
    }

    public override KeyAbstractionType KeyAbstractionType
    {
        get { return KeyAbstractionType.MailFolder; }
    }


    public override string IconName
    {
        get
        {
            return "IM_Analyzer.Icons.folder.gif";
        }
    }


    public String Name
    {
        get
        {
            return name;
        }
    }

    public List<Mail> Mails
    {
        get { return mails; }
    }
    
    public List<MailFolder> Folders
    {
        get { return folders; }
    }
    #endregion

    #region members

    private MailClientType mailClientType;

    private String name;

    private List<Mail> mails;

    private List<MailFolder> folders;

    #endregion
}
