/*
 * Shows mail history in a three-pane window: a tree of profiles, their folders and search results
 * on the left, the selected folder's messages in a list, and the selected message's text and
 * properties in tabs below. Selecting a profile node that has no children passes it to
 * ReadHistory, which fills its folder nodes as filtered by SortFilterManager. Selecting a folder
 * fills the list, and selecting a row fills the text and properties panes. Search registers a
 * SearchTask and, when it completes, posts back to the UI thread to add a results node. Bookmark
 * navigation and printing work on the list and text that these handlers have filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class MainWindow : System.Windows.Forms.Form
{
    private const string installedImsNodeName = "nodeInstalledProfiles";
    private const string installedBrowsersNodeName = "nodeInstalledBrowser";
    private const string searchImsNodeName = "nodeSearchIms";
    /// <summary>
    /// Node names double as lookup keys. Search finds the results root by searchResultsNodeName, so
    /// every finished session goes under one shared "Search results" node, which is created on
    /// first use.
    /// </summary>
    private const string searchResultsNodeName = "nodeSearchResults";

    private const int animationInterval = 100; 

    /// <summary>
    /// These are the two profile roots made by the constructor. AddProfile puts each profile under
    /// one of them, and Search falls back to installedImsNode as its scope.
    /// </summary>
    private System.Windows.Forms.TreeNode installedImsNode;
    private System.Windows.Forms.TreeNode searchImsNode;
    
    private System.Collections.Generic.Dictionary<System.Windows.Forms.TreeNode, System.Windows.Forms.Timer> nodeTimers;
    
    private delegate void SayHello();
    private SayHello sayHello;

    private string slist;
    private string slist2;
    private string interString;
    private string hwd;
    private int interValue;

    private class SearchWithNode
    {
        public readonly SearchOptions Options;
        public readonly System.Windows.Forms.TreeNode SelectedNode;
    }

    private class ExportHistoryWithNode
    {
        public readonly ExportHistoryOptions Options;
        public readonly System.Windows.Forms.TreeNode SelectedNode;
    }

    /// <summary>
    /// Carries the session Guid and the results parent node into the completion callback of Search,
    /// which runs later on the UI thread.
    /// </summary>
    private sealed class NodeWithSessionGuid
    {
        public System.Guid SearchSessionGuid;
        public System.Windows.Forms.TreeNode SelectedNode;
    }

    private enum MailIcon
    {
        LowImp,
        HightImp,
        LowImp_Attach,
        MediumImp_Attach,
        HightImp_Attach
    }

    /// <summary>
    /// InitializeComponent has already wired AfterSelect, so setting SelectedNode here fires
    /// OnNodeSelected and reads the chosen profile's history during construction. Both roots must
    /// exist before the loop, because AddProfile adds nodes to them.
    /// </summary>
    public MainWindow(IEnumerable<Profile> profiles, Profile selectedProfile)
    {
        InitializeComponent();
        installedImsNode = AddTopLevel("Installed profiles", installedImsNodeName, TopLevelType.InstalledProfiles);
        searchImsNode = AddTopLevel("Found profiles", searchImsNodeName, TopLevelType.FoundProfiles);
        foreach (Profile profile in profiles)
        {
            TreeNode node = AddProfile(profile);
            if (profile == selectedProfile)
                treeView.SelectedNode = node;
        }
    }

    private TreeNode AddTopLevel(string text, string name, TopLevelType topLevelType)
    {
        TreeNode node = FormsHelper.NewNode(text, new TopLevel(topLevelType));
        node.Name = name;
        treeView.Nodes.Add(node);
        return node;
    }

    /// <summary>
    /// Found profiles go under the "Found profiles" root and every other type goes under "Installed
    /// profiles". The parent is expanded so the new node is visible.
    /// </summary>
    private TreeNode AddProfile(Profile profile)
    {
        TreeNode node = FormsHelper.NewNode(profile.Name, profile);
        (profile.ProfileType == ProfileType.FoundProfile ? searchImsNode : installedImsNode).Nodes.Add(node);
        node.Parent.Expand();
        return node;
    }

    private void OnOpenProfile(object sender, EventArgs e)
    {
        Profile profile = OpenProfileForm.Ask(this);
        // A cancelled dialog returns null and nothing changes. Otherwise the profile is passed
        // through SelectProfilesUI, and the Profile in the Tag of what that returns is added to
        // the tree and selected, which loads its history.
        if (profile != null)
            treeView.SelectedNode = AddProfile((Profile)SelectProfilesUI.AddProfile(profile).Tag);
    }

    public void Search()
    {
        // With a search profile selected, or no profile at all, the scope is the installed
        // profiles; otherwise it is the root that holds the selected profile. Every child of that
        // root is searched, so each child's Tag must cast to KeyAbstraction.
        TreeNode top = (ProfileNode?.Tag is SearchProfile ? null : ProfileNode?.Parent) ?? installedImsNode;
        SearchForm form = new SearchForm(top, ProfileNode?.Tag);
        if (form.ShowDialog(this) != DialogResult.OK)
            return;
        SearchTask task = new SearchTask(form.SearchOptions, top.Nodes.Cast<TreeNode>().Select(node => (KeyAbstraction)node.Tag).ToList());
        // The results root is looked up by name and is created only the first time.
        NodeWithSessionGuid search = new NodeWithSessionGuid { SearchSessionGuid = task.Guid, SelectedNode = treeView.Nodes[searchResultsNodeName] ?? AddTopLevel("Search results", searchResultsNodeName, TopLevelType.SearchResults) };
        // Progress and completion are posted with BeginInvoke so the status bar and tree are
        // touched on the UI thread. The IsDisposed check skips posting once the window is gone.
        task.Progress += (name, percents) => { if (!IsDisposed) BeginInvoke(new OnProgress(ShowProgress), name, percents); };
        task.TaskCompleted += () => { if (!IsDisposed) BeginInvoke(new Action(() =>
        {
            ShowProgress("Ready", 0);
            SearchSession session = SearchManager.Instance.SearchSessionList[search.SearchSessionGuid];
            // The session node is labelled with its start time followed by the words file, or by
            // the search text when no file was used. Add returns an index, which is used to fetch
            // the node back.
            TreeNode node = search.SelectedNode.Nodes[search.SelectedNode.Nodes.Add(FormsHelper.NewNode(session.StartedAt.ToShortTimeString() + " " + (session.SearchOptions.SearchWordsFile ?? session.SearchOptions.TextToSearch), session))];
            // Each profile with hits gets a child node, whose folder subtree ShowFolders builds
            // from that profile's History.
            foreach (Profile profile in session.ProfilesWithFoundMessages)
                ShowFolders(node.Nodes[node.Nodes.Add(FormsHelper.NewNode(profile.Name, profile))]);
            search.SelectedNode.ExpandAll();
        })); };
        TaskManager.Instance.RegisterTask(task);
    }

    private void OnSortFilterOptions(object sender, EventArgs e)
    {
        TreeNode profileNode = ProfileNode;
        if (profileNode == null)
        {
            FormsHelper.Tell(this, "Please select a profile first.");
            return;
        }
        Guid profileGuid = ((Profile)profileNode.Tag).Guid;
        using (SortFilterOptionsForm form = new SortFilterOptionsForm(SortFilterManager.Instance.GetOptions(profileGuid)))
        {
            if (form.ShowDialog(this) != DialogResult.OK)
                return;
            // Options are stored per profile Guid. The folder nodes are then rebuilt so the new
            // filter and order apply at once, which also drops any selected folder node.
            SortFilterManager.Instance.SetOptions(profileGuid, form.ChosenOptions);
            ShowFolders(profileNode);
        }
    }

    private void OnRegister(object sender, EventArgs e)
    {
        using (RegisterForm form = new RegisterForm(RegisterForm.ShowCancel.ShowCancel))
            form.ShowDialog(this);
    }

    private TreeNode ProfileNode => FormsHelper.ProfileNode(treeView.SelectedNode);

    /// <summary>
    /// Only the first selected row counts; the list is set to single-select in InitializeComponent.
    /// </summary>
    private Mail SelectedMail => listMessages.SelectedItems.Count > 0 ? (Mail)listMessages.SelectedItems[0].Tag : null;

    private void OnNodeSelected(object sender, TreeViewEventArgs e)
    {
        // A profile node without children has not shown any folders yet, so it is passed to
        // ReadHistory. A profile whose read produced no folders stays childless and is passed
        // again on every selection.
        if (e.Node.Tag is Profile && e.Node.Nodes.Count == 0)
            ReadHistory(e.Node);
        // Runs for every selection, so the list is emptied when the node is not a folder.
        ShowMails();
    }

    private void ReadHistory(TreeNode profileNode)
    {
        Profile profile = (Profile)profileNode.Tag;
        Cursor = Cursors.WaitCursor;
        try
        {
            InstalledProfilesImplementation.ReadHistory(profile, ShowProgress);
        }
        catch (Exception e)
        {
            // A failing read is reported. The lines after it still reset the cursor and status and
            // rebuild the folder nodes from whatever History the profile holds, which may be null.
            ShowErrorForm.InvokeShowErrorFormViaException(e);
        }
        Cursor = Cursors.Default;
        ShowProgress("Ready", 0);
        ShowFolders(profileNode);
    }

    private void ShowProgress(string operationName, int percents)
    {
        statusLine.Text = operationName;
        // Clamps the value into the bar's 0–100 range, so 130 becomes 100 and -5 becomes 0.
        // Refresh repaints at once, because ReadHistory calls this synchronously on the UI thread.
        statusProgressBar.Value = Math.Max(0, Math.Min(100, percents));
        statusStrip1.Refresh();
    }

    private void ShowFolders(TreeNode profileNode)
    {
        // Clearing first keeps repeated calls from duplicating nodes. The RootFolder itself gets
        // no node; only its subfolders are added.
        profileNode.Nodes.Clear();
        Profile profile = (Profile)profileNode.Tag;
        if (profile.History != null)
            AddFolders(profileNode.Nodes, profile.Guid, profile.History.RootFolder.Folders);
        profileNode.Expand();
    }

    private static void AddFolders(TreeNodeCollection nodes, Guid profileGuid, IEnumerable<MailFolder> folders)
    {
        // SortFilterManager decides which folders appear for this profile and in what order. Each
        // kept folder's children are added recursively under its new node, so a folder it leaves
        // out also hides its whole subtree.
        foreach (MailFolder folder in SortFilterManager.Instance.FoldersToShow(profileGuid, folders))
            AddFolders(nodes[nodes.Add(FormsHelper.NewNode(folder.Name, folder))].Nodes, profileGuid, folder.Folders);
    }

    private void ShowMails()
    {
        listMessages.Items.Clear();
        MailFolder folder = treeView.SelectedNode == null ? null : treeView.SelectedNode.Tag as MailFolder;
        // The column text follows the column order set in InitializeComponent: importance, time,
        // sender, receiver, subject. Each row keeps its Mail in Tag and is bold when bookmarked.
        if (folder != null)
            listMessages.Items.AddRange(SortedMails(folder).Select(mail => new ListViewItem(new[] { mail.ImportanceLevel.ToString(), mail.Date.ToString(), mail.Sender, mail.Receiver, mail.Subject }, mail.IconName) { Tag = mail, Font = MailFont(mail) }).ToArray());
        // Clearing the list also clears the selection, so the text and properties panes are
        // refreshed to match.
        ShowMail();
    }

    /// <summary>
    /// Orders the Mail objects by Mail's own comparison. MoveToBookmark uses the same index for a
    /// list row and for this list, which holds only while both come from this method.
    /// </summary>
    private static List<Mail> SortedMails(MailFolder folder) => folder.Mails.OrderBy(mail => mail).ToList();

    private Font MailFont(Mail mail) => mail.Bookmarked ? new Font(listMessages.Font, FontStyle.Bold) : listMessages.Font;

    private void ShowMail()
    {
        Mail mail = SelectedMail;
        // Plain text is preferred; HTML is shown with its tags removed only when there is no plain
        // text.
        richMessage.Text = mail == null ? "" : mail.PlainText ?? UnquoteHelper.RemoveTags(mail.HTMLText);
        propertyGrid.SelectedObject = mail == null ? null : new MailProperties(mail);
    }

    private void OnColumnClick(object sender, ColumnClickEventArgs e)
    {
        // Ascending by the column's ColumnType first, descending on a second click.
        MailSortType ascending = (MailSortType)(e.Column * 2);
        // The cast maps column index c to the values 2c and 2c+1. Clicking column 2 sets 4,
        // clicking it again while 4 is active sets 5, and any other click starts at the ascending
        // value. Mail.SortType is static, so the order is shared by every folder.
        Mail.SortType = Mail.SortType == ascending ? ascending + 1 : ascending;
        ShowMails();
    }

    private void OnBookmark(object sender, EventArgs e)
    {
        if (SelectedMail == null)
            return;
        SelectedMail.Bookmarked = !SelectedMail.Bookmarked;
        // Only this row's font changes, so the list is not rebuilt and the selection stays.
        listMessages.SelectedItems[0].Font = MailFont(SelectedMail);
    }

    // Selects the next (step 1) or previous (step -1) bookmarked mail in the folder, or in all folders of the profile.
    private void MoveToBookmark(int step, bool global)
    {
        TreeNode folderNode = treeView.SelectedNode;
        if (folderNode == null || !(folderNode.Tag is MailFolder))
            return;
        List<TreeNode> folderNodes = global ? Descendants(ProfileNode).Where(node => node.Tag is MailFolder).ToList() : new List<TreeNode> { folderNode };
        // With no row selected, the start index sits just outside the list: -1 when moving
        // forward, or Count when moving back. The first step then lands on the first or the last
        // mail.
        int mailIndex = listMessages.SelectedIndices.Count > 0 ? listMessages.SelectedIndices[0] : (step > 0 ? -1 : listMessages.Items.Count);
        // Folders are walked in the pre-order given by Descendants. The walk stops at the first or
        // last folder without wrapping around, and does nothing if the current folder is not in
        // the list.
        for (int folderIndex = folderNodes.IndexOf(folderNode); folderIndex >= 0 && folderIndex < folderNodes.Count; folderIndex += step)
        {
            List<Mail> mails = SortedMails((MailFolder)folderNodes[folderIndex].Tag);
            // Entering another folder restarts just outside its mail list, so every mail in it is
            // checked.
            if (folderNodes[folderIndex] != folderNode)
                mailIndex = step > 0 ? -1 : mails.Count;
            for (mailIndex += step; mailIndex >= 0 && mailIndex < mails.Count; mailIndex += step)
            {
                if (mails[mailIndex].Bookmarked)
                {
                    // Selecting the folder fires AfterSelect, which refills the list in
                    // SortedMails order, so mailIndex then points at the same mail in the list.
                    treeView.SelectedNode = folderNodes[folderIndex];
                    listMessages.Items[mailIndex].Selected = true;
                    listMessages.Items[mailIndex].EnsureVisible();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Depth-first pre-order, where each child comes before its own descendants: Inbox, then
    /// Inbox's subfolders, then Sent.
    /// </summary>
    private static IEnumerable<TreeNode> Descendants(TreeNode node) => node.Nodes.Cast<TreeNode>().SelectMany(child => new[] { child }.Concat(Descendants(child)));

    private void OnPrint(object sender, EventArgs e)
    {
        // The text is captured once. Each page prints what fits and cuts those characters from
        // this copy.
        string text = richMessage.Text;
        PrintDocument document = new PrintDocument();
        document.PrintPage += delegate(object printSender, PrintPageEventArgs page)
        {
            int characters, lines;
            // MeasureString reports how many characters fit in the margin box. If 1800 of 5000
            // fit, 3200 remain and HasMorePages asks for another page.
            page.Graphics.MeasureString(text, richMessage.Font, page.MarginBounds.Size, StringFormat.GenericDefault, out characters, out lines);
            page.Graphics.DrawString(text, richMessage.Font, Brushes.Black, page.MarginBounds, StringFormat.GenericDefault);
            text = text.Substring(characters);
            page.HasMorePages = text.Length > 0;
        };
        using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
        {
            if (dialog.ShowDialog(this) == DialogResult.OK)
                document.Print();
        }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Only F1 is handled here. The help topic depends on whether the tree has focus, and
        // returning true stops the key from going any further.
        if (keyData != Keys.F1)
            return base.ProcessCmdKey(ref msg, keyData);
        HelpHelper.ShowHelp(this, treeView.Focused ? HelpHelper.IDH_MESSENGERS_TREE : HelpHelper.IDH_MAIN_WINDOW);
        return true;
    }

    #region .NET designer generated code

    /// <summary>
    /// Required designer variable.

    /// </summary>

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem menuSearchIms;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem editMenu;
    private System.Windows.Forms.ToolStripMenuItem menuSearch;
    private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton printButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripButton copySenderButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripButton helpToolStripButton;
    private System.Windows.Forms.ImageList imageListInOut;
    private System.Windows.Forms.ToolStripMenuItem menuProfileReadHistory;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel statusLine;
    private System.Windows.Forms.ToolStripProgressBar statusProgressBar;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.TreeView treeView;
    private System.Windows.Forms.SplitContainer splitContainer2;
    private System.Windows.Forms.ListView listMessages;
    private System.Windows.Forms.ColumnHeader columnTime;
    private System.Windows.Forms.ColumnHeader columnSubject;
    private System.Windows.Forms.ImageList imageListOperations;
    private System.Windows.Forms.ImageList imageListRunningOperation;
    private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ImageList imageListNodeIcons;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.Timer timerRtlInfo;
    private System.Windows.Forms.ToolStripMenuItem openProfileToolStripMenuItem;
    private System.Windows.Forms.ContextMenuStrip messageTextContextMenu;
    private System.Windows.Forms.ToolStripMenuItem messageSelectAll;
    private System.Windows.Forms.ToolStripMenuItem messageCopy;
    private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
    private System.Windows.Forms.ContextMenuStrip messageContextMenu;
    private System.Windows.Forms.ToolStripMenuItem menuBookmarkMessage;
    private System.Windows.Forms.ToolStripMenuItem menuNextBookmark;
    private System.Windows.Forms.ToolStripMenuItem menuPreviousBookmark;
    private System.Windows.Forms.ToolStripMenuItem menuGlobalBookmarkMessage;
    private System.Windows.Forms.ToolStripMenuItem menuGlobalPreviousBookmark;
    private System.Windows.Forms.ToolStripMenuItem menuGlobalNextBookmark;
    private System.Windows.Forms.ColumnHeader columnSender;
    private System.Windows.Forms.ColumnHeader columnReceiver;
    private System.Windows.Forms.ColumnHeader columnImportance;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage mailTab;
    private System.Windows.Forms.RichTextBox richMessage;
    private System.Windows.Forms.TabPage propertiesTab;
    private System.Windows.Forms.PropertyGrid propertyGrid;


    /// <summary>
    /// Builds every control in code, with menu items made by a shared item helper. The message list
    /// and the text box each get their own context menu, and the list draws row icons from the same
    /// image list as the tree. splitContainer1 is added to Controls first, so WinForms docks it
    /// last and it fills only the space left by the menu, tool and status strips.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        Func<string, EventHandler, ToolStripMenuItem> item = (text, click) => new ToolStripMenuItem(text, null, click);
        openProfileToolStripMenuItem = item("&Open profile...", OnOpenProfile);
        menuSearchIms = item("&Look for profiles...", delegate { SelectProfilesUI.LookForProfiles(this, profile => AddProfile(profile)); });
        menuProfileReadHistory = item("&Read history again", delegate { if (ProfileNode != null) { ((Profile)ProfileNode.Tag).History = null; ReadHistory(ProfileNode); } });
        toolStripSeparator = new ToolStripSeparator();
        toolStripSeparator1 = new ToolStripSeparator();
        exitToolStripMenuItem = item("E&xit", delegate { Close(); });
        fileToolStripMenuItem = new ToolStripMenuItem("&File", null, openProfileToolStripMenuItem, menuSearchIms, toolStripSeparator1, menuProfileReadHistory, toolStripSeparator, exitToolStripMenuItem);
        menuSearch = item("&Search...", delegate { Search(); });
        editMenu = new ToolStripMenuItem("&Edit", null, menuSearch);
        optionsToolStripMenuItem = item("&Sort and filter folders...", OnSortFilterOptions);
        toolsToolStripMenuItem = new ToolStripMenuItem("&Tools", null, optionsToolStripMenuItem);
        helpMenuItem = item("&Help", delegate { HelpHelper.ShowHelp(this, HelpHelper.IDH_MAIN_WINDOW); });
        registerToolStripMenuItem = item("&Register...", OnRegister);
        toolStripMenuItem1 = new ToolStripSeparator();
        aboutToolStripMenuItem = item("&About...", delegate { using (WelcomeForm welcome = new WelcomeForm()) welcome.ShowDialog(this); });
        helpToolStripMenuItem = new ToolStripMenuItem("&Help", null, helpMenuItem, registerToolStripMenuItem, toolStripMenuItem1, aboutToolStripMenuItem);
        menuStrip1 = new MenuStrip();
        menuStrip1.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, editMenu, toolsToolStripMenuItem, helpToolStripMenuItem });

        printButton = new ToolStripButton("Print", null, OnPrint);
        toolStripSeparator6 = new ToolStripSeparator();
        copySenderButton = new ToolStripButton("Copy sender", null, delegate { if (SelectedMail != null) Clipboard.SetText(SelectedMail.Sender); });
        toolStripSeparator7 = new ToolStripSeparator();
        helpToolStripButton = new ToolStripButton("Help", null, delegate { helpMenuItem.PerformClick(); });
        toolStrip1 = new ToolStrip();
        toolStrip1.Items.AddRange(new ToolStripItem[] { printButton, toolStripSeparator6, copySenderButton, toolStripSeparator7, helpToolStripButton });

        statusLine = new ToolStripStatusLabel("Ready") { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        statusProgressBar = new ToolStripProgressBar();
        statusStrip1 = new StatusStrip();
        statusStrip1.Items.AddRange(new ToolStripItem[] { statusLine, statusProgressBar });

        imageListNodeIcons = FormsHelper.NodeIcons();
        imageListInOut = imageListNodeIcons;
        imageListOperations = new ImageList(components);
        imageListRunningOperation = new ImageList(components);
        treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ImageList = imageListNodeIcons };
        treeView.AfterSelect += OnNodeSelected;

        menuBookmarkMessage = item("&Bookmark", OnBookmark);
        menuNextBookmark = item("&Next bookmark", delegate { MoveToBookmark(1, false); });
        menuPreviousBookmark = item("&Previous bookmark", delegate { MoveToBookmark(-1, false); });
        menuGlobalBookmarkMessage = item("Bookmark (&global)", OnBookmark);
        menuGlobalNextBookmark = item("Next bookmark in all &folders", delegate { MoveToBookmark(1, true); });
        menuGlobalPreviousBookmark = item("Previous bookmark in all f&olders", delegate { MoveToBookmark(-1, true); });
        messageContextMenu = new ContextMenuStrip(components);
        messageContextMenu.Items.AddRange(new ToolStripItem[] { menuBookmarkMessage, menuNextBookmark, menuPreviousBookmark, new ToolStripSeparator(), menuGlobalBookmarkMessage, menuGlobalNextBookmark, menuGlobalPreviousBookmark });
        listMessages = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, MultiSelect = false, SmallImageList = imageListInOut, ContextMenuStrip = messageContextMenu };
        columnImportance = listMessages.Columns.Add("Importance", 70);
        columnTime = listMessages.Columns.Add("Time", 130);
        columnSender = listMessages.Columns.Add("Sender", 160);
        columnReceiver = listMessages.Columns.Add("Receiver", 160);
        columnSubject = listMessages.Columns.Add("Subject", 240);
        listMessages.ColumnClick += OnColumnClick;
        listMessages.SelectedIndexChanged += delegate { ShowMail(); };

        messageSelectAll = item("Select &all", delegate { richMessage.SelectAll(); });
        messageCopy = item("&Copy", delegate { richMessage.Copy(); });
        messageTextContextMenu = new ContextMenuStrip(components);
        messageTextContextMenu.Items.AddRange(new ToolStripItem[] { messageSelectAll, messageCopy });
        richMessage = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, ContextMenuStrip = messageTextContextMenu };
        propertyGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        mailTab = new TabPage("Mail");
        mailTab.Controls.Add(richMessage);
        propertiesTab = new TabPage("Properties");
        propertiesTab.Controls.Add(propertyGrid);
        tabControl1 = new TabControl { Dock = DockStyle.Fill };
        tabControl1.TabPages.AddRange(new[] { mailTab, propertiesTab });

        splitContainer2 = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        splitContainer2.Panel1.Controls.Add(listMessages);
        splitContainer2.Panel2.Controls.Add(tabControl1);
        splitContainer1 = new SplitContainer { Dock = DockStyle.Fill };
        splitContainer1.Panel1.Controls.Add(treeView);
        splitContainer1.Panel2.Controls.Add(splitContainer2);
        Controls.AddRange(new Control[] { splitContainer1, toolStrip1, menuStrip1, statusStrip1 });
        MainMenuStrip = menuStrip1;
        ClientSize = new Size(900, 600);
        splitContainer1.SplitterDistance = 220;
        Text = ProductConstants.ProductName + " - history";
    }

    [DllImport("Unmanaged.dll", EntryPoint = "RtlInterlockedPushListSList")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static extern int RtlInterlockedPushListSList(out string slist, out string slist2, out string interString, out int interValue, out string hwd);
    #endregion
}
