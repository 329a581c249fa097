/*
 * Keeps a message's attachments and builds each one from a file path, a stream or string content,
 * setting AttachmentType to match. GetNameResolved picks a display name in this order: the
 * explicit Name, then the file-name part of FileName, then a name built from the item's position
 * in this collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Zendenia.Net.Mail
{
	public class AttachmentCollection : System.Collections.ObjectModel.Collection<Attachment>
	{
		#region AttachmentCollection

		public void AddAttachmentFromFile(string fileName)
		{
			// Passes a null name, so GetNameResolved falls back to the file-name part of fileName.
			this.AddAttachmentFromFile(fileName, null);
		}
		public void AddAttachmentFromFile(string fileName, string name)
		{
			var item = new Attachment() { AttachmentType = AttachmentType.File, Name = name, FileName = fileName };
			this.Add(item);
		}
		public void AddAttachmentFromStream(Stream contentStream, string name)
		{
			var item = new Attachment() { AttachmentType = AttachmentType.Stream, Name = name, ContentStream = contentStream };
			this.Add(item);
		}
		public void AddAttachmentFromString(string content, string name)
		{
			var item = new Attachment() { AttachmentType = AttachmentType.String, Name = name, Content = content };
			this.Add(item);
		}
		public void AddRange(System.Collections.Generic.IEnumerable<Attachment> items) 
		{ 
			// A null sequence adds nothing instead of throwing.
			if (items == null)
				return;
			foreach (var item in items)
			{
				this.Add(item);
			}
		}
		public string GetNameResolved(Attachment item)
		{
			if (item == null)
				return null;

			if (!string.IsNullOrWhiteSpace(item.Name))
				return item.Name;
			if (!string.IsNullOrWhiteSpace(item.FileName))
				return System.IO.Path.GetFileName(item.FileName);

			// For example, an unnamed stream attachment at index 2 resolves to "Attachment_3", and
			// an item not in this collection resolves to null.
			var index = base.IndexOf(item);
			if (index < 0)
				return null;
			return "Attachment_" + (index + 1).ToString(CultureInfo.InvariantCulture);
		}

		#endregion
	}
}
