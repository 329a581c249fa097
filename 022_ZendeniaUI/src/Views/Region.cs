/*
 * Holds a region's name and manager, and reads a region name from a string parameter dictionary.
 */
using System.Collections.Generic;
using MvvmCross.Platform;

namespace Zendenia.UI.Views
{
	public class Region
	{
		#region Members

		public const string RegionNameParameter = "RegionName";

		#endregion

		#region Properties

		public string Name { get; set; }
		public IRegionManager RegionManager { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// Returns null when the dictionary is null or has no RegionName key.
		/// </summary>
		public static string GetRegionName(IDictionary<string, string> index)
		{
			if (index == null)
				return null;
			if (!index.ContainsKey(RegionNameParameter))
				return null;
			return index[RegionNameParameter];
		}

		#endregion

	}
}
