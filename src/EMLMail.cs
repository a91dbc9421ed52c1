using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using IM_Analyzer.KeyAbstractions;

internal class EMLMail : IMail {
	private readonly MimeMessage message;
	private readonly uint messageSize;
	private readonly List<IAttachment> attaches = new List<IAttachment>();

	public EMLMail(string filename) {
		message = MimeMessage.Load(filename);
		messageSize = (uint)new FileInfo(filename).Length;
		foreach(MimePart part in message.Attachments.OfType<MimePart>()) {
			MemoryStream data = new MemoryStream();
			part.Content?.DecodeTo(data);
			attaches.Add(new Attachment(0, part.FileName, part.FileName, (uint)data.Length, data.ToArray(), Method.AttachByValue));
		}
	}

	public ImportanceLevel ImportanceLevel {
		get {
			if(message.Headers.Contains(HeaderId.Importance)) {
				return message.Importance == MessageImportance.High ? ImportanceLevel.High : message.Importance == MessageImportance.Low ? ImportanceLevel.Low : ImportanceLevel.Medium;
			}
			return message.XPriority < XMessagePriority.Normal ? ImportanceLevel.High : message.XPriority > XMessagePriority.Normal ? ImportanceLevel.Low : ImportanceLevel.Medium;
		}
	}

	public bool ReadReceipt { get { return message.Headers.Contains(HeaderId.DispositionNotificationTo); } }
	public string Subject { get { return message.Subject; } }
	public DateTime SenderDate { get { return message.Date.LocalDateTime; } }
	public string OutlookSenderAddress { get { return message.From.Mailboxes.Select(m => m.Address).FirstOrDefault(); } }
	public string OutlookRecipientName { get { return message.To.Select(m => m.Name).FirstOrDefault(); } }
	public string Sender { get { return message.From.ToString(); } }
	public string Topic { get { return message.Headers["Thread-Topic"]; } }
	public string Receiver { get { return message.To.FirstOrDefault()?.ToString(); } }
	public string EMailHeader { get { return string.Join(Environment.NewLine, message.Headers); } }
	public string BCCAddress { get { return message.Bcc.ToString(); } }
	public string CCAddress { get { return message.Cc.ToString(); } }
	public string SendToAddress { get { return message.To.ToString(); } }
	public DateTime Date { get { return message.Date.LocalDateTime; } }
	public uint MessageSize { get { return messageSize; } }
	public uint AttachmentSize { get { return (uint)attaches.Sum(a => (long)a.Size); } }
	public string PlainText { get { return message.TextBody; } }
	public string HTMLText { get { return message.HtmlBody; } }
	public string ReturnPath { get { return message.Headers[HeaderId.ReturnPath]; } }
	public string AttachmentFilename { get { return string.Join(", ", attaches.Select(a => a.FileName)); } }
	public List<IAttachment> Attaches { get { return attaches; } }
}
