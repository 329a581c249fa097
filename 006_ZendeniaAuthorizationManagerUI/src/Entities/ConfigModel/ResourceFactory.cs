/*
 * Turns a configuration resource name into a new entity, or into an empty collection of that
 * entity, and shares one instance through Current. A name must match a case label exactly, because
 * a string switch compares ordinally. Any other name, null included, returns null instead of
 * throwing.
 */
using System;
namespace Zendenia.AuthorizationManager.UI.Entities.ConfigModel
{
	/// <summary>Represents a resource factory.</summary>
	public class ResourceFactory : Zendenia.Data.IResourceFactory
	{
		#region Methods

        /// <summary>Creates a resource item.</summary>
        public object CreateItem(string resource, Zendenia.Data.DataRowState? dataRowState)
        {
			// The row state is passed to the entity constructor unchanged, including null.
			switch (resource)
			{
				case "UserConfiguration": return new UserConfiguration(dataRowState);
				case "ServerConnection": return new ServerConnection(dataRowState);
				case "ResourceOption": return new ResourceOption(dataRowState);
				case "ActionOption": return new ActionOption(dataRowState);
				case "AuthorizationContext": return new AuthorizationContext(dataRowState);
				case "Claim": return new Claim(dataRowState);
				case "FilterContext": return new FilterContext(dataRowState);
				default: return null;
			}
        }

        /// <summary>Creates a resource collection.</summary>
        public object CreateItems(string resource)
        {
			// Must list the same names as CreateItem; a name found in only one switch yields an
			// entity with no collection, or the reverse.
			switch (resource)
			{
				case "UserConfiguration": return new UserConfigurationCollection();
				case "ServerConnection": return new ServerConnectionCollection();
				case "ResourceOption": return new ResourceOptionCollection();
				case "ActionOption": return new ActionOptionCollection();
				case "AuthorizationContext": return new AuthorizationContextCollection();
				case "Claim": return new ClaimCollection();
				case "FilterContext": return new FilterContextCollection();
				default: return null;
			}
        }

		#endregion
		#region Properties
        
		/// <summary>
		/// Lazy builds the instance on the first read of Current and returns that same object on
		/// every later read.
		/// </summary>
		private static readonly Lazy<ResourceFactory> _Current = new Lazy<ResourceFactory>(() => { return new ResourceFactory(); });
		/// <summary>Gets an instance of this class.</summary>
        public static ResourceFactory Current { get { return _Current.Value; } }

		#endregion
	}
}
