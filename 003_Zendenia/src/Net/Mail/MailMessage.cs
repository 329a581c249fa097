/*
 * Holds one outgoing mail message as plain strings, with each address list kept as a single string
 * whose entries are joined by EmailAddressSeparator. The four getter methods split a list on that
 * separator, passing RemoveEmptyEntries, to produce an array. The constructor creates the
 * attachment collection, and because its setter is private, callers add to that instance instead
 * of replacing it.
 */
using System;
using Zendenia.Serialization;

namespace Zendenia.Net.Mail
{
	public class MailMessage
	{
		#region MailMessage

		public const string EmailAddressSeparator = ";";
		
		#endregion
		#region Properties

		public string ConnectionString { get; set; }
		public string Subject { get; set; }
		public string Body { get; set; }
		public bool IsBodyHtml { get; set; }
		public string FromAddress { get; set; }
		public string SenderAddress { get; set; }
		public string ReplyToAddresses { get; set; }
		public string RecipientAddresses { get; set; }
		public string CCRecipientAddresses { get; set; }
		public string BccRecipientAddresses { get; set; }
		public AttachmentCollection Attachments { get; private set; }

		#endregion
		#region Methods

		/// <summary>
		/// Returns null, not an empty array, when CCRecipientAddresses is null, empty or only
		/// whitespace, so callers must check for null before iterating; the three getters below
		/// follow the same rule.
		/// </summary>
		public string[] GetCCRecipientAddressArray()
		{ 
			if (!string.IsNullOrWhiteSpace(CCRecipientAddresses))
				return StringExtension.Split(CCRecipientAddresses, MailMessage.EmailAddressSeparator, StringSplitOptions.RemoveEmptyEntries);
			return null;
		}
		public string[] GetBccRecipientAddressArray()
		{
			if (!string.IsNullOrWhiteSpace(BccRecipientAddresses))
				return StringExtension.Split(BccRecipientAddresses, MailMessage.EmailAddressSeparator, StringSplitOptions.RemoveEmptyEntries);
			return null;
		}
		public string[] GetRecipientAddressArray()
		{
			if (!string.IsNullOrWhiteSpace(RecipientAddresses))
				return StringExtension.Split(RecipientAddresses, MailMessage.EmailAddressSeparator, StringSplitOptions.RemoveEmptyEntries);
			return null;
		}
		public string[] GetReplyToAddressArray()
		{
			if (!string.IsNullOrWhiteSpace(ReplyToAddresses))
				return StringExtension.Split(ReplyToAddresses, MailMessage.EmailAddressSeparator, StringSplitOptions.RemoveEmptyEntries);
			return null;
		}

		#endregion
		#region MailMessage

		public MailMessage()
		{
			this.Attachments = new AttachmentCollection();
		}

		#endregion
	}
}
