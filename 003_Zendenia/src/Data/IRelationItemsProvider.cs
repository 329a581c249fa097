/*
 * Exposes relation items as a non-generic IList.
 */
using System.Collections;
using System.Collections.Generic;

namespace Zendenia.Data
{
	public interface IRelationItemsProvider
	{
		#region Public Properties

		IList RelationItems { get; }

		#endregion
	}
}
