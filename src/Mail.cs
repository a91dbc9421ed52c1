/*
 * Represents one stored message as a tree item by wrapping an inner mail reader chosen for its
 * mail client, and forwards nearly every property to that reader. The two-argument constructor
 * always uses the EML reader, while the three-argument one switches on the client type. Sender and
 * Receiver turn null into an empty string and remove double quotes; the other properties pass
 * values through unchanged. The icon depends on whether the attachment list holds items, and one
 * static sort type is shared by all instances.
 */
#region usings

using System;
using System.Collections.Generic;
using LumiSoft.Net;
using LumiSoft.Net.Mime;
using IM_Analyzer.KeyAbstractions;

#endregion

/// <summary>
/// Description of Mail.
/// </summary>
class Mail : KeyAbstraction, IComparable<Mail>
{
    #region constructors
    
    /// <summary>
    /// Constructor. It initializes a Mail object depending on the content of
    /// a EML file (RFC282 and RFX822 compliant).
    /// </summary>
    /// <param name="filename">Full path of a EML file.</param>
    /// <param name="deleted">Indicates if this mail has been deleted or not.</param>
    public Mail(String filename, bool deleted)
    {
        mailClientType = MailClientType.OutlookExpress;
        innerMail  = new EMLMail(filename);
        attaches = innerMail.Attaches.ConvertAll(a => (IM_Analyzer.KeyAbstractions.Attachment)a);
        this.Deleted = deleted;
    }

    // here's another constructor
    public Mail(String filename, bool deleted, MailClientType mailClientType)
    {
        this.mailClientType = mailClientType;
        // Only OutlookExpress and Outlook select a reader; any other value leaves innerMail null.
        switch (mailClientType)
        {
            case MailClientType.OutlookExpress:
                innerMail = new EMLMail(filename);
                break;
            case MailClientType.Outlook:
                innerMail = new OLKMail(filename);
                break;

        }
        attaches = innerMail.Attaches.ConvertAll(a => (IM_Analyzer.KeyAbstractions.Attachment)a);
        // Deleted is readonly, so the constructors are the only place it can be set.
        this.Deleted = deleted;
    }

    #endregion
    
    #region properties
    
    public bool Bookmarked
    {
        get { return bookmarked; }
        // The setter is internal, so only code in the same assembly can change the bookmark flag.
        internal set { bookmarked = value; }
    }

    public override string IconName
    {
        get 
        {
            // A list with at least one item selects the attachment icon; a null or empty list
            // selects the plain mail icon.
            if (HasAttachment)
            {
                return "IM_Analyzer.Icons.mail_attachened.gif";
            } 
            else
            {
                return "IM_Analyzer.Icons.mail.gif";
            }
        }
    }

    public bool HasAttachment
    {
        // A list that was never assigned counts the same as an empty one, so no null check is
        // needed by callers.
        get { return attaches != null && attaches.Count > 0; }
    }

    public override MailClientType MailClientType
    {
        get { return mailClientType; }
    }

    public override KeyAbstractionType KeyAbstractionType
    {
        get { return KeyAbstractionType.Mail; }
    }

    public String Subject
    {
        get { return innerMail.Subject; }
    }

    public DateTime SenderDate
    {
        get { return innerMail.SenderDate; }
    }

    /// <summary>
    /// Gets the address of the "Sender". 
    /// *ONLY* Outlook version *ONLY* of the Mail object
    /// refers to this method. It returns the address of the Sender.
    /// </summary>
    public string OutlookSenderAddress
    {
        get
        {
            return innerMail.OutlookSenderAddress;
        }
    }

    /// <summary>
    /// Gets the name of the "Receiver". 
    /// *ONLY* Outlook version *ONLY* of the Mail object
    /// refers to this method. It returns the name of the Receiver.
    /// </summary>
    public string OutlookRecipientName
    {
        get
        {
            return innerMail.OutlookRecipientName;
        }
    }

