using System;
using System.Collections.ObjectModel;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Stores keyed by StoreId, ignoring case as the routes do.
	/// </summary>
	public class StoreCollection : KeyedCollection<string, Store>
	{
		#region Constructors

		public StoreCollection()
			: base(StringComparer.OrdinalIgnoreCase)
		{
		}

		#endregion
		#region IKeyedCollection

		protected override string GetKeyForItem(Store item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));
			return item.StoreId;
		}

		#endregion
	}
}
