using System.Collections.Generic;

namespace Zendenia.Data
{
	public interface IListContextProvider
	{
		#region Public Properties

		/// <summary>
		/// Keys of items removed from the list.
		/// </summary>
		IEnumerable<string> DeletedItemKeys { get; set; }

		#endregion
	}
}
