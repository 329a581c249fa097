/*
 * Shapes on a sheet, indexed by position; AddImage takes an untyped image and returns the new
 * shape.
 */
using System.Collections.Generic;

namespace Zendenia.Office
{
	public interface IWorksheetShapeCollection : IEnumerable<IWorksheetShape>
	{
		int Count { get; }
		IWorksheetShape this[int index] { get; }

		IWorksheetShape AddImage(object image);
		void Clear();
		void RemoveAt(int index);
	}
}
