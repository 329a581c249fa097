/*
 * Exposes sort items as a non-generic IList.
 */
using System.Collections;
using System.Collections.Generic;

namespace Zendenia.Data
{
	public interface ISortItemsProvider
	{
		#region Public Properties

		IList SortItems { get; }

		#endregion
	}
}
