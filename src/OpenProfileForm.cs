/*
 * Asks for a mail client and a profile path, and opens the profile when OK is pressed. Ask shows
 * the dialog modally and returns the opened Profile, or null when it is cancelled. Browse shows a
 * folder dialog or a file dialog, depending on whether the chosen client's analyzer treats
 * profiles as folders.
 */
using System.Windows.Forms;

using Microsoft.Win32;

sealed class OpenProfileForm : Form
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btCancel;
    private System.Windows.Forms.Button btOK;
    private System.Windows.Forms.Button btSelectFolder;
    private System.Windows.Forms.TextBox tbProfilePath;
    private System.Windows.Forms.ImageList imageMessengers;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListView listMessengers;
    private System.Windows.Forms.Label label2;

    private MailClientType? mailClientType;
    private Form mainForm;

    private Profile profile;

    public Profile SelectedProfile
    {
        get
        {
            return profile;
        }
    }

    /// <summary>
    /// The client passed in starts selected, or Outlook Express when none is given.
    /// </summary>
    public OpenProfileForm(Form mainForm, MailClientType? mailClientType)
    {
        this.mainForm = mainForm;
        this.mailClientType = mailClientType;
        imageMessengers = FormsHelper.NodeIcons();
        listMessengers = new ListView { Dock = DockStyle.Top, Height = 60, View = View.List, MultiSelect = false, HideSelection = false, SmallImageList = imageMessengers };
        foreach (MailClient client in SupportedIms.SupportedMessengers)
            listMessengers.Items.Add(new ListViewItem(client.Name, client.IconName) { Tag = client, Selected = client.MailClientType == (mailClientType ?? MailClientType.OutlookExpress) });
        label1 = new Label { Dock = DockStyle.Top, Text = "Mail client:" };
        label2 = new Label { Dock = DockStyle.Top, Text = "Profile folder or data file:" };
        tbProfilePath = new TextBox { Dock = DockStyle.Top };
        btSelectFolder = FormsHelper.Button("&Browse...", OnSelectFolder);
        btOK = FormsHelper.Button("OK", delegate
        {
            // The path is trimmed before opening. A null profile means the path did not match the
            // selected client, and the error text passed to CloseUnlessRefused names that client;
            // after a successful open, the message passed is null.
            profile = SupportedIms.OpenProfile(tbProfilePath.Text.Trim(), SelectedClient);
            FormsHelper.CloseUnlessRefused(this, profile != null ? null : "This is not a " + new MailClient(SelectedClient).Name + " profile. Please select another folder or file.");
        });
        btCancel = FormsHelper.Button("Cancel", null);
        // The top-docked controls are added bottom-first, because WinForms docks the last-added
        // one topmost. From the top, the form reads: client label, client list, path label, path
        // box.
        Controls.AddRange(new Control[] { tbProfilePath, label2, listMessengers, label1, FormsHelper.ButtonRow(btCancel, btOK, btSelectFolder) });
        FormsHelper.InitializeDialog(this, "Open profile", 420, 180, btOK, btCancel);
    }

    /// <summary>
    /// Falls back to Outlook Express when no row is selected.
    /// </summary>
    private MailClientType SelectedClient => listMessengers.SelectedItems.Count > 0 ? ((MailClient)listMessengers.SelectedItems[0].Tag).MailClientType : MailClientType.OutlookExpress;

    public static Profile Ask(Form mainForm)
    {
        using (OpenProfileForm form = new OpenProfileForm(mainForm, null))
            return form.ShowDialog(mainForm) == DialogResult.OK ? form.SelectedProfile : null;
    }

    private void OnSelectFolder(object sender, System.EventArgs e)
    {
        BaseAnalyzer analyzer = SupportedIms.GetAnalyzer(SelectedClient);
        // The filter joins the analyzer's extensions, so { ".pst", ".ost" } becomes "*.pst;*.ost".
        CommonDialog dialog = analyzer.ProfileIsFolder() ? new FolderBrowserDialog()
            : new OpenFileDialog { Filter = "Outlook data files|*" + string.Join(";*", analyzer.ProfileExtension()) };
        // A cancelled dialog leaves the path box unchanged.
        if (dialog.ShowDialog(this) == DialogResult.OK)
            tbProfilePath.Text = dialog is FolderBrowserDialog ? ((FolderBrowserDialog)dialog).SelectedPath : ((OpenFileDialog)dialog).FileName;
    }
}
