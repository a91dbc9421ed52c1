/*
 * Modal dialog that lists profiles found by a search, all checked at first, and lets the user pick
 * which to add. Each list item carries its ImsSearchResult in Tag. Selecting an item shows that
 * result's reasons and warnings below the list. OK copies the profiles of all checked items into
 * ProfilesToAdd and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

internal class FoundImsForm : Form {
	private IContainer components;
	private Button btCancel;
	private Button btOK;
	private Label label1;
	private ListView listProfiles;
	private Label label2;
	private TextBox tbEmpirics;
	private Button btSelectNone;
	private Button btSelectAll;
	private ImageList imageMessengers;
	private IList<ImsSearchResult> imsSearchResultList;
	/// <summary>
	/// Stays empty unless OK is pressed.
	/// </summary>
	public readonly IList<Profile> ProfilesToAdd = new List<Profile>();

	public FoundImsForm(IList<ImsSearchResult> imsSearchResultList) {
		this.imsSearchResultList = imsSearchResultList;
		label1 = new Label { Dock = DockStyle.Top, Text = "Profiles found (check the ones to add):" };
		// The assignment inside the initializer also stores the icon list in imageMessengers; item
		// image keys come from MailClient.IconName.
		listProfiles = new ListView { Dock = DockStyle.Fill, View = View.List, CheckBoxes = true, MultiSelect = false, HideSelection = false, SmallImageList = imageMessengers = FormsHelper.NodeIcons() };
		foreach(ImsSearchResult result in imsSearchResultList) {
			listProfiles.Items.Add(new ListViewItem(result.Profile.Path, new MailClient(result.Profile.MailClientType).IconName) { Tag = result, Checked = true });
		}
		// The handler reads tbEmpirics only when the event fires, and that box is created further
		// down in this constructor, before any selection can happen.
		listProfiles.ItemSelectionChanged += (sender, e) => {
			ImsSearchResult result = (ImsSearchResult)e.Item.Tag;
			// Reasons come first, then warnings, one per line.
			tbEmpirics.Text = string.Join(Environment.NewLine, result.EmpiricsUsed.Concat(result.Warnings));
		};
		label2 = new Label { Dock = DockStyle.Bottom, Text = "Why it was taken, and warnings:" };
		tbEmpirics = new TextBox { Dock = DockStyle.Bottom, Height = 80, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both };
		btSelectAll = FormsHelper.Button("Select &all", delegate { FormsHelper.CheckAll(listProfiles, true); });
		btSelectNone = FormsHelper.Button("Select &none", delegate { FormsHelper.CheckAll(listProfiles, false); });
		btOK = FormsHelper.Button("OK", delegate {
			foreach(ListViewItem item in listProfiles.CheckedItems) {
				ProfilesToAdd.Add(((ImsSearchResult)item.Tag).Profile);
			}
			DialogResult = DialogResult.OK;
		});
		btCancel = FormsHelper.Button("Cancel", null);
		// The Fill list is added first so it docks last and takes the space left after the labels,
		// text box and button row claim theirs.
		Controls.AddRange(new Control[] { listProfiles, label1, label2, tbEmpirics, FormsHelper.ButtonRow(btCancel, btOK, btSelectNone, btSelectAll) });
		FormsHelper.InitializeDialog(this, "Found profiles", 480, 360, btOK, btCancel);
	}

}
