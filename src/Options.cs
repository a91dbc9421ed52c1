/*
 * Option holders: persisted export and time-period settings, profile-search and text-search
 * settings, and the main window's two UI states.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public sealed class ExportHistoryPersistentOptions {
	/// <summary>
	/// XmlIgnore keeps the chosen folders out of the XML that XmlSerializer writes.
	/// </summary>
	[XmlIgnore]
	public ChosenMailFoldersOptions ChosenMailFoldersOptions;
	public TimePeriodPersistentOptions TimePeriodOptions;
	public int TargetEncoding;
	/// <summary>
	/// Enum-valued settings are stored as int; HistoryGenerationType holds the main window's combo
	/// box index.
	/// </summary>
	public int TargetFormat;
	public int HistoryGenerationType;
	public string TargetFolder;
	public bool OpenFileAfterGeneration;
}

public sealed class TimePeriodPersistentOptions {
	public int TimePeriod;
	public DateTime From;
	public DateTime To;
}

public sealed class SearchImsOptions {
	public SearchImsOptionsType SearchImsOptionsType;
	public string SelectedFolder;
	public List<MailClientType> ImTypesToSearch;
	public bool SearchHardDrives;
	public bool SearchRemovableDrives;
	public bool SearchNetworkDrives;
	public bool SearchCdRomDrives;
}

internal sealed class SearchOptions {
	public SearchType SearchType;
	public string TextToSearch;
	public string SearchWordsFile;
	public KeyAbstraction SearchIn;
}

internal enum UIState {
	ReadyForOperation,
	BusyEndless
}
