using System.Collections.Generic;

namespace Zendenia.Data
{
	public interface IListContextProvider
	{
		#region Public Properties

		/// <summary>
		/// Keys of items removed from the list; the collection itself is changed when changes
		/// are accepted or lists are appended.
		/// </summary>
		ICollection<string> DeletedItemKeys { get; set; }

		#endregion
	}
}
