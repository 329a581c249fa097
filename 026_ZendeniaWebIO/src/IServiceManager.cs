using System.Threading.Tasks;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Defines functions and properties for a service manager.
	/// </summary>
	public interface IServiceManager
	{
		#region Properties

		/// <summary>
		/// Gets the authorization manager for this service manager.
		/// </summary>
		Zendenia.Security.AuthorizationManager AuthorizationManager { get; }

		/// <summary>
		/// Gets a collection of stores.
		/// </summary>
		StoreCollection Stores { get; }

		#endregion

		#region Methods

		/// <summary>
		/// Initializes the service manager.
		/// </summary>
		/// <param name="context">A user context.</param>
		Task InitializeAsync(string context);

		#endregion
	}
}
