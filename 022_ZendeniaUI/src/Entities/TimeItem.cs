/*
 * Records a named, typed entry stamped with a UTC time, optionally carrying any object and a
 * context string. The setters skip unchanged values, raise change notifications and validate
 * strings first. The Time setter normalizes through ValidationManager with DateTimeKind.Utc, and
 * the getter also passes the field through validation. Copy creates a fresh instance and calls
 * Import, which writes the backing fields directly, without notifications, before
 * EntityManager.AfterImportItem runs.
 */
using System;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Serialization;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a time item.
	/// </summary>
	/// <remarks>
	/// The TimeItem class represents a time item.
	/// </remarks>
	public sealed class TimeItem : BusinessBase
	{
		#region Fields
		/// <summary>
		/// Id and TypeId start as null, while Name starts as an empty string.
		/// </summary>
		private string _Id;
		private string _TypeId;
		private string _Name = string.Empty;
		/// <summary>
		/// A new item is stamped with the UTC time of its construction until Time is set.
		/// </summary>
		private DateTime _Time = DateTime.UtcNow;
		/// <summary>
		/// DataItem holds any object by reference, and DataItemContext holds a string that goes
		/// with it.
		/// </summary>
		private object _DataItem;
		private string _DataItemContext;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the identity.
		/// </summary>
		/// <value>The identity.</value
		/// <remarks>
		/// The Id property gets or sets the identity.
		/// </remarks>
		public string Id
		{
			get
			{
				return _Id;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				if (_Id == value)
					return;
				_Id = value;
				OnPropertyChanged(nameof(Id));
			}
		}

		/// <summary>
		/// Gets or sets the type identity.
		/// </summary>
		/// <value>The type identity.</value
		/// <remarks>
		/// The TypeId property gets or sets the type identity.
		/// </remarks>
		public string TypeId
		{
			get
			{
				return _TypeId;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				if (_TypeId == value)
					return;
				_TypeId = value;
				OnPropertyChanged(nameof(TypeId));
			}
		}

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
				value = ValidationManager.GetValidString(value);
				if (_Name == value)
					return;
				_Name = value;
				OnPropertyChanged(nameof(Name));
			}
		}

		/// <summary>
		/// Gets or sets the time.
		/// </summary>
		/// <value>The time.</value
		/// <remarks>
		/// The Time property gets or sets the time.
		/// </remarks>
		public DateTime Time
		{
			get
			{
				// Every read passes the stored field through GetValidDateTime, so callers see the
				// validated form rather than the raw field.
				return ValidationManager.GetValidDateTime(_Time);
			}
			set
			{
				// The value is normalized through GetValidUniversalDateTime with DateTimeKind.Utc
				// before the comparison, and only that normalized value is stored.
				value = ValidationManager.GetValidUniversalDateTime(value, DateTimeKind.Utc);
				if (_Time == value)
					return;
				_Time = value;
				OnPropertyChanged(nameof(Time));
			}
		}

		/// <summary>
		/// Gets or sets the object.
		/// </summary>
		/// <value>The object.</value>
		/// <remarks>
		/// The DataItem property gets or sets the object.
		/// </remarks>
		public object DataItem
		{
			get
			{
				return _DataItem;
			}
			set
			{
				// There is no equality check, so every assignment, even of the same object, stores
				// the value and calls OnPropertyChanged. It is the only setter here that passes
				// extra arguments to OnPropertyChanged.
				_DataItem = value;
				OnPropertyChanged(nameof(DataItem), true, false);
			}
		}

		/// <summary>
		/// Gets or sets the object context.
		/// </summary>
		/// <value>The object context.</value
		/// <remarks>
		/// The DataItemContext property gets or sets the object context.
		/// </remarks>
		public string DataItemContext
		{
			get
			{
				return _DataItemContext;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				if (_DataItemContext == value)
					return;
				_DataItemContext = value;
				OnPropertyChanged(nameof(DataItemContext));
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
			// The settings default only on the dirty path; a clean item returns without touching
			// EntityManager.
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
		/// <returns>TimeItem</returns>
		/// <remarks>
		/// The Copy method creates a copy of the current object.
		/// </remarks>
		public TimeItem Copy()
		{
			return Copy(null);
		}

		/// <summary>
		/// Creates a copy of the current object.
		/// </summary>
		/// <param name="copySettings">A settings object whose properties affect the Copy behavior.</param>
		/// <returns>TimeItem</returns>
		/// <remarks>
		/// The Copy method creates a copy of the current object.
		/// </remarks>
		public TimeItem Copy(CopySettings copySettings)
		{
			// The copy starts with its own construction time, which Import overwrites with the
			// source time when fields are copied.
			var fResult = new TimeItem();
			fResult.Import(this, copySettings);
			return fResult;
		}

		/// <summary>
		/// Imports values from a TimeItem object.
		/// </summary>
		/// <param name="item">ConfigurationProperty item.</param>
		/// <remarks>
		/// The Import method imports values from a TimeItem object.
		/// </remarks>
		public void Import(TimeItem item)
		{
			Import(item, null);
		}

		/// <summary>
		/// Imports values from a TimeItem object.
		/// </summary>
		/// <param name="item">ConfigurationProperty item.</param>
		/// <param name="copySettings">A settings object whose properties affect the import behavior.</param>
		/// <remarks>
		/// The Import method imports values from a TimeItem object.
		/// </remarks>
		public void Import(TimeItem item, CopySettings copySettings)
		{
			// With a null source nothing is copied and AfterImportItem is not called.
			if (item == null)
				return;
			if (copySettings == null)
				copySettings = new CopySettings();
			if (copySettings.FieldCopyOption != FieldCopyOptions.None)
			{
				this._Id = item.Id;
				this._TypeId = item.TypeId;
				this._Name = item.Name;
				// The time is read through the source's validating getter and converted with
				// ToUniversalTime, then stored straight in the field, skipping this setter's
				// normalization and its notification.
				this._Time = item.Time.ToUniversalTime();
				// This is a reference assignment, so the copy and the source point to the same
				// DataItem object.
				this._DataItem = item.DataItem;
				this._DataItemContext = item.DataItemContext;
			}
			// Runs even when FieldCopyOption is None and the fields were left unchanged.
			EntityManager.AfterImportItem(this, item, copySettings);
		}

		/// <summary>Returns a string that represents the current object.</summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return Name;
		}
		#endregion
	}
}
