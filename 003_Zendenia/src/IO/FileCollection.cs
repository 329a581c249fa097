/*
 * An ordered list of files that can take a whole sequence at once, and ignores a null sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace Zendenia.IO
{
	public class FileCollection : Collection<File>
	{
		#region Methods

		public void AddRange(IEnumerable<File> items)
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
