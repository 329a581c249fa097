/*
 * Forwards string lookups to an exchangeable IResourceProvider, adding a default group of null and
 * an optional culture. With no provider set, every overload returns the key unchanged.
 */
using System.Globalization;
using System.Text;
using System.Resources;

namespace Zendenia.Resources
{
	public class ResourceManager
	{
		#region IResourceProvider

		public IResourceProvider ResourceProvider { get; set; }

		public string GetString(string key)
		{
			// Without a provider the caller gets the raw key back instead of an exception. For
			// example, GetString("LoadErrorTitle") returns "LoadErrorTitle".
			if (ResourceProvider != null)
				return ResourceProvider.GetString(null, key);
			return key;
		}
		public string GetString(string key, CultureInfo culture)
		{
			if (ResourceProvider != null)
				return ResourceProvider.GetString(null, key, culture);
			return key;
		}

		public string GetString(string group, string key)
		{
			if (ResourceProvider != null)
				return ResourceProvider.GetString(group, key);
			return key;
		}
		public string GetString(string group, string key, CultureInfo culture)
		{
			if (ResourceProvider != null)
				return ResourceProvider.GetString(group, key, culture);
			return key;
		}

		#endregion

		#region Public

		public override string ToString()
		{
			// Reports the interface's full name, not the type of the provider actually assigned.
			return "ResourceManager - " + typeof(IResourceProvider).FullName;
		}

		#endregion

		#region Constructors

		public ResourceManager(IResourceProvider resourceProvider)
		{
			this.ResourceProvider = resourceProvider;
		}

		#endregion
	}
}
