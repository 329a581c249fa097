using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of names.
	/// </summary>
	public class NameCollection : Collection<string>
	{
		/// <summary>
		/// A null sequence is ignored.
		/// </summary>
		public void AddRange(IEnumerable<string> items)
		{
			if (items == null)
				return;
			foreach (var item in items)
				this.Add(item);
		}
	}
}
