using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using static HistoryGenerationType;
using static TimePeriod;

public class ExportTests {
	private readonly ExportHistoryOptions options = new ExportHistoryOptions { TargetEncoding = 65001,
		Profiles = new List<Profile> { new OutlookExpressAnalyzer().CreateProfile(Path.GetFullPath("../../../../data"), ProfileType.OpenedProfile) } };

	private string[] Export(BaseHistoryExporter exporter, HistoryGenerationType type, TimePeriod period) {
		options.TargetFolder = Directory.CreateDirectory(Path.GetTempPath() + Guid.NewGuid()).FullName;
		options.Persistent.HistoryGenerationType = (int)type;
		options.TimePeriod = period;
		exporter.GenerateHistory(options);
		return Directory.GetFiles(options.TargetFolder).Select(Path.GetFileName).ToArray();
	}

	[Fact]
	public void SingleFileHoldsEachMail() {
		Assert.Equal(new[] { "data.xml" }, Export(new XmlExporter(), SingleFile, AllHistory));
		XmlDocument document = new XmlDocument();
		document.Load(options.TargetFolder + "/data.xml");
		XmlNode mail = document.SelectSingleNode("//Mail[Subject='Meeting']");
		Assert.Equal("2006-01-02T10:00:00 Jane Roe <jane@example.com> See you at ten.", DateTime.Parse(mail["Date"].InnerText).ToUniversalTime().ToString("s") + " " + mail["Sender"].InnerText + " " + mail["Text"].InnerText.Trim());
	}

	[Fact]
	public void PeriodFoldersAndTypesChooseTheFiles() {
		options.From = options.To = new DateTime(2006, 1, 3);
		Assert.Equal(new[] { "1 Report.txt" }, Export(new TextExporter(), SeparateMails, SelectedDates));
		options.MailFoldersGenerationType = MailFoldersGenerationType.HavingHistory;
		Assert.Empty(Export(new TextExporter(), SeparateMailFolders, LastYear));
		Assert.Equal(new[] { "data - Inbox.txt" }, Export(new TextExporter(), SeparateMailFolders, AllHistory));
		options.MailFoldersGenerationType = MailFoldersGenerationType.Selected;
		options.ChosenMailFoldersOptions.ChosenMailFolders = new List<Guid> { options.Profiles[0].History.MailFolders["Inbox"].Guid };
		options.Profiles.Add(new OutlookExpressAnalyzer().CreateProfile(options.Profiles[0].Path, ProfileType.OpenedProfile));
		Assert.Equal(new[] { "History.txt" }, Export(new TextExporter(), MergedHistory, AllHistory));
		Assert.Equal(3, File.ReadAllLines(options.TargetFolder + "/History.txt").Count(line => line.StartsWith("Subject: ")));
	}
}
