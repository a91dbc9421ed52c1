/*
 * Opens context help in the program's help file through the Win32 WinHelp call. ShowHelp passes
 * HELP_CONTEXT with a topic number, as MainWindow does with IDH_MAIN_WINDOW for F1. The uint
 * constants are WinHelp command and standard control-help values. The int constants are topic
 * numbers for this program's windows and pages.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal sealed class HelpHelper {
	internal const uint HELP_CONTEXT = 1u;
	internal const uint HELP_QUIT = 2u;
	internal const uint HELP_INDEX = 3u;
	/// <summary>
	/// HELP_INDEX and HELP_CONTENTS share 3, as do HELP_SETINDEX and HELP_SETCONTENTS with 5, so
	/// either name sends the same command.
	/// </summary>
	internal const uint HELP_CONTENTS = 3u;
	internal const uint HELP_HELPONHELP = 4u;
	internal const uint HELP_SETINDEX = 5u;
	internal const uint HELP_SETCONTENTS = 5u;
	internal const uint HELP_CONTEXTPOPUP = 8u;
	internal const uint HELP_FORCEFILE = 9u;
	internal const uint HELP_KEY = 257u;
	internal const uint HELP_COMMAND = 258u;
	internal const uint HELP_PARTIALKEY = 261u;
	internal const uint HELP_MULTIKEY = 513u;
	internal const uint HELP_SETWINPOS = 515u;
	internal const uint HELP_CONTEXTMENU = 10u;
	internal const uint HELP_FINDER = 11u;
	internal const uint HELP_WM_HELP = 12u;
	internal const uint HELP_SETPOPUP_POS = 13u;
	internal const uint HELP_TCARD = 32768u;
	internal const uint HELP_TCARD_DATA = 16u;
	internal const uint HELP_TCARD_OTHER_CALLER = 17u;
	internal const uint IDH_NO_HELP = 28440u;
	internal const uint IDH_MISSING_CONTEXT = 28441u;
	internal const uint IDH_GENERIC_HELP_BUTTON = 28442u;
	internal const uint IDH_OK = 28443u;
	internal const uint IDH_CANCEL = 28444u;
	internal const uint IDH_HELP = 28445u;

	public const int License_Agreement = 100;
	public const int IDH_REGISTERING = 110;
	public const int Legal_Information = 120;
	public const int MailFolder_Information = 130;
	public const int IDH_DEMO_RESTRICTIONS = 10010;
	public const int IDH_OTHER_PRODUCTS = 10090;
	public const int IDH_UNINSTALL = 10100;
	public const int IDH_GETTING_STARTED = 10200;
	public const int IDH_CHOOSE_CONTACTS_FORM = 10210;
	public const int IDH_EXPORT_HISTORY_FORM = 10220;
	public const int IDH_FOUND_IMS_FORM = 10230;
	public const int IDH_OPEN_PROFILE_FORM = 10250;
	public const int IDH_REGISTRATION_FORM = 10260;
	public const int IDH_SEARCH_FORM = 10270;
	public const int IDH_SEARCH_IMS_FORM = 10280;
	public const int IDH_SELECT_TIME_PERIOD_FORM = 10290;
	public const int IDH_SHOW_ERROR_FORM = 10300;
	public const int IDH_SORT_FILTER_OPTIONS_FORM = 10310;
	public const int IDH_HOW_TO_EXTRACT_HISTORY = 10400;
	public const int IDH_EXPORTING_HISTORY = 10410;
	public const int IDH_FILTERING_HISTORY = 10420;
	public const int IDH_HOW_TO_SEARCH_HISTORY = 10430;
	public const int IDH_HOW_TO_SEARCH_PROFILES = 10440;
	public const int IDH_HOW_TO_SELECT_PROFILE_MANUALLY = 10450;
	public const int IDH_MAIN_WINDOW = 10480;
	public const int IDH_MESSENGERS_TREE = 10490;
	public const int IDH_OPEN_PROFILE_FOLDER = 10500;
	public const int IDH_SORTING_CONTACTS = 10510;

	/// <summary>
	/// Declared without CharSet, so the help file name is marshalled as an ANSI string.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "WinHelp")]
	internal static extern bool WinHelp(IntPtr hWndMain, string lpszHelp, uint uCommand, uint dwData);

	/// <summary>
	/// Reading control.Handle creates the window handle if it does not exist yet. The bool that
	/// WinHelp returns is ignored, so a missing help file or topic raises no error here.
	/// </summary>
	internal static void ShowHelp(Control control, int id) {
		WinHelp(control.Handle, Constants.HelpFileName, HELP_CONTEXT, (uint)id);
	}
}
