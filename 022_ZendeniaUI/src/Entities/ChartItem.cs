/*
 * Describes one chart as titles plus a ChartItemData whose value collection supplies the numbers.
 * The read-only properties are recomputed from ChartItemData on each access, so they follow
 * changes to it without any stored state. Values is null only when ChartItemData is null, and
 * IsVisible and TotalSum key off that. MaxValue goes through the static GetValue, which aggregates
 * across several ChartItemData objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a chart item.
	/// </summary>
	/// <remarks>
	/// The ChartItem class represents a chart item.
	/// </remarks>
	public class ChartItem : BusinessBase
	{
		#region Constants

		/// <summary>
		/// A constant value defining the maximum value chart extra.
		/// </summary>
		public const double MaxExtraValue = 1.25;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		/// <remarks>
		/// The Name property gets or sets the name.
		/// </remarks>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the series title.
		/// </summary>
		/// <value>The series title.</value>
		/// <remarks>
		/// The SeriesTitle property gets or sets the series title.
		/// </remarks>
		public string SeriesTitle { get; set; }

		/// <summary>
		/// Gets or sets the vertical axis title.
		/// </summary>
		/// <value>The vertical axis title.</value>
		/// <remarks>
		/// The VerticalAxisTitle property gets or sets the vertical axis title.
		/// </remarks>
		public string VerticalAxisTitle { get; set; }

		/// <summary>
		/// Gets or sets the chart item data.
		/// </summary>
		/// <value>The chart item data.</value
		/// <remarks>
		/// The ChartItemData property gets or sets the chart item data.
		/// </remarks>
		public ChartItemData ChartItemData { get; set; }

		/// <summary>
		/// Gets a value indicating whether there are visible values.
		/// </summary>
		/// <value><c>true</c> if the chart item has data; otherwise, <c>false</c>.</value
		/// <remarks>
		/// The IsVisible property gets a value indicating whether there are visible values.
		/// </remarks>
		public bool IsVisible
		{
			get
			{
				// ChartItemData creates its value collection on first access, so this is true
				// whenever ChartItemData is set, even if the collection holds no values.
				if (Values == null)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Gets the max value.
		/// </summary>
		/// <value>The max value.</value
		/// <remarks>
		/// The MaxValue property gets the max value.
		/// </remarks>
		public double? MaxValue
		{
			get
			{
				// The maximum is scaled by MaxExtraValue: a maximum of 80 gives 80 × 1.25 = 100.
				// When ChartItemData is null or has no numeric values, GetValue returns null and
				// the lifted multiplication keeps the result null.
				return GetValue(AggregationOperator.Max, new ChartItemData[] { ChartItemData }) * MaxExtraValue;
			}
		}

		/// <summary>
		/// Gets the total sum.
		/// </summary>
		/// <value>The total sum.</value>
		/// <remarks>
		/// The TotalSum property gets the total sum.
		/// </remarks>
		public double? TotalSum
		{
			get
			{
				// Null when there is no ChartItemData; otherwise the sum of the values that have a
				// number, which is also null when none do.
				if (Values == null)
					return null;
				else
					return Values.GetValue(AggregationOperator.Sum);
			}
		}

		/// <summary>
		/// Gets the values.
		/// </summary>
		/// <value>The values.</value
		/// <remarks>
		/// The Values property gets the values.
		/// </remarks>
		public ChartItemDataValueCollection Values
		{
			get
			{
				if (ChartItemData == null)
					return null;
				else
					return ChartItemData.Values;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets an aggregated value from each item in the specified data collection.
		/// </summary>
		/// <param name="aggregationOperator">An AggregationOperator to apply to the data collection.</param>
		/// <param name="items">An enumerable collection of data items</param>
		/// <returns>System.Nullable&lt;System.Double&gt;</returns>
		/// <remarks>
		/// The GetValue method gets an aggregated value from each item in the specified data collection.
		/// </remarks>
		public static double? GetValue(AggregationOperator aggregationOperator, IEnumerable<ChartItemData> items)
		{
			// Each item is first reduced with the same operator, then the per-item results are
			// combined again. For Sum, Max and Min this equals aggregating all values together.
			// For Average it gives the mean of the per-item averages: items {2, 4} and {9} give (3
			// + 9) / 2 = 6, not 5.
			if (items == null)
				return null;
			var fNativeItems = new System.Collections.Generic.List<double>();
			foreach (var fItem in items)
			{
				// Null items, and items whose own aggregate is null because they have no numeric
				// values, are skipped rather than counted as zero.
				if (fItem != null)
				{
					var fValue = fItem.GetValue(aggregationOperator);
					if (fValue.HasValue)
						fNativeItems.Add(fValue.Value);
				}
			}
			// Returns null when nothing contributed, so callers can tell missing data from a real
			// 0.
			if (fNativeItems.Count == 0)
				return null;
			switch (aggregationOperator)
			{
				case AggregationOperator.Sum:
					return fNativeItems.Sum();
				case AggregationOperator.Average:
					return fNativeItems.Average();
				case AggregationOperator.Max:
					return fNativeItems.Max();
				case AggregationOperator.Min:
					return fNativeItems.Min();
				default:
					throw new ArgumentException("Invalid aggregation operator");
			}
		}

		#endregion
	}
}
