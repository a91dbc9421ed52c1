using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IM_Analyzer.KeyAbstractions;
using OutlookExtractor;

internal class OLKMail : IMail {
	private readonly OutlookMail mail;
	private readonly List<IAttachment> attaches;

	public OLKMail(string filename) {
		using(BinaryReader reader = new BinaryReader(File.OpenRead(filename))) {
			mail = OutlookMail.Load(reader);
		}
		attaches = mail.Attachments.Select(a => (IAttachment)new Attachment(a.Number(ItemType.AttachmentId2), a.Text(ItemType.AttachmentFileName),
			a.Text(ItemType.AttachmentLongFileName), (uint)(a.Data(ItemType.AttachmentData)?.Length ?? 0), a.Data(ItemType.AttachmentData),
			(Method)a.Number(ItemType.AttachmentMethod))).ToList();
	}

	public ImportanceLevel ImportanceLevel { get { return (ImportanceLevel)Math.Min(mail.Number(ItemType.ImportanceLevel), 2); } }
	public bool ReadReceipt { get { return mail.Number(ItemType.ReadReceipt) != 0; } }
	public string Subject {
		get {
			// A subject with a prefix ("RE: ") starts with 01 and the length of that prefix.
			string subject = mail.Text(ItemType.Subject);
			return subject != null && subject.Length > 1 && subject[0] == '\u0001' ? subject.Substring(2) : subject;
		}
	}
	public DateTime SenderDate { get { return mail.Date(ItemType.SenderDate); } }
	public string OutlookSenderAddress { get { return mail.Text(ItemType.OutlookSenderAddress); } }
	public string OutlookRecipientName { get { return mail.Text(ItemType.OutlookRecipientName); } }
	public string Sender { get { return mail.Text(ItemType.Sender); } }
	public string Topic { get { return mail.Text(ItemType.Topic); } }
	public string Receiver { get { return mail.Text(ItemType.Receiver); } }
	public string EMailHeader { get { return mail.Text(ItemType.EMailHeader); } }
	public string BCCAddress { get { return mail.Text(ItemType.BCCAddress); } }
	public string CCAddress { get { return mail.Text(ItemType.CCAddress); } }
	public string SendToAddress { get { return mail.Text(ItemType.SendToAddress); } }
	public DateTime Date { get { return mail.Date(ItemType.Date); } }
	public uint MessageSize { get { return mail.Number(ItemType.MessageSize); } }
	public uint AttachmentSize { get { return (uint)attaches.Sum(a => (long)a.Size); } }
	public string PlainText { get { return mail.Text(ItemType.PlainText); } }
	public string HTMLText { get { return mail.Text(ItemType.HTMLText); } }
	public string ReturnPath { get { return mail.Text(ItemType.ReturnPath); } }
	public string AttachmentFilename { get { return string.Join(", ", attaches.Select(a => a.LongFileName ?? a.FileName)); } }
	public List<IAttachment> Attaches { get { return attaches; } }
}
