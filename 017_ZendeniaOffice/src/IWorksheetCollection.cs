/*
 * A workbook's enumerable worksheets, reached by position or name. Exists tests by name, Contains
 * tests by instance, and Remove reports whether the name was removed.
 */
using System.Collections.Generic;

namespace Zendenia.Office
{
	public interface IWorksheetCollection : IEnumerable<IWorksheet>
	{
		int Count { get; }
		IWorksheet this[int index] { get; }
		IWorksheet this[string name] { get; }

		IWorksheet Add(string name);
		void Clear();
		bool Contains(IWorksheet item);
		bool Exists(string name);
		int IndexOf(IWorksheet item);
		bool Remove(string name);
		void RemoveAt(int index);
	}
}
