using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using IM_Analyzer.KeyAbstractions;
using OutlookExtractor;

internal class OLKMail : IMail {
	private readonly OutlookMail mail;
	private readonly List<IAttachment> attaches;

	public OLKMail(string filename) {
		using(Stream stream = File.OpenRead(filename)) {
			mail = (OutlookMail)new BinaryFormatter().Deserialize(stream);
		}
		attaches = mail.Attachments.Select(a => (IAttachment)new Attachment(a.Number(ItemType.AttachmentId2), a.Text(ItemType.AttachmentFileName),
			a.Text(ItemType.AttachmentLongFileName), a.Data(ItemType.AttachmentData),
			(Method)a.Number(ItemType.AttachmentMethod))).ToList();
	}

	public ImportanceLevel ImportanceLevel => mail.Data(ItemType.ImportanceLevel) == null ? ImportanceLevel.Medium : (ImportanceLevel)Math.Min(mail.Number(ItemType.ImportanceLevel), (uint)ImportanceLevel.High);
	public bool ReadReceipt => mail.Number(ItemType.ReadReceipt) != 0;
	public string Subject {
		get {
			// A subject with a prefix ("RE: ") starts with 01 and the length of that prefix.
			string subject = mail.Text(ItemType.Subject);
			return subject != null && subject.Length > 1 && subject[0] == '\u0001' ? subject.Substring(2) : subject;
		}
	}
	public DateTime SenderDate => mail.Date(ItemType.SenderDate);
	public string OutlookSenderAddress => mail.Text(ItemType.OutlookSenderAddress);
	public string OutlookRecipientName => mail.Text(ItemType.OutlookRecipientName);
	public string Sender => mail.Text(ItemType.Sender);
	public string Topic => mail.Text(ItemType.Topic);
	public string Receiver => mail.Text(ItemType.Receiver);
	public string EMailHeader => mail.Text(ItemType.EMailHeader);
	public string BCCAddress => mail.Text(ItemType.BCCAddress);
	public string CCAddress => mail.Text(ItemType.CCAddress);
	public string SendToAddress => mail.Text(ItemType.SendToAddress);
	public DateTime Date => mail.Date(ItemType.Date);
	public uint MessageSize => mail.Number(ItemType.MessageSize);
	public uint AttachmentSize => (uint)attaches.Sum(a => (long)a.Size);
	public string PlainText => mail.Text(ItemType.PlainText);
	public string HTMLText => mail.Text(ItemType.HTMLText);
	public string ReturnPath => mail.Text(ItemType.ReturnPath);
	public string AttachmentFilename => string.Join(", ", attaches.Select(a => a.LongFileName ?? a.FileName));
	public List<IAttachment> Attaches => attaches;
}
