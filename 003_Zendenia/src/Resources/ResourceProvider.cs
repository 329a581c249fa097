/*
 * Resolves every group and key against the Properties.Resources manager, ignoring both arguments;
 * ResourceProviderBase handles the lookup and the fallbacks.
 */
using System.Resources;

namespace Zendenia.Resources
{
	public class ResourceProvider : ResourceProviderBase
	{
		#region IResourceProvider

		protected override System.Resources.ResourceManager GetResourceManager(string group, string key)
		{
			return Properties.Resources.ResourceManager;
		}

		#endregion

		#region Public

		public override string ToString()
		{
			return "ResourceManager - Zendenia";
		}

		#endregion
	}
}
