/*
 * Keeps sensor readings and updates them by name. UpdateSensor sets the value and the time stamp
 * through the reading's validating setters, so the stored data may differ from the arguments. An
 * unknown name changes nothing and returns null.
 */
using System;
using System.Linq;
using Zendenia.Business;

namespace Zendenia.LogManager.Data
{
	/// <summary>
	/// A collection of sensors with values.
	/// </summary>
	public class SensorValueCollection : System.Collections.ObjectModel.Collection<SensorValue>
	{
		#region Public Methods

		/// <summary>
		/// Finds a sensor based on its name.
		/// </summary>
		/// <param name="name">The name of the sensor.</param>
		public SensorValue FindSensor(string name)
		{
			// The first entry whose name matches, ignoring case, is returned, or null when none
			// matches.
			return this.Where(o => o.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
		}

		/// <summary>
		/// Updates the value of a sensor.
		/// </summary>
		/// <param name="name">The name of the sensor.</param>
		/// <param name="value">The new value of the sensor.</param>
		/// <param name="valueTimeStamp">The time stamp of the new value.</param>
		public SensorValue UpdateSensor(string name, string value, DateTime? valueTimeStamp)
		{
			var o = FindSensor(name);
			if (o == null) return null;
			o.Value = value;
			o.ValueTimeStamp = valueTimeStamp;
			return o;
		}

		#endregion
	}
}
