/*
 * Turns an authorization-scope resource name into a new entity with the given row state, or into
 * an empty collection for that entity, and shares one instance through Current. Only the seven
 * exact, case-sensitive names in the switches are recognised. Any other name, null included,
 * returns null, so callers have to check the result.
 */
using System;
namespace Zendenia.AuthorizationManager.UI.Entities.Model
{
	/// <summary>Represents a resource factory.</summary>
	public class ResourceFactory : Zendenia.Data.IResourceFactory
	{
		#region Methods

        /// <summary>Creates a resource item.</summary>
        public object CreateItem(string resource, Zendenia.Data.DataRowState? dataRowState)
        {
			// Each case passes dataRowState on unchanged, so the same name can produce entities in
			// any row state, null included.
			switch (resource)
			{
				case "AuthorizationScope": return new AuthorizationScope(dataRowState);
				case "AuthorizationScopeExport": return new AuthorizationScopeExport(dataRowState);
				case "AuthorizationScopeResourceAction": return new AuthorizationScopeResourceAction(dataRowState);
				case "AuthorizationScopeResourceActionClaim": return new AuthorizationScopeResourceActionClaim(dataRowState);
				case "AuthorizationScopeResourceItem": return new AuthorizationScopeResourceItem(dataRowState);
				case "AuthorizationScopeResourceItemClaim": return new AuthorizationScopeResourceItemClaim(dataRowState);
				case "AuthorizationScopeUser": return new AuthorizationScopeUser(dataRowState);
				default: return null;
			}
        }

        /// <summary>Creates a resource collection.</summary>
        public object CreateItems(string resource)
        {
			// These labels must match CreateItem's; a name added to only one switch gets an entity
			// but no collection, or the reverse.
			switch (resource)
			{
				case "AuthorizationScope": return new AuthorizationScopeCollection();
				case "AuthorizationScopeExport": return new AuthorizationScopeExportCollection();
				case "AuthorizationScopeResourceAction": return new AuthorizationScopeResourceActionCollection();
				case "AuthorizationScopeResourceActionClaim": return new AuthorizationScopeResourceActionClaimCollection();
				case "AuthorizationScopeResourceItem": return new AuthorizationScopeResourceItemCollection();
				case "AuthorizationScopeResourceItemClaim": return new AuthorizationScopeResourceItemClaimCollection();
				case "AuthorizationScopeUser": return new AuthorizationScopeUserCollection();
				default: return null;
			}
        }

		#endregion
		#region Properties
        
		/// <summary>
		/// Lazy builds the instance on the first read of Current. In its default thread-safe mode
		/// it returns that same object on every later read, from any thread.
		/// </summary>
		private static readonly Lazy<ResourceFactory> _Current = new Lazy<ResourceFactory>(() => { return new ResourceFactory(); });
		/// <summary>Gets an instance of this class.</summary>
        public static ResourceFactory Current { get { return _Current.Value; } }

		#endregion
	}
}
