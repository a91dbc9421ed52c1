using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

internal sealed class SearchImsTask : BaseTask
{
	private SearchImsOptions searchImsOptions;
	private Guid searchGuid;
	private int totalFolders;
	private List<MailAnalyzer> analyzerList;
	private int currentFolder;

	public override string TaskName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return "Looking for profiles"; }
	}

	public SearchImsTask(SearchImsOptions searchImsOptions)
	{
		this.searchImsOptions = searchImsOptions;
		searchGuid = Guid;
		analyzerList = searchImsOptions.ImTypesToSearch.Select(type => (MailAnalyzer)SupportedIms.GetAnalyzer(type)).ToList();
	}

	protected override void Execute()
	{
		List<string> folders = searchImsOptions.SearchImsOptionsType == SearchImsOptionsType.SelectedFolder ? new List<string> { searchImsOptions.SelectedFolder }
			: DriveInfo.GetDrives().Where(drive => drive.IsReady && (drive.DriveType == DriveType.Fixed && searchImsOptions.SearchHardDrives
				|| drive.DriveType == DriveType.Removable && searchImsOptions.SearchRemovableDrives || drive.DriveType == DriveType.Network && searchImsOptions.SearchNetworkDrives
				|| drive.DriveType == DriveType.CDRom && searchImsOptions.SearchCdRomDrives)).Select(drive => drive.RootDirectory.FullName).ToList();
		totalFolders = folders.Count * analyzerList.Count;
		List<ImsSearchResult> found = new List<ImsSearchResult>();
		foreach (string folder in folders)
		{
			foreach (MailAnalyzer analyzer in analyzerList)
			{
				OnProgress(currentFolder++, totalFolders);
				found.AddRange(analyzer.SearchProfiles(folder));
			}
		}
		foreach (string warning in found.SelectMany(result => result.Warnings).Distinct())
			Logger.Log(warning);
		SearchManager.Instance.FoundIms[searchGuid] = found;
	}
}
