/*
 * Holds one sensor reading: a name, a text value and the time the value was taken. Every setter
 * passes its input through ValidationManager before storing it. The name and the value pass with a
 * limit argument of 50, and the time stamp passes with DateTimeKind.Utc. The time stamp getter
 * also passes the stored value through ValidationManager on every read.
 */
using System;
using Zendenia.Business;

namespace Zendenia.LogManager.Data
{
	/// <summary>
	/// A sensor with a value.
	/// </summary>
	public class SensorValue
	{
		#region Private Members

		private string _Name;
		private string _Value;
		private DateTime? _ValueTimeStamp;

		#endregion

		#region Private Methods

		#endregion

		#region Constructors

		/// <summary>
		///Initializes a new instance of the SensorValue class.
		/// </summary>
		public SensorValue()
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the name of the sensor.
		/// </summary>
		public string Name
		{
			get { return this._Name; }
			set
			{
				value = ValidationManager.GetValidString(value, false, 50);
				this._Name = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the sensor.
		/// </summary>
		public string Value
		{
			get { return this._Value; }
			set
			{
				value = ValidationManager.GetValidString(value, false, 50);
				this._Value = value;
			}
		}

		/// <summary>
		/// Gets or sets the time stamp of the value.
		/// </summary>
		public DateTime? ValueTimeStamp
		{
			get { return ValidationManager.GetValidDateTime(this._ValueTimeStamp); }
			set
			{
				value = ValidationManager.GetValidDateTime(value, DateTimeKind.Utc);
				this._ValueTimeStamp = value;
			}
		}

		#endregion
	}
}
