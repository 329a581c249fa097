/*
 * Holds one mail attachment whose content comes from a file name, an open stream or a string, as
 * AttachmentType selects, and turns that content into Base64 text on request.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Zendenia.IO;

namespace Zendenia.Net.Mail
{

	public class Attachment
	{

		#region ### Declarations ###

		public string FileName { get; set; }
		public string Name { get; set; }
		public string Content { get; set; }
		public Stream ContentStream { get; set; }
		public AttachmentType AttachmentType { get; set; }

		#endregion

		#region ### Methods ###

		public async Task<string> GetBase64ContentAsync()
		{
			// Only the property matching AttachmentType is read. For example, String with Content
			// "Hi" encodes to UTF-8 bytes 48 69 and returns "SGk=".
			switch (this.AttachmentType)
			{
				case AttachmentType.File:
					return Convert.ToBase64String(await SystemContext.Current.SystemStorageManager.ReadAllBytesAsync(this.FileName).ConfigureAwait(false));
				case AttachmentType.Stream:
					return Convert.ToBase64String(await SystemContext.Current.SystemStorageManager.ReadAllBytesAsync(this.ContentStream).ConfigureAwait(false));
				case AttachmentType.String:
					return Convert.ToBase64String(Encoding.UTF8.GetBytes(this.Content));
				// Any other AttachmentType value returns null instead of throwing.
				default:
					return null;
			}
		}

		#endregion

	}
}
