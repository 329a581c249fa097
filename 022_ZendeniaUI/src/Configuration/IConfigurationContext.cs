/*
 * Exposes the collection of regions that configuration code can work with.
 */
using Zendenia.UI.Views;

namespace Zendenia.UI.Configuration
{
	public interface IConfigurationContext
	{
		#region Public Properties

		RegionCollection Regions { get; }

		#endregion
	}
}
