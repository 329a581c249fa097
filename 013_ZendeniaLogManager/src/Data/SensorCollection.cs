/*
 * Keeps sensor definitions in insertion order. AddSensor builds a Sensor from a name and a
 * description and appends it without checking for an existing name, so duplicates are kept.
 */
using Zendenia.Business;

namespace Zendenia.LogManager.Data
{
	/// <summary>
	/// A collection of sensors.
	/// </summary>
	public class SensorCollection : System.Collections.ObjectModel.Collection<Sensor>
	{
		#region Public Methods

		/// <summary>
		/// Creates a sensor item and adds it to the collection.
		/// </summary>
		/// <param name="name">The name of the sensor.</param>
		/// <param name="description">The description of the sensor.</param>
		public void AddSensor(string name, string description)
		{
			var o = new Sensor
			{
				Name = name,
				Description = description
			};
			this.Add(o);
		}

		#endregion
	}
}
