/*
 * Adapts one Mail for a property grid: each property reads from the wrapped mail, while the
 * Description, Category, DisplayName and ReadOnly attributes control how the grid labels and
 * groups it. The grid sorts categories by name, and the leading space in " General" puts that
 * group ahead of Addresses, Attachment and Misc.
 */
using System;
using System.ComponentModel;

class MailProperties
{
    public MailProperties(Mail mail)
    {
        innerMail = mail;
        Subject = mail.Subject;
    }

    #region public members and properties

    [Description("Subject of the mail.")]        
    [Category(" General")]
    public String Subject
    {
        // Subject is stored here rather than read from the wrapped mail, and the private setter
        // means the grid shows it as read-only.
        get;
        private set;
    }

    [Description("The date when the mail was received.")]        
    [Category(" General")]
    [ReadOnly(true)]
    public DateTime Date 
    {
        // The property has only a getter; the ReadOnly attribute also marks it read-only in the
        // grid.
        get {return innerMail.Date;}

    }

    /// <summary>
    /// With Medium as the default value, the grid shows Medium in normal weight and Low or High in
    /// bold.
    /// </summary>
    [Description("Level of mail importance.")]
    [Category(" General"), DefaultValue("Medium")]
    public String Importance
    {
        get
        {
            // Low, Medium and High keep their names, and any other value falls back to Medium.
            switch (innerMail.ImportanceLevel)
            {
                case ImportanceLevel.Low:
                    return "Low";
                case ImportanceLevel.Medium:
                    return "Medium";
                case ImportanceLevel.High:
                    return "High";
                default:
                    // Fallback.
                    return "Medium";
            }
        }
    }

    [Description("The person who sent this mail.")]        
    [Category("Addresses")]
    public String Sender
    {
        // Mail.Sender already returns an empty string for null and removes quotes, so this second
        // Replace leaves the value unchanged.
        get { return innerMail.Sender.Replace("\"", ""); }
    }

    [Description("The first person in the list of receivers.")]        
    [Category("Addresses")]
    public String Receiver
    {
        // As with Sender, the wrapped value already has its quotes removed.
        get { return innerMail.Receiver.Replace("\"", "");}
    }

    [Description("The list of persons this mail was sent to.")]
    [Category("Addresses")]
    [DisplayName("Send to")]
    public String SendTo
    {
        get { return innerMail.SendToAddress; }
    }

    [Description("The list of persons in CC.")]        
    [Category("Addresses")]
    public String CC
    {
        get { return innerMail.CCAddress; }
    }

    [Description("The list of persons in BCC.")]        
    [Category("Addresses")]
    public String BCC
    {
        get { return innerMail.BCCAddress; }
    }

    [Description("Names of files attached to the mail.")]        
    [Category("Attachment")]
    public String Attachment
    {
        get { return innerMail.AttachmentFilename; }
    }


    [Description("Total size of files in attachment (in bytes).")]
    [Category("Attachment")]
    [DisplayName("Size of attachment (bytes)")]
    public UInt32 AttachmentSize
    {
        // Reported in bytes as an unsigned 32-bit value, so it can never be negative.
        get { return innerMail.AttachmentSize; }
    }

    [Description("Topic of this mail.")]        
    [Category("Misc")]
    public String Topic
    {
        get { return innerMail.Topic; }
    }

    [Description("The date when this mail was sent.")]
    [Category("Misc")]
    [DisplayName("Date of sending")]
    public DateTime SenderDate
    {
        get { return innerMail.SenderDate; }
    }

    [Description("Size of this mail (in bytes).")]
    [Category("Misc")]
    [DisplayName("Size of mail (bytes)")]
    public UInt32 MessageSize
    {
        get { return innerMail.MessageSize; }
    }

    [Description("Determines if a Read Receipt is requested for this mail.")]
    [Category("Misc")]
    [DisplayName("Request a Read Receipt")]
    public Boolean ReadReceipt
    {
        get { return innerMail.ReadReceipt; }
    }

    /// <summary>
    /// With no Description attribute, the grid's help pane shows only the display name for this
    /// entry.
    /// </summary>
    [Category("Addresses")]
    [DisplayName("Return path")]
    public String ReturnPath
    {
        get { return innerMail.ReturnPath; }
    }

    #endregion

    #region private members
    /// <summary>
    /// The Mail that every property except Subject reads from.
    /// </summary>
    private Mail innerMail;

    #endregion

}
