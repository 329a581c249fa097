/*
 * An item whose ChildItems are themselves parent items, so the type allows trees to nest to any
 * depth.
 */
using System.Collections.Generic;

namespace Zendenia.Data
{
	public interface IParentItem : IItem
	{
		#region Public Properties

		IEnumerable<IParentItem> ChildItems { get; }

		#endregion
	}
}
