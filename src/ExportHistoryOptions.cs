using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

internal sealed class ExportHistoryOptions {
	public readonly ExportHistoryPersistentOptions Persistent = LastOptionsStorage<ExportHistoryPersistentOptions>.Load() ?? new ExportHistoryPersistentOptions {
		TargetEncoding = 65001, TargetFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), TimePeriodOptions = new TimePeriodPersistentOptions() };
	public readonly ChosenMailFoldersOptions ChosenMailFoldersOptions = new ChosenMailFoldersOptions();
	public List<Profile> Profiles;

	private TimePeriodPersistentOptions Period => Persistent.TimePeriodOptions;

	[Category("Files"), Description("Text or XML."), DisplayName("Format"), TypeConverter(typeof(FormatConverter))]
	public TargetFormat TargetFormat { get => (TargetFormat)Persistent.TargetFormat; set => Persistent.TargetFormat = (int)value; }

	[Category("Files"), Description("Where the files go."), DisplayName("Folder"), Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
	public string TargetFolder { get => Persistent.TargetFolder; set => Persistent.TargetFolder = value; }

	[Category("Files"), Description("65001 is UTF-8."), DisplayName("Code page")]
	public int TargetEncoding { get => Persistent.TargetEncoding; set => Persistent.TargetEncoding = value; }

	[Category("Files"), Description("The file, or the folder of several."), DisplayName("Open after generation")]
	public bool OpenFileAfterGeneration { get => Persistent.OpenFileAfterGeneration; set => Persistent.OpenFileAfterGeneration = value; }

	[Category("Mails"), Description("SelectedDates: From to To."), DisplayName("Period")]
	public TimePeriod TimePeriod { get => (TimePeriod)Period.TimePeriod; set => Period.TimePeriod = (int)value; }

	[Category("Mails")]
	public DateTime From { get => Period.From; set => Period.From = value; }

	[Category("Mails")]
	public DateTime To { get => Period.To; set => Period.To = value; }

	[Category("Mails"), Description("All, those with mails in the period, or those checked."), DisplayName("Mail folders")]
	public MailFoldersGenerationType MailFoldersGenerationType { get => ChosenMailFoldersOptions.GenerationType; set => ChosenMailFoldersOptions.GenerationType = value; }

	public void Save() => LastOptionsStorage<ExportHistoryPersistentOptions>.Save(Persistent);

	private sealed class FormatConverter : EnumConverter {
		public FormatConverter() : base(typeof(TargetFormat)) { }

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) => new StandardValuesCollection(new[] { TargetFormat.Text, TargetFormat.Xml });
	}
}
