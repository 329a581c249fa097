/*
 * Builds lists of ChartItem objects, either fully described or as blank placeholders. Both paths
 * go through the four-argument Add, which sets the item up through property initializers and
 * appends it with the base collection's Add.
 */
using Zendenia.Business;
using Zendenia.Serialization;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a collection of chart items.
	/// </summary>
	/// <remarks>
	/// The ChartItemCollection class represents a collection of chart items.
	/// </remarks>
	public class ChartItemCollection : BusinessBaseCollection<ChartItem>
	{
		#region Methods

		/// <summary>
		/// Adds an item to the ChartItemCollection.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="seriesTitle">The series title.</title>
		/// <param name="verticalAxisTitle">The vertical axis title.</param>
		/// <param name="chartItemData">The chart item data.</param>
		/// <returns>ChartItem.</returns>
		/// <remarks>
		/// The Add method adds an item to the ChartItemCollection.
		/// </remarks>
		public ChartItem Add(string name, string seriesTitle, string verticalAxisTitle, ChartItemData chartItemData)
		{
			var fItem = new ChartItem()
			{
				Name = name,
				SeriesTitle = seriesTitle,
				VerticalAxisTitle = verticalAxisTitle,
				ChartItemData = chartItemData
			};
			// There is no check on the name, so adding the same name twice yields two entries.
			Add(fItem);
			return fItem;
		}

		/// <summary>
		/// Adds a non initilized item to the ChartItemCollection.
		/// </summary>
		/// <remarks>
		/// The AddEmptyItem method adds a non initilized item to the ChartItemCollection.
		/// </remarks>
		public void AddEmptyItem()
		{
			// The item gets empty titles and no ChartItemData, so it reports IsVisible false and a
			// null MaxValue and TotalSum until data is assigned.
			Add(string.Empty, string.Empty, string.Empty, null);
		}

		#endregion

		#region Static

		/// <summary>
		/// Returns a ChartItemCollection with a specified number of empty ChartItem items.
		/// </summary>
		/// <param name="count">The number of item in the collection.</param>
		/// <returns>ChartItemCollection</returns>
		/// <remarks>
		/// The GetChartItems method returns a ChartItemCollection with a specified number of empty ChartItem items.
		/// </remarks>
		public static ChartItemCollection GetChartItems(int count)
		{
			var fResult = new ChartItemCollection();
			// A count of zero or below skips the loop and returns an empty collection;
			// GetChartItems(3) returns three blank items.
			for (int i = 0; i < count; i++)
				fResult.AddEmptyItem();
			return fResult;
		}

		#endregion

	}
}
