/*
 * An ordered list of folders that can take a whole sequence at once, and ignores a null sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zendenia.Data;

namespace Zendenia.IO
{
	public class FolderCollection : Collection<Folder>
	{
		#region Methods

		public void AddRange(IEnumerable<Folder> items)
		{
			if (items == null)
				return;
			foreach (var xItem in items)
			{
				this.Add(xItem);
			}
		}
		#endregion
	}
}
