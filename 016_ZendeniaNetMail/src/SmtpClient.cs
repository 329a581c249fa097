/*
 * Translates a library MailMessage into a System.Net.Mail message and sends it over SMTP.
 * SendAsync copies the recipients, subject, body and attachments. When the message leaves the
 * sender address or host blank, it falls back to the shared SmtpSystemContext. File attachments
 * are opened through the system storage manager, and that is the only awaited step.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.Net.Mail
{
	public class SmtpClient : ISmtpClient
	{
		#region ISmtpClient

		/// <summary>
		/// Delivery uses the synchronous Send, so the returned task completes only after sending
		/// finishes or throws. An address that System.Net.Mail cannot parse also throws here, while
		/// the collections are being filled.
		/// </summary>
		public async Task SendAsync(MailMessage message)
		{
			if (message == null)
				throw new ArgumentNullException("message");

			// Any of these arrays may be null. Each loop below checks for null first, so a missing
			// list simply adds nothing.
			string[] to = message.GetRecipientAddressArray();
			string[] replyTo = message.GetReplyToAddressArray();
			string[] cc = message.GetCCRecipientAddressArray();
			string[] bcc = message.GetBccRecipientAddressArray();

			using (System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage())
			{
				if (to != null)
				{
					foreach (string recipientAddress in to)
					{
						mail.To.Add(recipientAddress);
					}
				}
				mail.Subject = message.Subject;
				mail.Body = message.Body;
				mail.IsBodyHtml = message.IsBodyHtml;
				// The message's own From address wins. For example, if FromAddress is blank and
				// the context has one, the context value is used; if both are blank, From stays
				// unset.
				if (!string.IsNullOrWhiteSpace(message.FromAddress))
					mail.From = new System.Net.Mail.MailAddress(message.FromAddress);
				else if (!string.IsNullOrWhiteSpace(SmtpSystemContext.Current.FromAddress))
					mail.From = new System.Net.Mail.MailAddress(SmtpSystemContext.Current.FromAddress);
				if (!string.IsNullOrWhiteSpace(message.SenderAddress))
					mail.Sender = new System.Net.Mail.MailAddress(message.SenderAddress);
				if (replyTo != null)
				{
					foreach (string ccAddress in replyTo)
					{
						mail.ReplyToList.Add(ccAddress);
					}
				}
				if (cc != null)
				{
					foreach (string ccAddress in cc)
					{
						mail.CC.Add(ccAddress);
					}
				}
				if (bcc != null)
				{
					foreach (string bccAddress in bcc)
					{
						mail.Bcc.Add(bccAddress);
					}
				}
				// Stream attachments reuse the caller's stream, File attachments open a read
				// stream by file name, and any other type builds the attachment from the Content
				// string. Each attachment is named by GetNameResolved on the collection.
				if (message.Attachments != null)
				{
					foreach (var item in message.Attachments)
					{
						switch (item.AttachmentType)
						{
							case AttachmentType.Stream:
								System.Net.Mail.Attachment streamAttachment = new System.Net.Mail.Attachment(item.ContentStream, message.Attachments.GetNameResolved(item));
								mail.Attachments.Add(streamAttachment);
								break;
							case AttachmentType.File:
								System.IO.Stream fs = await Zendenia.SystemContext.Current.SystemStorageManager.OpenFileAsync(item.FileName, Zendenia.IO.FileMode.Open, Zendenia.IO.FileAccess.Read).ConfigureAwait(false);
								System.Net.Mail.Attachment fileAttachment = new System.Net.Mail.Attachment(fs, message.Attachments.GetNameResolved(item));
								mail.Attachments.Add(fileAttachment);
								break;
							default:
								System.Net.Mail.Attachment stringAttachment = System.Net.Mail.Attachment.CreateAttachmentFromString(item.Content, message.Attachments.GetNameResolved(item));
								mail.Attachments.Add(stringAttachment);
								break;
						}
					}
				}
				// Disposing mail at the end of the outer using also disposes its attachments,
				// which closes the file streams opened above.
				using (System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient())
				{
					// ConnectionString is used directly as the host name. When both it and the
					// context Host are blank, the client keeps the host its constructor set.
					if (!string.IsNullOrWhiteSpace(message.ConnectionString))
						client.Host = message.ConnectionString;
					else if (!string.IsNullOrWhiteSpace(SmtpSystemContext.Current.Host))
						client.Host = SmtpSystemContext.Current.Host;
					client.Send(mail);
				}
			}
		}

		#endregion
		#region Methods

		public override string ToString()
		{
			return "SmtpClient - System.Net.Mail.SmtpClient";
		}

		#endregion
	}
}
