/*
 * Holds one key name and the names it maps to; MappedItems is created on first read, so it is
 * never null.
 */
using System.Collections.ObjectModel;

namespace Zendenia.Web
{
	public class ItemMapping
	{
		public string Item { get; set; }
		public Collection<string> MappedItems
		{
			get
			{
				if (this._MappedItems == null)
					this._MappedItems = new Collection<string>();
				return this._MappedItems;
			}
		}

		private Collection<string> _MappedItems;
	}
}
