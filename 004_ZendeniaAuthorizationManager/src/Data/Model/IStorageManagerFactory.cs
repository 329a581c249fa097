using Zendenia.Data;
namespace Zendenia.AuthorizationManager.Data.Model
{
	public interface IStorageManagerFactory
	{
		#region Methods

		/// <summary>
		/// context is a connection string, either a derived one or the configured default.
		/// </summary>
		Zendenia.Data.IStorageManager GetStorageManager(string context);

		#endregion
	}

}
