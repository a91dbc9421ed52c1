/*
 * Contracts for reading mail and reporting progress. MailAnalyzer finds installed profiles,
 * searches a folder for profiles and builds a History from one. IMailFolder nests folders, so a
 * store forms a tree of folders holding IMail items, each with its IAttachment list. Exporters and
 * tasks extend IObservableProgress. Its Progress event carries an operation name and a percentage,
 * and its TaskCompleted event takes no arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

internal interface IAttachment {
	ulong Id2 { get; }
	string FileName { get; }
	string LongFileName { get; }
	uint Size { get; }
	byte[] Data { get; }
	Method Method { get; }
}

internal interface IObservableProgress {
	event OnProgress Progress;
	event OnTaskCompleted TaskCompleted;
}

internal interface IHistoryExporter : IObservableProgress {
	/// <summary>
	/// MainGeneratedFile names a single file even when an export writes several.
	/// </summary>
	void GenerateHistory(ExportHistoryOptions exportHistoryOptions);
	string MainGeneratedFile { get; }
}

internal interface IKeyAbstraction {
	MailClientType MailClientType { get; }
	KeyAbstractionType KeyAbstractionType { get; }
	Guid Guid { get; }
	string IconName { get; }
}

internal interface IMail {
	ImportanceLevel ImportanceLevel { get; }
	bool ReadReceipt { get; }
	string Subject { get; }
	DateTime SenderDate { get; }
	string OutlookSenderAddress { get; }
	string OutlookRecipientName { get; }
	string Sender { get; }
	string Topic { get; }
	string Receiver { get; }
	string EMailHeader { get; }
	string BCCAddress { get; }
	string CCAddress { get; }
	string SendToAddress { get; }
	DateTime Date { get; }
	uint MessageSize { get; }
	uint AttachmentSize { get; }
	string PlainText { get; }
	string HTMLText { get; }
	string ReturnPath { get; }
	string AttachmentFilename { get; }
	List<IAttachment> Attaches { get; }
}

internal interface IMailFolder {
	string Name { get; }
	List<IMail> Mails { get; }
	List<IMailFolder> Folders { get; }
}

/// <summary>
/// Options travel as name–value pairs in a NameValueCollection in both directions.
/// </summary>
internal interface IOptions {
	NameValueCollection Serialize();
	void Deserialize(NameValueCollection values);
}

internal interface ITask : IObservableProgress {
	Guid Guid { get; }
	void Run();
	string TaskName { get; }
	bool IsTaskAllowed(KeyAbstraction keyAbstractionToCheck);
}

internal interface MailAnalyzer : IObservableProgress {
	History GetHistory(Profile profile);
	IEnumerable<Profile> GetInstalledProfiles();
	IEnumerable<ImsSearchResult> SearchProfiles(string folderToSearch);
	bool ProfileIsFolder();
	bool PathLooksLikeProfile(string profilePath);
	string[] ProfileExtension();
}
