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
			attaches.Add(new Attachment(0, part.FileName, part.FileName, data.ToArray(), Method.AttachByValue));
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

	public bool ReadReceipt => message.Headers.Contains(HeaderId.DispositionNotificationTo);
	public string Subject => message.Subject;
	public DateTime SenderDate => message.Date.LocalDateTime;
	public string OutlookSenderAddress => message.From.Mailboxes.Select(m => m.Address).FirstOrDefault();
	public string OutlookRecipientName => message.To.Select(m => m.Name).FirstOrDefault();
	public string Sender => message.From.ToString();
	public string Topic => message.Headers["Thread-Topic"];
	public string Receiver => message.To.FirstOrDefault()?.ToString();
	public string EMailHeader => string.Join(Environment.NewLine, message.Headers);
	public string BCCAddress => message.Bcc.ToString();
	public string CCAddress => message.Cc.ToString();
	public string SendToAddress => message.To.ToString();
	public DateTime Date => message.Date.LocalDateTime;
	public uint MessageSize => messageSize;
	public uint AttachmentSize => (uint)attaches.Sum(a => (long)a.Size);
	public string PlainText => message.TextBody;
	public string HTMLText => message.HtmlBody;
	public string ReturnPath => message.Headers[HeaderId.ReturnPath];
	public string AttachmentFilename => string.Join(", ", attaches.Select(a => a.FileName));
	public List<IAttachment> Attaches => attaches;
}
