/*
 * Holds one named numeric point of a chart, with an optional category, and raises a change
 * notification only when a setter actually changes a field. Copy creates an empty instance and
 * imports into it. Import writes the backing fields directly, bypassing the setters' validation
 * and notifications, and then hands over to EntityManager.AfterImportItem. AcceptChanges passes
 * the object to EntityManager only while it is dirty.
 */
using System.Linq;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Serialization;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a chart item data value.
	/// </summary>
	/// <remarks>
	/// The ChartItemDataValue class represents a chart item data value.
	/// </remarks>
	public class ChartItemDataValue : BusinessBase
	{
		#region Fields

		/// <summary>
		/// Name and Category start as empty strings and Value as null, so a value that was never
		/// set is left out of aggregations.
		/// </summary>
		private string _Name = string.Empty;
		private double? _Value = null;
		private string _Category = string.Empty;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		/// <remarks>
		/// The Name property gets or sets the name.
		/// </remarks>
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				// The incoming text is replaced by the result of ValidationManager.GetValidString
				// before the comparison, so both the equality check and the stored field use that
				// result.
				value = ValidationManager.GetValidString(value);
				if (_Name == value)
					return;
				_Name = value;
				OnPropertyChanged(nameof(Name));
			}
		}

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value
		/// <remarks>
		/// The Value property gets or sets the value.
		/// </remarks>
		public double? Value
		{
			get
			{
				return _Value;
			}
			set
			{
				// This is nullable comparison: null equals null, so assigning null twice raises
				// only one notification.
				if (_Value == value)
					return;
				_Value = value;
				OnPropertyChanged(nameof(Value));
			}
		}

		/// <summary>
		/// Gets or sets the value category.
		/// </summary>
		/// <value>The value category.</value
		/// <remarks>
		/// The Category property gets or sets the value category.
		/// </remarks>
		public string Category
		{
			get
			{
				return _Category;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				if (_Category == value)
					return;
				_Category = value;
				OnPropertyChanged(nameof(Category));
			}
		}

		#endregion
		#region Methods

		/// <summary>
		/// Accepts changes to a business object's properties.
		/// Call this method when all changes are saved and the object is persistent, for example, committed to
		/// the data context.
		/// </summary>
		/// <remarks>
		/// The AcceptChanges method accepts changes to a business object's properties.
		/// </remarks>
		public void AcceptChanges()
		{
			AcceptChanges(null);
		}

		/// <summary>
		/// Accepts changes to a business object's properties.
		/// Call this method when all changes are saved and the object is persistent, for example, committed to
		/// the data context.
		/// </summary>
		/// <param name="acceptChangesSettings">A settings object whose properties affect the AcceptChanges behavior.</param>
		/// <remarks>
		/// The AcceptChanges method accepts changes to a business object's properties.
		/// </remarks>
		public void AcceptChanges(AcceptChangesSettings acceptChangesSettings)
		{
			// A clean object is left alone; a missing settings object is replaced by a default one
			// only on the dirty path.
			if (DataRowStateIsDirty)
			{
				if (acceptChangesSettings == null)
					acceptChangesSettings = new AcceptChangesSettings();
				EntityManager.AcceptItemChanges(this, acceptChangesSettings);
			}
		}

		/// <summary>
		/// Creates a copy of the current object.
		/// </summary>
		/// <returns>ChartItemDataValue</returns>
		/// <remarks>
		/// The Copy method creates a copy of the current object.
		/// </remarks>
		public ChartItemDataValue Copy()
		{
			return Copy(null);
		}

		/// <summary>
		/// Creates a copy of the current object.
		/// </summary>
		/// <param name="copySettings">A settings object whose properties affect the Copy behavior.</param>
		/// <returns>ChartItemDataValue</returns>
		/// <remarks>
		/// The Copy method creates a copy of the current object.
		/// </remarks>
		public ChartItemDataValue Copy(CopySettings copySettings)
		{
			// The new instance starts with the field defaults, and whatever Import copies replaces
			// them.
			var fResult = new ChartItemDataValue();
			fResult.Import(this, copySettings);
			return fResult;
		}

		/// <summary>
		/// Imports values from a ChartItemDataValue object.
		/// </summary>
		/// <param name="item">ConfigurationProperty item.</param>
		/// <remarks>
		/// The Import method imports values from a ChartItemDataValue object.
		/// </remarks>
		public void Import(ChartItemDataValue item)
		{
			Import(item, null);
		}

		/// <summary>
		/// Imports values from a ChartItemDataValue object.
		/// </summary>
		/// <param name="item">ConfigurationProperty item.</param>
		/// <param name="copySettings">A settings object whose properties affect the import behavior.</param>
		/// <remarks>
		/// The Import method imports values from a ChartItemDataValue object.
		/// </remarks>
		public void Import(ChartItemDataValue item, CopySettings copySettings)
		{
			// A null source leaves this object untouched and also skips AfterImportItem.
			if (item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			// With FieldCopyOption set to None the three fields keep their current values, yet
			// AfterImportItem still runs.
			if (copySettings.FieldCopyOption != FieldCopyOptions.None)
			{
				this._Name = item.Name;
				this._Value = item.Value;
				this._Category = item.Category;
			}
			EntityManager.AfterImportItem(this, item, copySettings);
		}

		/// <summary>Returns a string that represents the current object.</summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// Returns Name, so an item whose name was never set shows as an empty string.
			return Name;
		}
		#endregion
	}
}
