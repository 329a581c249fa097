/*
 * Builds mail messages from address arrays and text, then hands them to an injected ISmtpClient
 * for sending. The shorter SendAsync overloads pass null for their missing parameters and call the
 * full overload. The full overload packs everything into a MailMessage and passes it to the
 * MailMessage overload, the only place the client is used. The client is set in the constructor
 * and can be replaced later through the SmtpClient property.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Collections;

namespace Zendenia.Net.Mail
{

	public class SmtpClientManager
	{

		#region ### Declarations ###

		public ISmtpClient SmtpClient { get; set; }

		#endregion

		#region ### Methods ###

		public async Task SendAsync(string[] recipientAddresses, string subject, string body, bool isBodyHtml)
		{
			await this.SendAsync(recipientAddresses, subject, body, isBodyHtml,
				null, null, null, null, null, null, null).ConfigureAwait(false);
		}

		public async Task SendAsync(string[] recipientAddresses, string subject, string body, bool isBodyHtml,
			string fromAddress, string[] ccRecipientAddresses, string[] bccRecipientAddresses)
		{
			await this.SendAsync(recipientAddresses, subject, body, isBodyHtml,
				fromAddress, ccRecipientAddresses, bccRecipientAddresses, null, null, null, null).ConfigureAwait(false);
		}

		public async Task SendAsync(string[] recipientAddresses, string subject, string body, bool isBodyHtml,
			string fromAddress, string[] ccRecipientAddresses, string[] bccRecipientAddresses,
			string senderAddress, string[] replyToAddresses,
			IEnumerable<Mail.Attachment> attachments, string connectionString)
		{
			// Each address array is flattened by JoinToString with a ";" separator into a single
			// string property.
			var message = new MailMessage
			{
				BccRecipientAddresses = bccRecipientAddresses.JoinToString(";", true),
				Body = body,
				CCRecipientAddresses = ccRecipientAddresses.JoinToString(";", true),
				FromAddress = fromAddress,
				IsBodyHtml = isBodyHtml,
				RecipientAddresses = recipientAddresses.JoinToString(";", true),
				ReplyToAddresses = replyToAddresses.JoinToString(";", true),
				SenderAddress = senderAddress,
				Subject = subject,
				ConnectionString = connectionString,
			};
			message.Attachments.AddRange(attachments);
			await this.SendAsync(message).ConfigureAwait(false);
		}

		public async Task SendAsync(MailMessage message)
		{
			// Calls whichever client SmtpClient holds at call time, so that property must be set
			// before sending.
			await this.SmtpClient.SendAsync(message).ConfigureAwait(false);
		}

		public override string ToString()
		{
			return "SmtpClientManager - Zendenia.Net.Mail.ISmtpClient";
		}

		#endregion

		#region ### Constructors ###

		public SmtpClientManager(ISmtpClient smtpClient)
		{
			this.SmtpClient = smtpClient;
		}

		#endregion

	}

}
