using System;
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

	public SortFilterOptionsForm(SortFilterOptions options)
	{
		this.options = options;
		Func<string, bool, RadioButton> radio = (text, isChecked) => new RadioButton { Text = text, Checked = isChecked, AutoSize = true };
		rbSortNone = radio("&Not sorted", options.SortMode == SortMode.None);
		rbSortByNick = radio("By &name", options.SortMode == SortMode.ByNick);
		rbSortByUin = radio("By number of &mails", options.SortMode == SortMode.ByUin);
		rbSortByLastName = radio("By date of the &newest mail", options.SortMode == SortMode.ByLastName);
		rbFilterNone = radio("&All folders", options.FilterMode == FilterMode.None);
		rbFilterByFirstLetter = radio("Folders whose name starts with one of the &letters:", options.FilterMode == FilterMode.ByFirstLetters);
		tbFirstFilterLetters = new TextBox { Text = options.FirstLetters };
		rbFilterByHistoryAbsense = radio("Only folders &with mails", options.FilterMode == FilterMode.ByHistoryAbsense);
		groupBox1 = FormsHelper.Group("Sort folders", rbSortNone, rbSortByNick, rbSortByUin, rbSortByLastName);
		groupBox2 = FormsHelper.Group("Show", rbFilterNone, rbFilterByFirstLetter, tbFirstFilterLetters, rbFilterByHistoryAbsense);
		btOK = FormsHelper.Button("OK", delegate
		{
			FilterMode filterMode = rbFilterByFirstLetter.Checked ? FilterMode.ByFirstLetters : rbFilterByHistoryAbsense.Checked ? FilterMode.ByHistoryAbsense : FilterMode.None;
			chosenOptions = new SortFilterOptions(rbSortByNick.Checked ? SortMode.ByNick : rbSortByUin.Checked ? SortMode.ByUin : rbSortByLastName.Checked ? SortMode.ByLastName : SortMode.None,
				filterMode, tbFirstFilterLetters.Text.Trim());
			FormsHelper.CloseUnlessRefused(this, filterMode == FilterMode.ByFirstLetters && chosenOptions.FirstLetters.Length == 0 ? "Please enter the letters the folder names start with." : null);
		});
		btCancel = FormsHelper.Button("Cancel", null);
		Controls.AddRange(new Control[] { groupBox2, groupBox1, FormsHelper.ButtonRow(btCancel, btOK) });
		FormsHelper.InitializeDialog(this, "Sort and filter folders", 340, 330, btOK, btCancel);
	}
}
