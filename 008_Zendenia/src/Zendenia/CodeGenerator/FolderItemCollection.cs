/*
 * Holds folder items keyed by FolderPath, compared case-insensitively. Add creates an item and
 * throws on a duplicate path. AddOrGetExisting never throws for a duplicate path: passing "src/A"
 * when "SRC/a" is stored returns the stored item and drops the argument. A null argument returns
 * null.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zendenia.CodeGenerator
{
	public class FolderItemCollection : KeyedCollection<string, FolderItem>
	{
		#region Methods

		public FolderItem Add(string folderPath, string folderNamespace)
		{
			var item = new FolderItem() { FolderPath = folderPath, Namespace = folderNamespace };

			this.Add(item);
			return item;
		}

		public FolderItem AddOrGetExisting(FolderItem item)
		{
			if (item == null)
				return null;
			if (!this.Contains(item.FolderPath))
			{
				this.Add(item);
				return item;
			}
			else
				return this[item.FolderPath];
		}

		#endregion

		#region KeyedCollection<string, FolderItem>

		protected override string GetKeyForItem(FolderItem item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			return item.FolderPath;
		}

		#endregion

		#region Constructors

		public FolderItemCollection() : base(comparer: StringComparer.OrdinalIgnoreCase)
		{
		}
		
		#endregion
	}
}
