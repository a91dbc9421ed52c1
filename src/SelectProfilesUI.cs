using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

internal static class SelectProfilesUI {
	private static TreeView profilesTreeView;
	private static OneParameterDelegate oneMailClientGenerated;
	private static TwoParameterDelegate allSelectedMailClientsGenerated;

	public static event EventHandler LookForIms;
	public static event EventHandler SearchIms;

	public static int InstalledProfilesTotal { get; private set; }

	public static TreeView ProfilesTreeView {
		get { return profilesTreeView; }
		set {
			profilesTreeView = value;
			profilesTreeView.ImageList = FormsHelper.NodeIcons();
			profilesTreeView.ContextMenuStrip = new ContextMenuStrip();
			profilesTreeView.ContextMenuStrip.Items.Add("&Look for profiles...", null, (sender, e) => LookForIms?.Invoke(sender, e));
			profilesTreeView.ContextMenuStrip.Items.Add("&Search...", null, (sender, e) => SearchIms?.Invoke(sender, e));
			profilesTreeView.BeforeExpand += (sender, e) => {
				if(e.Node.Tag is Profile && e.Node.FirstNode.Tag == null) {
					e.Node.Nodes.Clear();
					foreach(KeyValuePair<string, MailFolder> folder in InstalledProfilesImplementation.ReadHistory((Profile)e.Node.Tag).MailFolders) {
						e.Node.Nodes.Add(FormsHelper.NewNode(folder.Key, folder.Value));
					}
				}
			};
			foreach(MailClient client in SupportedIms.SupportedMessengers) {
				profilesTreeView.Nodes.Add(FormsHelper.NewNode(client.Name, client));
			}
		}
	}

	public static IEnumerable<TreeNode> ProfileNodes => profilesTreeView.Nodes.Cast<TreeNode>().SelectMany(clientNode => clientNode.Nodes.Cast<TreeNode>());

	public static List<Profile> CheckedProfiles => ProfileNodes.Where(node => node.Checked).Select(node => (Profile)node.Tag).ToList();

	public static Profile SelectedProfile {
		get { return (Profile)FormsHelper.ProfileNode(profilesTreeView.SelectedNode)?.Tag ?? CheckedProfiles.FirstOrDefault(); }
	}

	public static void InitializeDelegates(OneParameterDelegate oneMailClientGenerated, TwoParameterDelegate allSelectedMailClientsGenerated) {
		SelectProfilesUI.oneMailClientGenerated = oneMailClientGenerated;
		SelectProfilesUI.allSelectedMailClientsGenerated = allSelectedMailClientsGenerated;
	}

	public static void ExportHistory(ExportHistoryOptions options, Func<bool> cancelled, OnProgress progress) {
		BaseHistoryExporter exporter = options.TargetFormat == TargetFormat.Xml ? new XmlExporter() : new TextExporter();
		exporter.Cancelled = cancelled;
		exporter.Progress += progress;
		exporter.TaskCompleted += () => oneMailClientGenerated(exporter.MainGeneratedFile);
		Exception failure = null;
		try {
			exporter.GenerateHistory(options);
		}
		catch(Exception e) {
			failure = e;
		}
		allSelectedMailClientsGenerated(exporter.MainGeneratedFile, failure);
	}

	public static void InitializeObservableProgress(OnProgress progress, OnTaskCompleted completed) {
		TaskManager.Instance.Progress += progress;
		TaskManager.Instance.TaskCompleted += completed;
	}

	public static void GetInstalledProfiles() {
		foreach(MailClient client in SupportedIms.SupportedMessengers) {
			foreach(Profile profile in SupportedIms.GetAnalyzer(client.MailClientType).GetInstalledProfiles()) {
				AddProfile(profile);
				InstalledProfilesTotal++;
			}
		}
	}

	public static TreeNode AddProfile(Profile profile) {
		TreeNode clientNode = profilesTreeView.Nodes.Cast<TreeNode>().First(node => ((MailClient)node.Tag).MailClientType == profile.MailClientType);
		TreeNode profileNode = clientNode.Nodes.Cast<TreeNode>().FirstOrDefault(node => ((Profile)node.Tag).Path == profile.Path);
		if(profileNode == null) {
			profileNode = FormsHelper.NewNode(profile.Name, profile);
			profileNode.ToolTipText = profile.Path;
			profileNode.Nodes.Add("");
			clientNode.Nodes.Add(profileNode);
			clientNode.Expand();
		}
		return profileNode;
	}

	// Asks where to look, looks there on the task manager's thread, and adds the profiles chosen among those found.
	public static void LookForProfiles(Form owner, Action<Profile> profileAdded) {
		SearchImsTask task;
		using(SearchImsForm form = new SearchImsForm(profilesTreeView.SelectedNode?.Tag as MailClient)) {
			if(form.ShowDialog(owner) != DialogResult.OK) {
				return;
			}
			task = new SearchImsTask(form.SearchImsOptions);
		}
		task.TaskCompleted += delegate {
			owner.BeginInvoke(new MethodInvoker(delegate {
				List<ImsSearchResult> found;
				if(!SearchManager.Instance.FoundIms.TryGetValue(task.Guid, out found) || found.Count == 0) {
					FormsHelper.Tell(owner, "No profiles were found there.");
					return;
				}
				using(FoundImsForm foundForm = new FoundImsForm(found)) {
					if(foundForm.ShowDialog(owner) == DialogResult.OK) {
						foreach(Profile profile in foundForm.ProfilesToAdd) {
							AddProfile(profile);
							profileAdded?.Invoke(profile);
						}
					}
				}
			}));
		};
		TaskManager.Instance.RegisterTask(task);
	}

	public static void CheckAll() {
		foreach(TreeNode node in ProfileNodes) {
			node.Checked = true;
		}
	}
}