    public String Sender
    {
        get
        {
            // A missing sender becomes an empty string; otherwise every double quote is removed,
            // so a quoted display name followed by an address keeps the address and loses only the
            // quote marks.
            if(innerMail.Sender != null)
            {
                return innerMail.Sender.Replace(@"""", "");
            }
            else
            {
                return "";
            }
        }
    }

    public String Topic
    {
        get { return innerMail.Topic; }
    }

    public String Receiver
    {
        get
        {
            // Same rule as Sender: null becomes an empty string and all double quotes are removed.
            if(innerMail.Receiver != null)
            {
                return innerMail.Receiver.Replace(@"""", "");
            }
            else
            {
                return "";
            }
        }
    }

    public String EMailHeader
    {
        get { return innerMail.EMailHeader; }
    }
    
    public String BCCAddress
    {
        get { return innerMail.BCCAddress; }
    }

    public String CCAddress
    {
        get { return innerMail.CCAddress; }
    }
    
    public String SendToAddress
    {
        get { return innerMail.SendToAddress; }
    }

    public DateTime Date
    {
        get { return innerMail.Date; }
    }

    public uint MessageSize
    {
        get { return innerMail.MessageSize; }
    }

    public uint AttachmentSize
    {
        get { return innerMail.AttachmentSize; }
    }
    
    public String PlainText
    {
        get { return innerMail.PlainText; }
    }

    public String HTMLText
    {
        get { return innerMail.HTMLText; }
    }

    public String ReturnPath
    {
        get { return innerMail.ReturnPath; }
    }

    public String AttachmentFilename
    {
        get { return innerMail.AttachmentFilename; }
    }
    
    /// <summary>
    /// Gets the importance level of this mail
    /// </summary>
    public ImportanceLevel ImportanceLevel
    {
        get { return innerMail.ImportanceLevel; }
    }

    /// <summary>
    /// Specifies if this mail has requested a read receipt.
    /// </summary>
    public Boolean ReadReceipt
    {
        get { return innerMail.ReadReceipt; }
    }

    /// <summary>
    /// Gets list of attachments in this mail.
    /// </summary>
    public List<IM_Analyzer.KeyAbstractions.Attachment> Attaches
    {
        get { return attaches; }
    }

    /// <summary>
    /// Corresponds to the Message Sort Type.
    /// <see cref="MailSortType"/>
    /// </summary>
    internal static MailSortType SortType
    {
        // The field is static, so one assignment applies to every Mail at once.
        get { return sortType; }
        set { sortType = value;}
    }

    #endregion
    #region private members

    /// <summary>
    /// Reader that supplies every message field; only the constructors assign it.
    /// </summary>
    private IMail innerMail;
    
    public readonly Boolean Deleted;
    
    private MailClientType mailClientType;

    public const int MaxDisplayLength = 100;

    private static MailSortType sortType;

    /// <summary>
    /// Backs Attaches and HasAttachment; the constructors fill it from the reader's attachments.
    /// </summary>
    private List<IM_Analyzer.KeyAbstractions.Attachment> attaches;

    #endregion

    #region IComparable<Mail> Members

    private bool bookmarked;

    public int CompareTo(Mail aOther)
    {
        int retval = 0;
        // The sort types go in pairs in the order of ColumnType, ascending first.
        ColumnType column = (ColumnType)((int)sortType / 2);
        Func<Mail, string> text = mail => column == ColumnType.Sender ? mail.Sender : column == ColumnType.SendTo ? mail.Receiver : mail.Subject;
        if (column == ColumnType.Importance)
            retval = ImportanceLevel.CompareTo(aOther.ImportanceLevel);
        else if (column == ColumnType.Time)
            retval = Date.CompareTo(aOther.Date);
        else
            retval = String.Compare(text(this), text(aOther), StringComparison.CurrentCultureIgnoreCase);
        return (int)sortType % 2 == 0 ? retval : -retval;
    }

    #endregion
}
