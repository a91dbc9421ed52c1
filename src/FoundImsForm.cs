using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

internal class FoundImsForm : Form {
	private IContainer components;
	private Button brCancel;
	private Button btOK;
	private Label label1;
	private ListView listProfiles;
	private Label label2;
	private TextBox tbEmpirics;
	private Button btSelectNone;
	private Button btSelectAll;
	private ImageList imageMessengers;
	private IList<ImsSearchResult> imsSearchResultList;
	public readonly IList<Profile> ProfilesToAdd;
}
