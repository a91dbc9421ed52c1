/// <summary>
/// Enumerations for error severity, filtering, sorting, export shape and format, time ranges, tree
/// node kinds and profile states. Several are stored or indexed as plain ints, so their numbers
/// matter.
/// </summary>
internal enum ErrorType : int {
	Recoverable = 0,
	Fatal = 1
}

internal enum FilterMode : int {
	None = 0,
	ByFirstLetters = 1,
	ByHistoryAbsense = 2
}

/// <summary>
/// Order must match the four captions bound to the main window's generation-type combo box, whose
/// SelectedIndex is stored as this value.
/// </summary>
public enum HistoryGenerationType : int {
	SingleFile = 0,
	SeparateMailFolders = 1,
	SeparateMails = 2,
	MergedHistory = 3
}

internal enum ImServiceType : int {
	ICQ = 0,
	AIM = 1,
	MSN = 2
}

internal enum ImportanceLevel : int {
	Low = 0,
	Medium = 1,
	High = 2
}

internal enum KeyAbstractionType : int {
	TopLevel = 0,
	MailClient = 1,
	Profile = 2,
	MailFolder = 3,
	Mail = 4,
	Contact = 5
}

/// <summary>
/// Starts at 1, so default(MailClientType), which is 0, is not a named member.
/// </summary>
public enum MailClientType : int {
	Outlook = 1,
	OutlookExpress = 2
}

public enum MailFoldersGenerationType : int {
	All = 0,
	HavingHistory = 1,
	Selected = 2
}

/// <summary>
/// Each sort key takes a pair: the even value sorts ascending and the next odd value descending.
/// </summary>
internal enum MailSortType : int {
	ByImpAsc = 0,
	ByImpDesc = 1,
	ByTimeAsc = 2,
	ByTimeDesc = 3,
	BySenderAsc = 4,
	BySenderDesc = 5,
	ByReceiverAsc = 6,
	ByReceiverDesc = 7,
	BySubjectAsc = 8,
	BySubjectDesc = 9
}

internal enum ProfileHistoryStatus : int {
	NotExtracted = 0,
	Success = 1,
	Errors = 2,
	Failed = 3,
	Extracting = 4
}

internal enum ProfileType : int {
	InstalledProfile = 0,
	FoundProfile = 1,
	OpenedProfile = 2
}

public enum SearchImsOptionsType : int {
	AllLogicalDrives = 0,
	SelectedFolder = 1
}

public enum SearchType : int {
	Word = 0,
	File = 1,
	Regexp = 2
}

internal enum SortMode : int {
	None = 0,
	ByUin = 1,
	ByNick = 2,
	ByLastName = 3
}

public enum TargetFormat : int {
	Text = 0,
	Html = 1,
	Xml = 2,
	Csv = 3
}

public enum TimePeriod : int {
	AllHistory = 0,
	LastYear = 1,
	LastMonth = 2,
	LastWeek = 3,
	LastDay = 4,
	SelectedDates = 5
}

internal enum TopLevelType : int {
	InstalledProfiles = 0,
	FoundProfiles = 1,
	SearchResults = 2,
	InstalledBrowsers = 3
}
