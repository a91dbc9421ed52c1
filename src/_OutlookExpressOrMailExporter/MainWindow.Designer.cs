using System.ComponentModel;
using System.Windows.Forms;

namespace _OutlookExpressOrMailExporter {
	internal sealed partial class MainWindow {
		private TreeView profilesTreeView;
		private TextBox ProfilePathTextbox;
		private Button btBrowseProfile, OpenProfileButton, btNewProfile, btLookForIms, btSelectAll, btViewHistory, extractHistoryButton, btOptions;
		private ComboBox history_generation_type_combobox;
		private Label bottomPanel;
		private NotifyIcon taskBar;
		private BackgroundWorker waitWorker;

		private void InitializeComponent() {
			profilesTreeView = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true, HideSelection = false, ShowNodeToolTips = true };
			ProfilePathTextbox = new TextBox { Dock = DockStyle.Fill };
			btBrowseProfile = FormsHelper.Button("...", OnBrowseProfile);
			OpenProfileButton = FormsHelper.Button("&Open", delegate { OnProfileSelectForMail(); });
			btNewProfile = FormsHelper.Button("Open &profile...", OnNewProfile);
			btLookForIms = FormsHelper.Button("&Look for profiles...", OnLookForIms);
			btSelectAll = FormsHelper.Button("Select &all", delegate { SelectProfilesUI.CheckAll(); });
			btViewHistory = FormsHelper.Button("&View history...", delegate { ShowHistoryWindow(); });
			history_generation_type_combobox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			btOptions = FormsHelper.Button("Export &options...", OnOptions);
			extractHistoryButton = FormsHelper.Button("&Export history", OnExtractHistory);
			bottomPanel = new Label { Dock = DockStyle.Bottom, Height = 22, BorderStyle = BorderStyle.Fixed3D, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
			taskBar = new NotifyIcon { Icon = Properties.Settings.Default.icon };
			waitWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
			waitWorker.DoWork += OnExportHistory;

			TableLayoutPanel pathRow = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 4 };
			pathRow.ColumnStyles.Add(new ColumnStyle());
			pathRow.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			pathRow.Controls.AddRange(new Control[] { new Label { Text = "Profile path:", AutoSize = true, Anchor = AnchorStyles.Left }, ProfilePathTextbox, btBrowseProfile, OpenProfileButton });
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
			buttons.Controls.AddRange(new Control[] { btNewProfile, btLookForIms, btSelectAll, btViewHistory, new Label { Text = "Export as:", AutoSize = true },
				history_generation_type_combobox, btOptions, extractHistoryButton });
			foreach(Control control in buttons.Controls) {
				control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			}
			Controls.AddRange(new Control[] { profilesTreeView, buttons, pathRow, bottomPanel });
			ClientSize = new System.Drawing.Size(640, 420);
			Text = ProductConstants.ProductName;
			SelectProfilesUI.ProfilesTreeView = profilesTreeView;
		}
	}
}
