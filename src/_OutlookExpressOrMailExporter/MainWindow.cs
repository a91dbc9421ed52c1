/*
 * Main window for choosing mail profiles and exporting their history. The constructor wires the
 * profile tree's callbacks. OnShown loads installed profiles, applies the license state and
 * reopens the last path. Export runs on waitWorker's background thread. OnExtractHistory gathers
 * checked profiles and folders into exportOptions, switches to BusyEndless and starts the worker.
 * Progress returns through UpdateBottomPanel, and OnAllSelectedMailClientsGenerated restores
 * ReadyForOperation. While busy, the Options button acts as Stop.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using _OutlookExpressOrMailExporter.Properties;


namespace _OutlookExpressOrMailExporter {
	internal sealed partial class MainWindow : Form {
		public MainWindow() {
			InitializeComponent();

            this.Icon = Settings.Default.icon;

			SelectProfilesUI.InitializeDelegates(this.OnOneMailClientGenerated, this.OnAllSelectedMailClientsGenerated);
            SelectProfilesUI.InitializeObservableProgress(this.UpdateBottomPanel, this.OnManualProgressCompleted);
            InstalledProfilesImplementation.InitializeObservableProgress(this.UpdateBottomPanel, this.OnManualProgressCompleted);

            // The four captions must stay in HistoryGenerationType order, since the selected index
            // is stored as that enum's int. exportOptions is already set here because field
            // initializers run before the constructor body.
            history_generation_type_combobox.DataSource = new string[] { "Single file", "Separate mail folders", "Separate mails", "Merge into single file" };
			history_generation_type_combobox.SelectedIndex = exportOptions.Persistent.HistoryGenerationType;
        }

		protected override void OnShown(EventArgs e) {
			base.OnShown(e);

            SelectProfilesUI.GetInstalledProfiles();

			SelectProfilesUI.LookForIms += OnLookForIms;
			SelectProfilesUI.SearchIms += OnSearchIms;

			this.UIStateTransition(UIState.ReadyForOperation);

			profilesTreeView.Select();

			// A true result marks the title as an unregistered demo. Otherwise the registration
			// prompt appears once, and the saved shown_registration_form setting keeps it from
			// repeating.
			if(EncryptedLicense.GetLicDataAndCompareTypes()) {
				this.Text = ProductConstants.CompanyName + ' ' + ProductConstants.ProductName + ' ' + ProductConstants.VersionNumber + " (unregistered, demo version)";
			}
			else {
				this.Text = ProductConstants.CompanyName + ' ' + ProductConstants.ProductName + ' ' + ProductConstants.VersionNumber;
				if(!Settings.Default.shown_registration_form) {
					RegisterForm.ShowAskForRegister(false);
					Settings.Default.shown_registration_form = true;
					Settings.Default.Save();
				}
            }

            string profileToLoad = Settings.Default.LastLoadedProfilePath;
            // Directory.Exists is false for a file path, so only a saved folder path is reopened
            // at startup.
            if (profileToLoad != string.Empty && Directory.Exists(profileToLoad)) {
                this.ProfilePathTextbox.Text = profileToLoad;
                this.OnProfileSelectForMail();
            }

            if(SelectProfilesUI.InstalledProfilesTotal == 0) {
				MessageBox.Show("Sorry, there are no Outlook Express profiles found on this computer.\nPlease use \"More\" button, \"Look for profiles\",\nor \"Open an experience\" to open an Outlook Express experience.", ProductConstants.ProductName + " can't find profiles", MessageBoxButtons.OK, MessageBoxIcon.Information);
				btLookForIms.Select();
			}
			else if(SelectProfilesUI.InstalledProfilesTotal == 1) {
				profilesTreeView.Select();
            }
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			switch(keyData) {
				case Keys.F1 :
					HelpHelper.ShowHelp(this, HelpHelper.IDH_MAIN_WINDOW);
					return true;

				case Keys.F2 :
					// Ignored while an export runs; the key is still consumed because true is
					// returned either way.
					if(!this.ApplicationBusy) {
						if(MessageBox.Show(this, "Do you really want to exit " + ProductConstants.ProductName + '?', "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
							waitWorker.CancelAsync();
							Application.Exit();
						}
					}
					return true;

				case Keys.F5 :
					// The default ErrorType is Recoverable, so this dialog does not exit the
					// application.
					ShowErrorForm.InvokeShowErrorFormViaException(new NotImplementedException("Getting started/tutorial"));
					return true;
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Starts as ReadyForOperation, the enum's zero value. The first transition to that state
		/// therefore skips the enable block and only sets the status text.
		/// </summary>
		private UIState currentUIState;
		private void UIStateTransition(UIState nextState) {
			switch(nextState) {
				case UIState.ReadyForOperation:
					if(this.currentUIState != nextState) {
						btViewHistory.Enabled
							= btBrowseProfile.Enabled
							= OpenProfileButton.Enabled
							= btSelectAll.Enabled
							= btLookForIms.Enabled
							= btNewProfile.Enabled
							= extractHistoryButton.Enabled
							= true;

						btOptions.Text = "Export &options...";
						this.ApplicationBusy = false;
					}

					// Runs even when already ready, so each call resets both status texts to
					// Ready, replacing any progress message.
					taskBar.Text
						= bottomPanel.Text = "Ready";
					break;

				case UIState.BusyEndless:
					if( this.currentUIState != nextState ) {
						btViewHistory.Enabled
							= btBrowseProfile.Enabled
							= OpenProfileButton.Enabled
							= btSelectAll.Enabled
							= btLookForIms.Enabled
							= btNewProfile.Enabled
							= extractHistoryButton.Enabled
							= false;

						// The Options button doubles as Stop while busy; OnOptions checks
						// ApplicationBusy to decide which it does.
						btOptions.Text = "&Stop...";
						this.ApplicationBusy = true;
					}
					break;
			}
			this.currentUIState = nextState;
		}

		private delegate void OnManualProgressCompletedInvoker();
		private void UpdateBottomPanel(string operationName, int percents) {
			// Invoke blocks the worker until the UI thread has applied the update, so one worker's
			// reports show in order.
			if( bottomPanel.InvokeRequired ) {
				bottomPanel.Invoke(
					new OnProgress(UpdateBottomPanel),
					new object[] { operationName, percents }
				);
				return;
			}

            // A null name is the end-of-work signal and returns the window to ready instead of
            // printing progress.
            if(operationName == null) {
                // Don't show anything
                this.UIStateTransition(UIState.ReadyForOperation);
                return;
            }

			// Percentages are clamped to 0..100: 130 shows as 100 and -5 as 0.
			bottomPanel.Text = string.Format(
                Thread.CurrentThread.CurrentCulture,
				operationName + " ({0}% completed)",
                percents > 100 ? 100 : (percents < 0 ? 0 : percents)
			);
			taskBar.Text = bottomPanel.Text;
		}

		private void OnManualProgressCompleted() {
			// Completion may be signalled from another thread, so the call is re-run on the UI
			// thread first.
			if(this.InvokeRequired) {
				this.Invoke(
					new OnManualProgressCompletedInvoker(this.OnManualProgressCompleted)
				);
				return;
			}

			this.UIStateTransition(UIState.ReadyForOperation);
		}

		private bool ApplicationBusy { get; set; }

		private void OnBrowseProfile(object sender, EventArgs e) {
			using(OpenFileDialog dialog = new OpenFileDialog { Filter = "Outlook Express message files (*.dbx)|*.dbx|Outlook data files (*.pst, *.ost)|*.pst;*.ost" }) {
				if(dialog.ShowDialog(this) == DialogResult.OK) {
					// A .dbx file stands for the folder that holds it.
					ProfilePathTextbox.Text = dialog.FilterIndex == 1 ? Path.GetDirectoryName(dialog.FileName) : dialog.FileName;
				}
			}
		}

		private void OnProfileSelectForMail() {
			string path = ProfilePathTextbox.Text.Trim();
			// A null allowed client lets any supported client claim the path; an empty path opens
			// nothing and leads to the message below.
			Profile profile = SupportedIms.OpenProfile(path, null);
			if(profile == null) {
				FormsHelper.Tell(this, "\"" + path + "\" is neither an Outlook Express profile folder nor an Outlook data file.");
				return;
			}
			profilesTreeView.SelectedNode = SelectProfilesUI.AddProfile(profile);
			Settings.Default.LastLoadedProfilePath = path;
			Settings.Default.Save();
		}

		private void OnNewProfile(object sender, EventArgs e) {
			Profile profile = OpenProfileForm.Ask(this);
			if(profile != null) {
				profilesTreeView.SelectedNode = SelectProfilesUI.AddProfile(profile);
			}
		}

		private void OnLookForIms(object sender, EventArgs e) {
			SelectProfilesUI.LookForProfiles(this, null);
		}

		private void OnSearchIms(object sender, EventArgs e) {
			// Does nothing further when no profile is selected, since ShowHistoryWindow returns
			// null then.
			ShowHistoryWindow()?.Search();
		}

		private global::MainWindow ShowHistoryWindow() {
			Profile profile = SelectProfilesUI.SelectedProfile;
			if(profile == null) {
				FormsHelper.Tell(this, "Please select or check a profile first.");
				return null;
			}
			// global::MainWindow is the history window class outside this namespace, not this
			// form. It receives every profile in the tree plus the selected one and is shown
			// modeless with this form as owner.
			global::MainWindow historyWindow = new global::MainWindow(SelectProfilesUI.ProfileNodes.Select(node => (Profile)node.Tag), profile);
			historyWindow.Show(this);
			return historyWindow;
		}

		private ExportHistoryOptions exportOptions = new ExportHistoryOptions();

		private void OnOptions(object sender, EventArgs e) {
			// While busy this button reads Stop, so a click requests cancellation and returns.
			if(this.ApplicationBusy) {
				waitWorker.CancelAsync();
				return;
			}
			using(Form dialog = new Form()) {
				// Edits go to a fresh copy holding only the current MailFoldersGenerationType.
				// Cancel discards it; OK replaces exportOptions and saves.
				ExportHistoryOptions options = new ExportHistoryOptions { MailFoldersGenerationType = exportOptions.MailFoldersGenerationType };
				Button ok = FormsHelper.Button("OK", null), cancel = FormsHelper.Button("Cancel", null);
				ok.DialogResult = DialogResult.OK;
				FormsHelper.InitializeDialog(dialog, "Export options", 420, 380, ok, cancel);
				dialog.Controls.AddRange(new Control[] { new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = options }, FormsHelper.ButtonRow(cancel, ok) });
				if(dialog.ShowDialog(this) == DialogResult.OK) {
					(exportOptions = options).Save();
				}
			}
		}

		private void OnExtractHistory(object sender, EventArgs e) {
			exportOptions.Profiles = SelectProfilesUI.CheckedProfiles;
			if(exportOptions.Profiles.Count == 0) {
				FormsHelper.Tell(this, "Check the profiles to export first.");
				return;
			}
			exportOptions.Persistent.HistoryGenerationType = history_generation_type_combobox.SelectedIndex;
			// Only direct children of each profile node are read, and each checked one adds its
			// MailFolder Guid.
			exportOptions.ChosenMailFoldersOptions.ChosenMailFolders = SelectProfilesUI.ProfileNodes.SelectMany(node => node.Nodes.Cast<TreeNode>())
				.Where(node => node.Checked).Select(node => ((MailFolder)node.Tag).Guid).ToList();
			exportOptions.Save();
			// Disabling the buttons first keeps a second click from calling RunWorkerAsync while
			// the worker is busy, which would throw.
			this.UIStateTransition(UIState.BusyEndless);
			waitWorker.RunWorkerAsync();
		}

		private void OnExportHistory(object sender, DoWorkEventArgs e) {
			// Runs on the worker thread. The lambda polls CancellationPending, and
			// UpdateBottomPanel marshals itself to the UI thread.
			SelectProfilesUI.ExportHistory(exportOptions, () => waitWorker.CancellationPending, this.UpdateBottomPanel);
		}

		private void OnOneMailClientGenerated(object mainGeneratedFile) {
			this.UpdateBottomPanel("Generated " + mainGeneratedFile, 100);
		}

		private void OnAllSelectedMailClientsGenerated(object generatedFile, object failure) {
			// Switching to ready first sets the status to Ready, so a failure text written after
			// it stays visible. OperationCanceledException reads as a stop; any other failure
			// shows its message.
			this.Invoke((MethodInvoker)delegate {
				this.UIStateTransition(UIState.ReadyForOperation);
				if(failure != null) {
					bottomPanel.Text = failure is OperationCanceledException ? "Export stopped" : "Export failed: " + ((Exception)failure).Message;
				}
				else if(generatedFile != null && exportOptions.OpenFileAfterGeneration) {
					FormsHelper.Open((string)generatedFile);
				}
			});
		}
	}
}
