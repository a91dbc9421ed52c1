/*
 * Represents a mail client as a tree item with a fixed client icon, the MailClient item kind and
 * the client type kept in its private field.
 */
using IM_Analyzer.KeyAbstractions;

sealed class MailClient : KeyAbstraction
{
    private MailClientType mailClientType;

    public const int MinIcqUinValue = 10000;

    public MailClient(MailClientType mailClientType)
    {
        this.mailClientType = mailClientType;
    }

    public string Name => mailClientType == MailClientType.OutlookExpress ? "Outlook Express" : "Outlook";
    #region Common key properties

    public override string IconName
    {
        get { return "IM_Analyzer.Icons.mailclient.gif"; }
    }

    public override MailClientType MailClientType
    {
        get { return mailClientType; }
    }

    public override KeyAbstractionType KeyAbstractionType
    {
        get { return KeyAbstractionType.MailClient; }
    }
    #endregion
}
