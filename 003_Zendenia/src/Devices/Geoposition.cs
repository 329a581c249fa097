using System;

namespace Zendenia.Devices
{
	/// <summary>
	/// Represents a geographic location that a device or service reports for its position.
	/// </summary>
	public class Geoposition
	{
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets a value, in meters, that defines the accuracy of the latitude and longitude properties.
		/// </summary>
		public double Accuracy { get; set; }

		/// <summary>
		/// Gets a value, in meters, that defines the accuracy of the Altitude property.
		/// </summary>
		public double? AltitudeAccuracy { get; set; }

		/// <summary>
		/// Gets a value, in degrees, that represents the current heading.
		/// </summary>
		public double? Heading { get; set; }

		/// <summary>
		/// Gets the geographic point.
		/// </summary>
		public Geopoint Point { get; set; }

		/// <summary>
		/// Gets the source of the position.
		/// </summary>
		public PositionSource PositionSource { get; set; }

		/// <summary>
		/// Gets the source of a position and the time when that position was calculated.
		/// </summary>
		public DateTimeOffset? PositionSourceTimestamp { get; set; }

		/// <summary>
		/// Gets a value, in meters per second, that represents the current speed.
		/// </summary>
		public double? Speed { get; set; }

		/// <summary>
		/// Gets the timestamp for the current position.
		/// </summary>
		public DateTimeOffset Timestamp { get; set; }
		#endregion
	}
}
