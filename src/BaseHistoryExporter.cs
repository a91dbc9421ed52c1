using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

internal abstract class BaseHistoryExporter : IHistoryExporter {
	public event OnProgress Progress;
	public event OnTaskCompleted TaskCompleted;

	protected abstract string DefaultExtension { get; }

	public string MainGeneratedFile { get; private set; }

	public Func<bool> Cancelled = () => false;

	protected abstract void Write(TextWriter writer, XElement history);

	public void GenerateHistory(ExportHistoryOptions options) {
		TimePeriodOptions period = new TimePeriodOptions(options.TimePeriod, options.From, options.To);
		DateTime now = DateTime.Now, to = period.TimePeriod == TimePeriod.SelectedDates ? period.To.Date.AddDays(1) : DateTime.MaxValue;
		DateTime from = new[] { DateTime.MinValue, now.AddYears(-1), now.AddMonths(-1), now.AddDays(-7), now.AddDays(-1), period.From.Date }[(int)period.TimePeriod];
		ChosenMailFoldersOptions chosen = options.ChosenMailFoldersOptions;
		XElement history = null;
		int files = 0, type = options.Persistent.HistoryGenerationType;
		void Flush() {
			if(history != null) {
				using(StreamWriter writer = new StreamWriter(MainGeneratedFile, false, Encoding.GetEncoding(options.TargetEncoding))) {
					Write(writer, history);
				}
			}
		}
		foreach(Profile profile in options.Profiles) {
			foreach(KeyValuePair<string, MailFolder> folder in InstalledProfilesImplementation.ReadHistory(profile, Progress).MailFolders) {
				if(Cancelled()) {
					throw new OperationCanceledException();
				}
				List<Mail> mails = folder.Value.Mails.FindAll(mail => mail.Date >= from && mail.Date < to);
				if(!new[] { true, mails.Count > 0, chosen.ChosenMailFolders?.Contains(folder.Value.Guid) == true }[(int)chosen.GenerationType]) {
					continue;
				}
				foreach(List<Mail> part in type == (int)HistoryGenerationType.SeparateMails ? mails.Select(mail => new List<Mail> { mail }) : new[] { mails }) {
					string name = new[] { profile.Name, profile.Name + " - " + folder.Key, files + 1 + " " + part.FirstOrDefault()?.Subject, "History" }[type];
					string file = Path.Combine(options.TargetFolder, string.Join("_", name.Split(Path.GetInvalidFileNameChars())) + DefaultExtension);
					if(file != MainGeneratedFile) {
						Flush();
						MainGeneratedFile = file;
						history = new XElement("History");
						files++;
					}
					history.Add(new XElement("Folder", new XAttribute("Profile", profile.Name), new XAttribute("Name", folder.Key), part.Select(mail => new XElement("Mail", new XElement("Date", mail.Date),
						new XElement("Sender", mail.Sender), new XElement("Receiver", mail.Receiver), new XElement("Subject", mail.Subject), new XElement("Text", mail.PlainText ?? UnquoteHelper.RemoveTags(mail.HTMLText))))));
				}
			}
			TaskCompleted?.Invoke();
		}
		Flush();
		if(files > 1) {
			MainGeneratedFile = options.TargetFolder;
		}
	}
}
