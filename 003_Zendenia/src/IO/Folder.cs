/*
 * A folder entry with its path, storage name, display name and optional timestamps. Generic item
 * code sees it through IItem, which uses the full path as its identity.
 */
using System;
using Zendenia.Data;

namespace Zendenia.IO
{
	public sealed class Folder : IItem
	{
		#region Properties

		public string FullName { get; set; }
		public string StorageName { get; set; }
		public string Name { get; set; }
		public DateTime? CreationTime { get; set; }
		public DateTime? LastWriteTime { get; set; }

		#endregion
		#region Methods

		public Folder Copy()
		{
			// A member-by-member copy; every property is a string or a nullable DateTime, so the
			// two instances share nothing that can change.
			var xValue = new Folder
			{
				CreationTime = this.CreationTime,
				FullName = this.FullName,
				LastWriteTime = this.LastWriteTime,
				Name = this.Name,
				StorageName = this.StorageName
			};
			return xValue;
		}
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
				// A null, empty or whitespace-only Name falls back to the full path, so an IItem
				// name is never blank while FullName is set.
				if (!string.IsNullOrWhiteSpace(this.Name))
					return this.Name;
				return this.FullName;
			}
		}
		#endregion
	}
}
