using System;
using System.Threading.Tasks;

namespace Zendenia.IO
{
	public interface IStorageFile
	{
		#region Public Properties

		DateTimeOffset DateCreated { get; }
		/// <summary>
		/// Gets the name of the item including the file name extension if there is one.
		/// </summary>
		/// <returns>
		/// The name of the item, including the file name extension if present; otherwise, the name of the item.
		/// </returns>
		string Name { get; }
		/// <summary>
		/// Gets the full path to the item.
		/// </summary>
		/// <returns>
		/// The full path to the item.
		/// </returns>
		string Path { get; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Image properties are loaded asynchronously.
		/// </summary>
		Task<ImageProperties> GetImagePropertiesAsync();

		#endregion
	}
}
