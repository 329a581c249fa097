/*
 * Wraps a chart's value collection and forwards aggregation requests to it. The collection is
 * created lazily on first read and then kept, so Values is never null and every caller shares the
 * same instance.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents chart item data.
	/// </summary>
	/// <remarks>
	/// The ChartItemData class represents chart item data.
	/// </remarks>
	public class ChartItemData : BusinessBase
	{
		#region Fields

		private ChartItemDataValueCollection _Values;

		#endregion

		#region Properties

		/// <summary>
		/// Gets a chart item data value collection.
		/// </summary>
		/// <value>The chart item data value collection.</value>
		/// <remarks>
		/// The Values property gets a chart item data value collection.
		/// </remarks>
		public ChartItemDataValueCollection Values
		{
			get
			{
				// The first read allocates the collection. There is no setter, so its contents can
				// change only through the returned collection.
				if (_Values == null)
					_Values = new ChartItemDataValueCollection();
				return _Values;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets an aggregated value of all values in the ChartItemDataValueCollection.
		/// </summary>
		/// <param name="aggregationOperator">An AggregationOperator to apply to the data collection.</param>
		/// <returns>System.Nullable&lt;System.Double&gt;</returns>
		/// <remarks>
		/// The GetValue method gets an aggregated value of all values in the ChartItemDataValueCollection.
		/// </remarks>
		public double? GetValue(AggregationOperator aggregationOperator)
		{
			// No category filter is passed, so every value that has a number takes part.
			return Values.GetValue(aggregationOperator);
		}

		#endregion
	}
}
