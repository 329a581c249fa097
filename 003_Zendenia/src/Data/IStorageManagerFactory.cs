/*
 * Returns a storage manager for a given context string.
 */
namespace Zendenia.Data
{
	public interface IStorageManagerFactory
	{
		#region Public Methods

		IStorageManager GetStorageManager(string context);

		#endregion
	}
}
