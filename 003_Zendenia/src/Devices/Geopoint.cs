namespace Zendenia.Devices
{
	/// <summary>
	/// Represents a physical location.
	/// </summary>
	public class Geopoint
	{
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets or sets the reference system that is used to interpret the altitude.
		/// </summary>
		public AltitudeReferenceSystem AltitudeReferenceSystem { get; set; }

		/// <summary>
		/// Gets or sets the geoshape type.
		/// </summary>
		public GeoshapeType GeoshapeType { get; set; }

		/// <summary>
		/// Gets the altitude
		/// </summary>
		public double Altitude { get; set; }

		/// <summary>
		/// Gets the latitude.
		/// </summary>
		public double Latitude { get; set; }

		/// <summary>
		/// Gets the lontitude.
		/// </summary>
		public double Longitude { get; set; }

		/// <summary>
		/// Gets the spatial reference ID.
		/// </summary>
		public uint SpatialReferenceId { get; set; }
		#endregion
	}
}
