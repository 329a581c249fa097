using System;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1.ConfigModel
{
	/// <summary>
	/// Creates the configuration entities and lists by resource name.
	/// </summary>
	public class ResourceManager : IResourceFactory
	{
		#region Methods

		/// <summary>Creates an entity of the resource.</summary>
		public object CreateItem(string resource, DataRowState? dataRowState)
		{
			switch (resource)
			{
				case "FilterContext": return new FilterContext(false, dataRowState);
				case "ServerConnection": return new ServerConnection(false, dataRowState);
				case "UserConfiguration": return new UserConfiguration(false, dataRowState);
				default: return null;
			}
		}
		/// <summary>Creates a list of the resource.</summary>
		public object CreateItems(string resource)
		{
			switch (resource)
			{
				case "FilterContext": return new FilterContextCollection();
				case "ServerConnection": return new ServerConnectionCollection();
				case "UserConfiguration": return new UserConfigurationCollection();
				default: return null;
			}
		}

		#endregion
		#region Properties

		private static readonly Lazy<ResourceManager> _Current = new Lazy<ResourceManager>(() => new ResourceManager());
		/// <summary>Gets the instance of this class.</summary>
		public static ResourceManager Current { get { return _Current.Value; } }

		#endregion
	}
}
