/*
 * Holds the region manager handed to the constructor and builds a region collection over it that
 * starts with a single "CenterContent" entry. Regions has a private setter that only the
 * constructor uses. RegionManager stays publicly settable, so replacing it later does not rebuild
 * Regions.
 */
using Zendenia.UI.Views;

namespace Zendenia.UI.Configuration
{
	/// <summary>
	/// Represents a configuration context.
	/// </summary>
	/// <remarks>
	/// The ConfigurationContext class represents a configuration context.
	/// </remarks>
	public class ConfigurationContext : IConfigurationContext
	{
		#region Properties

		/// <summary>
		/// Gets or sets a region manager.
		/// </summary>
		/// <value>The region manager.</value>
		/// <remarks>
		/// The RegionManager property gets or sets a region manager.
		/// </remarks>
		public IRegionManager RegionManager { get; set; }

		/// <summary>
		/// Backing field for Regions; it is assigned only once, by the constructor through the
		/// private setter.
		/// </summary>
		private RegionCollection _Regions;

		/// <summary>
		/// Gets the regions.
		/// </summary>
		/// <value>The regions.</value>
		/// <remarks>
		/// The Regions property gets the regions.
		/// </remarks>
		public RegionCollection Regions
		{
			get { return _Regions; }
			private set { _Regions = value; }
		}

		#endregion

		#region Methods

		/// <summary>Returns a string that represents the current object. </summary>
		/// <returns>A string that represents the current object. </returns>
		public override string ToString()
		{
			return "ConfigurationContext";
		}

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the ConfigurationContext class
		/// with the specified region manager.
		/// </summary>
		/// <param name="regionManager">A region manager</param>
		public ConfigurationContext(IRegionManager regionManager)
		{
			RegionManager = regionManager;
			// The collection is created with "CenterContent" as its constructor argument and then
			// given an entry under that same name with a null value, so the name is present from
			// the start.
			var fRegions = new RegionCollection("CenterContent", regionManager);
			fRegions.Add("CenterContent", null);
			Regions = fRegions;
		}

		#endregion
	}
}
