using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal sealed class MainWindow : System.Windows.Forms.Form
{
    private const string installedImsNodeName = "nodeInstalledProfiles";
    private const string installedBrowsersNodeName = "nodeInstalledBrowser";
    private const string searchImsNodeName = "nodeSearchIms";
    private const string searchResultsNodeName = "nodeSearchResults";

    private const int animationInterval = 100; 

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
    private System.Windows.Forms.ToolStripButton copyUinButton;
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

    [DllImport("Unmanaged.dll", EntryPoint = "RtlInterlockedPushListSList")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static extern int RtlInterlockedPushListSList(out string slist, out string slist2, out string interString, out int interValue, out string hwd);
    #endregion
}
