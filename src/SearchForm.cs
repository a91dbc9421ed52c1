using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed class SearchForm : Form
{
	private const string installedIms = "nodeInstalledProfiles";
	private const int searchFileSizeMax = 10000;
	private IContainer components;
	private GroupBox groupBox1;
	private Button btSelectSearchWordsFile;
	private TextBox tbSearchFile;
	private RadioButton rbSearchFile;
	private TextBox tbTextToSearch;
	private RadioButton rbSearchWord;
	private TextBox tbSearchRegexp;
	private RadioButton rbSearchRegexp;
	private Label label1;
	private Button btOK;
	private Button btCancel;
	private TreeView treeSearch;
	private KeyAbstraction keyAbstractionToSearchAgainst;
	private KeyAbstraction topLevel;
	private SearchOptions searchOptions;

	public SearchForm(TreeNode topLevel, object selected)
	{
		TreeNode top = (TreeNode)topLevel.Clone();
		top.Name = installedIms;
		treeSearch = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ImageList = FormsHelper.NodeIcons(), Nodes = { top } };
		treeSearch.SelectedNode = top.Nodes.Cast<TreeNode>().FirstOrDefault(node => node.Tag == selected) ?? top;
		treeSearch.ExpandAll();
		groupBox1 = new GroupBox { Text = "Search for", Dock = DockStyle.Top, Height = 120, Controls = { new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Controls = {
			(rbSearchWord = new RadioButton { Text = "&Words:", Checked = true }), (tbTextToSearch = new TextBox { Width = 300 }), new Label(),
			(rbSearchFile = new RadioButton { Text = "Words &file:" }), (tbSearchFile = new TextBox { Width = 300 }), (btSelectSearchWordsFile = FormsHelper.Button("...", delegate
			{
				OpenFileDialog dialog = new OpenFileDialog();
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					tbSearchFile.Text = dialog.FileName;
					rbSearchFile.Checked = true;
				}
			})),
			(rbSearchRegexp = new RadioButton { Text = "&Expression:" }), (tbSearchRegexp = new TextBox { Width = 300 }) } } } };
		label1 = new Label { Text = "Search in:", Dock = DockStyle.Top };
		btOK = FormsHelper.Button("OK", delegate
		{
			FormsHelper.CloseUnlessRefused(this, rbSearchWord.Checked ? Accept(SearchType.Word, tbTextToSearch.Text, null)
				: rbSearchFile.Checked ? Accept(SearchType.File, null, tbSearchFile.Text) : Accept(SearchType.Regexp, tbSearchRegexp.Text, null));
		});
		btCancel = FormsHelper.Button("Cancel", null);
		Controls.AddRange(new Control[] { treeSearch, label1, groupBox1, FormsHelper.ButtonRow(btCancel, btOK) });
		FormsHelper.InitializeDialog(this, "Search mails", 480, 420, btOK, btCancel);
	}

	internal string Accept(SearchType type, string text, string file)
	{
		try
		{
			if (type == SearchType.File && (text = File.ReadAllText(file)).Length > searchFileSizeMax)
				return "The file has more than " + searchFileSizeMax + " characters.";
			if (type == SearchType.Regexp)
				new Regex(text);
		}
		catch (Exception e)
		{
			return e.Message;
		}
		if (text.Trim().Length == 0)
			return "Nothing to search for.";
		SearchOptions = new SearchOptions { SearchType = type, TextToSearch = text, SearchWordsFile = file, SearchIn = keyAbstractionToSearchAgainst = (KeyAbstraction)treeSearch.SelectedNode.Tag };
		return null;
	}

	public KeyAbstraction KeyAbstractionToSearchAgainst
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return keyAbstractionToSearchAgainst; }
	}

	public SearchOptions SearchOptions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return searchOptions; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		set { searchOptions = value; }
	}
}
