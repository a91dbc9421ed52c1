using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class SearchImsForm : Form
{
	private IContainer components;
	private GroupBox groupBox1;
	private TextBox tbFolderPath;
	private RadioButton rbSelectedFolder;
	private RadioButton rbAllDrives;
	private Button btSelectFolder;
	private ListView listMessengers;
	private Label label1;
	private Button btCancel;
	private Button btOK;
	private ImageList imageMessengers;
	private Button btSelectNone;
	private Button btSelectAll;
	private CheckBox cbNetworkDrives;
	private CheckBox cbRemovableDrives;
	private CheckBox cbHardDrives;
	private CheckBox cbCdRomDrives;
	private MailClient searchFor;
	private SearchImsOptions searchImsOptions;

	public SearchImsOptions SearchImsOptions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return searchImsOptions; }
	}

	public SearchImsForm(MailClient searchFor)
	{
		this.searchFor = searchFor;
		SearchImsOptions last = LastOptionsStorage<SearchImsOptions>.Load() ?? new SearchImsOptions { ImTypesToSearch = new List<MailClientType> { MailClientType.OutlookExpress, MailClientType.Outlook }, SearchHardDrives = true };
		label1 = new Label { Dock = DockStyle.Top, Text = "Look for the profiles of:" };
		listMessengers = new ListView { Dock = DockStyle.Top, Height = 50, View = View.List, CheckBoxes = true, SmallImageList = imageMessengers = FormsHelper.NodeIcons() };
		foreach (MailClient client in SupportedIms.SupportedMessengers)
			listMessengers.Items.Add(new ListViewItem(client.Name, client.IconName) { Tag = client, Checked = searchFor != null ? searchFor.MailClientType == client.MailClientType : last.ImTypesToSearch.Contains(client.MailClientType) });
		btSelectAll = FormsHelper.Button("Select &all", delegate { FormsHelper.CheckAll(listMessengers, true); });
		btSelectNone = FormsHelper.Button("Select &none", delegate { FormsHelper.CheckAll(listMessengers, false); });
		rbAllDrives = new RadioButton { Text = "On all &drives:", AutoSize = true, Checked = last.SearchImsOptionsType == SearchImsOptionsType.AllLogicalDrives };
		cbHardDrives = new CheckBox { Text = "&Hard drives", AutoSize = true, Checked = last.SearchHardDrives };
		cbRemovableDrives = new CheckBox { Text = "&Removable drives", AutoSize = true, Checked = last.SearchRemovableDrives };
		cbNetworkDrives = new CheckBox { Text = "N&etwork drives", AutoSize = true, Checked = last.SearchNetworkDrives };
		cbCdRomDrives = new CheckBox { Text = "&CD-ROM drives", AutoSize = true, Checked = last.SearchCdRomDrives };
		rbSelectedFolder = new RadioButton { Text = "In the &folder:", AutoSize = true, Checked = last.SearchImsOptionsType == SearchImsOptionsType.SelectedFolder };
		tbFolderPath = new TextBox { Width = 300, Text = last.SelectedFolder };
		btSelectFolder = FormsHelper.Button("&Browse...", OnSelectFolder);
		groupBox1 = FormsHelper.Group("Where to look", rbAllDrives, cbHardDrives, cbRemovableDrives, cbNetworkDrives, cbCdRomDrives, rbSelectedFolder, tbFolderPath, btSelectFolder);
		btOK = FormsHelper.Button("OK", delegate { FormsHelper.CloseUnlessRefused(this, Check()); });
		btCancel = FormsHelper.Button("Cancel", null);
		Controls.AddRange(new Control[] { groupBox1, FormsHelper.ButtonRow(btSelectNone, btSelectAll), listMessengers, label1, FormsHelper.ButtonRow(btCancel, btOK) });
		FormsHelper.InitializeDialog(this, "Look for profiles", 380, 420, btOK, btCancel);
	}


	private void OnSelectFolder(object sender, EventArgs e)
	{
		using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = tbFolderPath.Text })
		{
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				tbFolderPath.Text = dialog.SelectedPath;
				rbSelectedFolder.Checked = true;
			}
		}
	}

	internal string Check()
	{
		searchImsOptions = new SearchImsOptions
		{
			SearchImsOptionsType = rbSelectedFolder.Checked ? SearchImsOptionsType.SelectedFolder : SearchImsOptionsType.AllLogicalDrives,
			SelectedFolder = tbFolderPath.Text.Trim(),
			ImTypesToSearch = listMessengers.CheckedItems.Cast<ListViewItem>().Select(item => ((MailClient)item.Tag).MailClientType).ToList(),
			SearchHardDrives = cbHardDrives.Checked,
			SearchRemovableDrives = cbRemovableDrives.Checked,
			SearchNetworkDrives = cbNetworkDrives.Checked,
			SearchCdRomDrives = cbCdRomDrives.Checked
		};
		if (searchImsOptions.ImTypesToSearch.Count == 0)
			return "Please check at least one mail client.";
		if (rbSelectedFolder.Checked && !Directory.Exists(searchImsOptions.SelectedFolder))
			return "The folder \"" + searchImsOptions.SelectedFolder + "\" does not exist.";
		LastOptionsStorage<SearchImsOptions>.Save(searchImsOptions);
		return null;
	}
}
