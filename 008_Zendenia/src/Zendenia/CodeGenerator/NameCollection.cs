/*
 * A list of strings. AddRange ignores a null sequence and otherwise appends every item in order,
 * duplicates included.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
	public class NameCollection : Collection<string>
	{
		#region Methods

		public void AddRange(IEnumerable<string> items)
		{
			if (items == null)
				return;
			foreach (var iItem in items)
				this.Add(iItem);
		}

		#endregion
	}
}
