using System.ComponentModel;
using System.Runtime.CompilerServices;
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

	public KeyAbstraction KeyAbstractionToSearchAgainst
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public SearchOptions SearchOptions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set;
	}
}
