/*
 * Hands out storage managers by asking the current SystemContext configuration for the factory
 * that fits the given persistence context and delegating to it. This class holds no state and
 * picks no storage itself.
 */
using Zendenia.Business;

namespace Zendenia.LogManager.Data.Model
{
	/// <summary>
	/// Returns an IStorageManager object that supports storage based
	/// communication.
	/// </summary>
	/// <remarks>
	/// <para>This default factory class returns a generic storage manager capable
	/// of communicating any external storage providing it has a registered provider.</para>
	/// <para>Create a custom factory interface in order to implement unique functionality not implemented
	/// by this class.</para>
	/// </remarks>
	public class StorageManagerFactory : IStorageManagerFactory
	{
		#region Public Methods

		/// <summary>
		/// Returns an IStorageManager object that supports storage based
		/// communication.
		/// </summary>
		/// <param name="context">A context object containing information about the persistence operation.</param>
		/// <returns>An IStorageManager instance.</returns>
		public IStorageManager GetStorageManager(IDataPortalContext context)
		{
			// The factory is looked up on every call, so a changed configuration takes effect on
			// the next request.
			var factory = SystemContext.Current.ConfigurationContext.GetStorageManagerFactory(context);
			return factory.GetStorageManager(context);
		}
		#endregion
		#region Constructors

		/// <summary>
		/// Initialize a new instance of the StorageManagerFactory class.
		/// </summary>
		public StorageManagerFactory()
		{
			
		}
		#endregion
	}
}
