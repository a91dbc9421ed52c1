using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal class SortFilterOptions
{
	public readonly SortMode SortMode;
	public readonly FilterMode FilterMode;
	public readonly string FirstLetters;
	private static SortFilterOptions defaultValue;

	public SortFilterOptions(SortMode sortMode, FilterMode filterMode, string firstLetters)
	{
		SortMode = sortMode;
		FilterMode = filterMode;
		FirstLetters = firstLetters;
	}

	public static SortFilterOptions Default
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return defaultValue ?? (defaultValue = new SortFilterOptions(SortMode.None, FilterMode.None, "")); }
	}
}

internal sealed class SortFilterOptionsForm : Form
{
	private IContainer components;
	private Button btOK;
	private Button btCancel;
	private GroupBox groupBox1;
	private RadioButton rbSortByLastName;
	private RadioButton rbSortByNick;
	private RadioButton rbSortByUin;
	private RadioButton rbSortNone;
	private GroupBox groupBox2;
	private RadioButton rbFilterByFirstLetter;
	private RadioButton rbFilterNone;
	private RadioButton rbFilterByHistoryAbsense;
	private TextBox tbFirstFilterLetters;
	private SortFilterOptions options;
	private SortFilterOptions chosenOptions;

	public SortFilterOptions ChosenOptions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return chosenOptions; }
	}
}
