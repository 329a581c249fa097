/*
 * A list of chart values where each entry is found by name, ignoring case, through FindItem;
 * AddOrUpdate, Remove and Update all locate their target that way. GetValue reduces the numeric
 * values, optionally only those of one category, to a single sum, average, maximum or minimum. It
 * returns null when there is nothing to aggregate. Serialize and Deserialize convert the
 * collection to and from JSON through the serializer managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Serialization;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a collection of chart item data values.
	/// </summary>
	/// <remarks>
	/// The ChartItemDataValueCollection class represents a collection of chart item data values.
	/// </remarks>
	public class ChartItemDataValueCollection : BusinessBaseCollection<ChartItemDataValue>
	{
		#region Methods

		/// <summary>
		/// Adds or updates a chart item data value item to the ChartItemDataValueCollection.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</value>
		/// <returns>ChartItemDataValue</returns>
		/// <remarks>
		/// The AddOrUpdate method adds or updates a chart item data value item to the ChartItemDataValueCollection.
		/// </remarks>
		public ChartItemDataValue AddOrUpdate(string name, double? value)
		{
			return AddOrUpdate(name, value, null);
		}

		/// <summary>
		/// Adds or updates a chart item data value item to the ChartItemDataValueCollection.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</value>
		/// <param name="category">The value category.</value>
		/// <returns>ChartItemDataValue</returns>
		/// <remarks>
		/// The AddOrUpdate method adds or updates a chart item data value item to the ChartItemDataValueCollection.
		/// </remarks>
		public ChartItemDataValue AddOrUpdate(string name, double? value, string category)
		{
			// A null, empty or whitespace name returns null and leaves the collection unchanged.
			if (string.IsNullOrWhiteSpace(name)) return null;
			var fItem = this.FindItem(name);
			if (fItem != null)
			{
				// Name is reassigned with the caller's spelling (after validation), so
				// AddOrUpdate("sales", 5) on an item named "Sales" renames it. Category is
				// overwritten too, so the two-argument overload replaces an earlier category with
				// null passed through the Category setter.
				fItem.Name = name;
				fItem.Value = value;
				fItem.Category = category;
			}
			else
			{
				fItem = new ChartItemDataValue()
				{
					Name = name,
					Value = value,
					Category = category
				};
				// New names are appended at the end. Items added directly through the base Add can
				// share a name, and then only the first of them is reachable by name.
				Add(fItem);
			}
			return fItem;
		}

		/// <summary>
		/// Returns the first ChartItemDataValue which name match the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>The first ChartItemDataValue which name match the specified name.</returns>
		/// <remarks>
		/// The FindItem method returns the first ChartItemDataValue which name match the specified name.
		/// </remarks>
		public ChartItemDataValue FindItem(string name)
		{
			if (string.IsNullOrWhiteSpace(name)) return null;
			// Uses a case-insensitive ordinal match; when several items match, the earliest in the
			// collection wins.
			return this.Where(m => (Zendenia.Serialization.StringExtension.Equals(m.Name, name, true, System.StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
		}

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
			return this.GetValue(aggregationOperator, null);
		}

		/// <summary>
		/// Gets an aggregated value of all values in the ChartItemDataValueCollection that match the specified value category.
		/// </summary>
		/// <param name="aggregationOperator">An AggregationOperator to apply to the data collection.</param>
		/// <param name="category">A data value category.</param>
		/// <returns>System.Nullable&lt;System.Double&gt;</returns>
		/// <remarks>
		/// The GetValue method gets an aggregated value of all values in the ChartItemDataValueCollection that match the specified value category.
		/// </remarks>
		public double? GetValue(AggregationOperator aggregationOperator, string category)
		{
			double[] fNativeValues;
			// Values without a number are dropped before aggregating. The category filter uses
			// plain == on the stored Category, so unlike name lookup it is case-sensitive.
			// Example: values 3 (A), 5 (A), null (A) and 7 (B) give a Sum of 8 for "A" and 15 with
			// no category.
			if (string.IsNullOrWhiteSpace(category))
				fNativeValues = this.Where(m => (m.Value.HasValue)).Select(m => m.Value.Value).ToArray();
			else
				fNativeValues = this.Where(m => (m.Value.HasValue) && m.Category == category).Select(m => m.Value.Value).ToArray();
			// Returns null rather than 0 when nothing qualifies, which also keeps Average, Max and
			// Min from running on an empty array.
			if (fNativeValues.Length == 0)
				return null;
			switch (aggregationOperator)
			{
				case AggregationOperator.Sum:
					return fNativeValues.Sum();
				case AggregationOperator.Average:
					return fNativeValues.Average();
				case AggregationOperator.Max:
					return fNativeValues.Max();
				case AggregationOperator.Min:
					return fNativeValues.Min();
				default:
					throw new ArgumentException("Invalid aggregation operator");
			}
		}

		/// <summary>
		/// Removes the first item in the ChartItemDataValueCollection which name match the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>System.Boolean</returns>
		/// <remarks>
		/// The Remove method removes the first item in the ChartItemDataValueCollection which name match the specified name.
		/// </remarks>
		public bool Remove(string name)
		{
			var fItem = this.FindItem(name);
			// The && short-circuits, so a name with no match returns false without calling the
			// base Remove.
			return fItem != null && this.Remove(fItem);
		}

		/// <summary>
		/// Removes the first items in the ChartItemDataValueCollection which name match the specified names.
		/// </summary>
		/// <param name="names">The names.</param>
		/// <remarks>
		/// The Remove method removes the first items in the ChartItemDataValueCollection which name match the specified names.
		/// </remarks>
		public void Remove(IEnumerable<string> names)
		{
			if (names == null)
				return;
			// Each occurrence of a name removes at most one item, so a name listed twice removes
			// two entries with that name if both exist. A null or blank element removes nothing,
			// because FindItem returns null for it.
			foreach (var fName in names)
				this.Remove(fName);
		}

		/// <summary>
		/// Updates the first ChartItemDataValue in the ChartItemDataValueCollection which name match the specified name.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>System.Boolean</returns>
		/// <remarks>
		/// The Update method updates the first ChartItemDataValue in the ChartItemDataValueCollection which name match the specified name.
		/// </remarks>
		public bool Update(string name, double? value)
		{
			var fItem = this.FindItem(name);
			if (fItem != null)
			{
				// Only Value changes; Name and Category keep their content, and a name with no
				// match returns false instead of adding an item.
				fItem.Value = value;
				return true;
			}
			else
				return false;
		}

		#endregion

		#region Static

		/// <summary>
		/// Deserializes a serialized ChartItemDataValueCollection.
		/// </summary>
		/// <param name="value">A JSON string.</param>
		/// <returns>ChartItemDataValueCollection</returns>
		/// <remarks>
		/// The Deserialize method deserializes a serialized ChartItemDataValueCollection,
		/// which have been serialized to JSON using the Serialize method.
		/// </remarks>
		public static ChartItemDataValueCollection Deserialize(string value)
		{
			// The lambda is passed to TryDeserialize as the factory for an empty collection.
			return Zendenia.Serialization.SerializerManager.Current.TryDeserialize<ChartItemDataValueCollection>(value, () => new ChartItemDataValueCollection());
		}

		/// <summary>
		/// Serializes the current ChartItemDataValueCollection to JSON.
		/// </summary>
		/// <returns>System.String</returns>
		/// <remarks>
		/// The Serialize method serializes the current ChartItemDataValueCollection to JSON.
		/// </remarks>
		public string Serialize()
		{
			return Serialize(this);
		}

		/// <summary>
		/// Serializes a ChartItemDataValueCollection to JSON.
		/// </summary>
		/// <param name="item">A ChartItemDataValueCollection.</param>
		/// <returns>System.String</returns>
		/// <remarks>
		/// The Serialize method serializes a ChartItemDataValueCollection to JSON.
		/// </remarks>
		public static string Serialize(ChartItemDataValueCollection item)
		{
			// Goes through the UI serializer manager's business-object method, while Deserialize
			// uses the Zendenia.Serialization manager.
			return Zendenia.UI.Serialization.SerializerManager.Current.SerializeBusinessObject(item);
		}
		#endregion

	}
}
