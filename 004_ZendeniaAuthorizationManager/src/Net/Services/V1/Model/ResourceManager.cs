/*
 * Maps a resource name string to a new entity or a new empty collection through two switches. It
 * shares one instance through a lazily created static property. Both methods return object, so
 * callers cast to the type they expect. Names are matched exactly and case-sensitively.
 */
using System;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1.Model
{
	/// <summary>
	/// Creates the entities and lists of the web service by resource name.
	/// </summary>
	public class ResourceManager : IResourceFactory
	{
		#region Methods

		/// <summary>Creates an entity of the resource.</summary>
		public object CreateItem(string resource, DataRowState? dataRowState)
		{
			// A null or unknown name falls to default and yields null rather than throwing. A
			// misspelled name therefore shows up later as a null result.
			switch (resource)
			{
				// Every entity is built with false and the given row state, which may itself be
				// null.
				case "AuthorizationScope": return new AuthorizationScope(false, dataRowState);
				case "AuthorizationScopeExport": return new AuthorizationScopeExport(false, dataRowState);
				case "AuthorizationScopeResourceAction": return new AuthorizationScopeResourceAction(false, dataRowState);
				case "AuthorizationScopeResourceActionClaim": return new AuthorizationScopeResourceActionClaim(false, dataRowState);
				case "AuthorizationScopeResourceItem": return new AuthorizationScopeResourceItem(false, dataRowState);
				case "AuthorizationScopeResourceItemClaim": return new AuthorizationScopeResourceItemClaim(false, dataRowState);
				case "AuthorizationScopeUser": return new AuthorizationScopeUser(false, dataRowState);
				default: return null;
			}
		}
		/// <summary>Creates a list of the resource.</summary>
		public object CreateItems(string resource)
		{
			// Each call builds a new empty collection; no list is shared between callers.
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
		/// Lazy&lt;T&gt; in its default mode runs the factory only once, even when several threads
		/// read Current at the same time. The class still has a public constructor, so other
		/// instances can exist beside this one.
		/// </summary>
		private static readonly Lazy<ResourceManager> _Current = new Lazy<ResourceManager>(() => new ResourceManager());
		/// <summary>Gets the instance of this class.</summary>
		public static ResourceManager Current { get { return _Current.Value; } }

		#endregion
	}
}
