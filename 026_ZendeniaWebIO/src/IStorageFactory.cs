using System.Threading.Tasks;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Defines functions for a storage factory for a file manager.
	/// </summary>
	public interface IStorageFactory
	{
		#region Methods

		/// <summary>
		/// Creates a storage for a store.
		/// </summary>
		/// <param name="store">A store information.</param>
		Task<Zendenia.IO.IStorage> CreateAsync(Store store);

		#endregion
	}
}
