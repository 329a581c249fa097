using Zendenia.Data;
namespace Zendenia.AuthorizationManager.Data.Model
{
	/// <summary>
	/// Gives the storage managers of the scope entities; the framework's data portal strategy
	/// takes it as the storage of its SQL Server connections.
	/// </summary>
	public interface IStorageManagerFactory : Zendenia.Data.IStorageManagerFactory
	{
		#region Methods

		/// <summary>
		/// context is a connection string, either a derived one or the configured default.
		/// </summary>
		Zendenia.Data.IStorageManager GetStorageManager(string context);

		#endregion
	}

}
