using System;
using Zendenia.Data;

namespace Zendenia.IO
{
	/// <summary>
	/// Describes a file of a storage; the file counterpart of Folder.
	/// </summary>
	public sealed class File : IItem
	{
		#region Properties

		public string FullName { get; set; }
		public string StorageName { get; set; }
		public string Name { get; set; }
		/// <summary>
		/// The size in bytes; null when the details were not loaded.
		/// </summary>
		public long? Length { get; set; }
		public DateTime? CreationTime { get; set; }
		public DateTime? LastWriteTime { get; set; }

		#endregion
		#region Methods

		public override string ToString()
		{
			return this.FullName;
		}
		#endregion
		#region IItem

		string IItem.Id
		{
			get	{ return this.FullName; }
		}
		string IItem.Name
		{
			get
			{
				if (!string.IsNullOrWhiteSpace(this.Name))
					return this.Name;
				return this.FullName;
			}
		}
		#endregion
	}
}
