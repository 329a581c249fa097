/*
 * A general-purpose record with two text, two boolean, two date-time and two integer slots. Every
 * setter compares the new value against the current field and returns early when nothing changes,
 * so OnPropertyChanged fires only on a real change. The text setters first pass the value through
 * ValidationManager.GetValidString and compare that result instead.
 */
using System;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a generic data item.
	/// </summary>
	/// <remarks>
	/// The GenericDataItem class represents a generic data item.
	/// </remarks>
	public sealed class GenericDataItem : BusinessBase
	{
		#region Fields

		/// <summary>
		/// The text slots start as empty strings; all other slots are nullable and start as null,
		/// meaning no value.
		/// </summary>
		private string _TextValue1 = string.Empty;
		private string _TextValue2 = string.Empty;
		private bool? _BooleanValue1 = null;
		private bool? _BooleanValue2 = null;
		private DateTime? _DateTimeValue1 = null;
		private DateTime? _DateTimeValue2 = null;
		private long? _IntegerValue1 = null;
		private long? _IntegerValue2 = null;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets boolean value.
		/// </summary>
		/// <value>The boolean value.</value>
		/// <remarks>
		/// The BooleanValue1 property gets or sets boolean value.
		/// </remarks>
		public bool? BooleanValue1
		{
			get
			{
				return _BooleanValue1;
			}
			set
			{
				// Lifted nullable equality is used: null == null is true, so setting null on an
				// unset slot raises nothing, while false against null counts as a change.
				if (_BooleanValue1 == value)
					return;
				_BooleanValue1 = value;
				OnPropertyChanged(nameof(BooleanValue1));
			}
		}

		/// <summary>
		/// Gets or sets boolean value.
		/// </summary>
		/// <value>The boolean value.</value>
		/// <remarks>
		/// The BooleanValue2 property gets or sets boolean value.
		/// </remarks>
		public bool? BooleanValue2
		{
			get
			{
				return _BooleanValue2;
			}
			set
			{
				if (_BooleanValue2 == value)
					return;
				_BooleanValue2 = value;
				OnPropertyChanged(nameof(BooleanValue2));
			}
		}

		/// <summary>
		/// Gets or sets date time value.
		/// </summary>
		/// <value>The date time value.</value>
		/// <remarks>
		/// The DateTimeValue1 property gets or sets date time value.
		/// </remarks>
		public DateTime? DateTimeValue1
		{
			get
			{
				return _DateTimeValue1;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs only in Kind
				// counts as unchanged and is not stored.
				if (_DateTimeValue1 == value)
					return;
				_DateTimeValue1 = value;
				OnPropertyChanged(nameof(DateTimeValue1));
			}
		}

		/// <summary>
		/// Gets or sets date time value.
		/// </summary>
		/// <value>The date time value.</value>
		/// <remarks>
		/// The DateTimeValue2 property gets or sets date time value.
		/// </remarks>
		public DateTime? DateTimeValue2
		{
			get
			{
				return _DateTimeValue2;
			}
			set
			{
				if (_DateTimeValue2 == value)
					return;
				_DateTimeValue2 = value;
				OnPropertyChanged(nameof(DateTimeValue2));
			}
		}

		/// <summary>
		/// Gets or sets integer value.
		/// </summary>
		/// <value>The integer value.</value>
		/// <remarks>
		/// The IntegerValue1 property gets or sets integer value.
		/// </remarks>
		public long? IntegerValue1
		{
			get
			{
				return _IntegerValue1;
			}
			set
			{
				// Assigning the same long? value again does nothing.
				if (_IntegerValue1 == value)
					return;
				_IntegerValue1 = value;
				OnPropertyChanged(nameof(IntegerValue1));
			}
		}

		/// <summary>
		/// Gets or sets integer value.
		/// </summary>
		/// <value>The integer value.</value>
		/// <remarks>
		/// The IntegerValue2 property gets or sets integer value.
		/// </remarks>
		public long? IntegerValue2
		{
			get
			{
				return _IntegerValue2;
			}
			set
			{
				if (_IntegerValue2 == value)
					return;
				_IntegerValue2 = value;
				OnPropertyChanged(nameof(IntegerValue2));
			}
		}

		/// <summary>
		/// Gets or sets text value.
		/// </summary>
		/// <value>The text value.</value>
		/// <remarks>
		/// The TextValue1 property gets or sets text value.
		/// </remarks>
		public string TextValue1
		{
			get
			{
				return _TextValue1;
			}
			set
			{
				// Validation runs before the equality check, so two inputs that validate to the
				// same string raise no notification.
				value = ValidationManager.GetValidString(value);
				if (_TextValue1 == value)
					return;
				_TextValue1 = value;
				OnPropertyChanged(nameof(TextValue1));
			}
		}

		/// <summary>
		/// Gets or sets text value.
		/// </summary>
		/// <value>The text value.</value>
		/// <remarks>
		/// The TextValue2 property gets or sets text value.
		/// </remarks>
		public string TextValue2
		{
			get
			{
				return _TextValue2;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				if (_TextValue2 == value)
					return;
				_TextValue2 = value;
				OnPropertyChanged(nameof(TextValue2));
			}
		}

		#endregion
	}
}
