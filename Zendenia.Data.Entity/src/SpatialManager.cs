using System.Data.Entity.Spatial;

namespace Zendenia.Data.Entity
{
	/// <summary>
	/// Converts the spatial values of Entity Framework entities to the Geography and Geometry
	/// values of Zendenia.Data and back, as the code generator's EDMX import writes it.
	/// </summary>
	public static class SpatialManager
	{
		#region Public Static Methods

		/// <summary>
		/// Reads an entity value in the given form; null gives null.
		/// </summary>
		public static Geography GetGeography(DbGeography value, SpatialMode spatialMode)
		{
			if (value == null)
				return null;
			switch (spatialMode)
			{
				case SpatialMode.Gml:
					return Geography.FromGml(value.CoordinateSystemId, value.AsGml());
				case SpatialMode.Text:
					return Geography.FromText(value.CoordinateSystemId, value.AsText());
				default:
					return Geography.FromBinary(value.CoordinateSystemId, value.AsBinary());
			}
		}
		/// <summary>
		/// Builds the entity value from the first form the value holds: binary, GML, then text;
		/// null when it holds none.
		/// </summary>
		public static DbGeography GetEntityGeography(Geography value)
		{
			if (value == null)
				return null;
			if (value.BinaryValue != null)
				return DbGeography.FromBinary(value.BinaryValue, value.CoordinateSystemId);
			if (!string.IsNullOrWhiteSpace(value.GmlValue))
				return DbGeography.FromGml(value.GmlValue, value.CoordinateSystemId);
			if (!string.IsNullOrWhiteSpace(value.TextValue))
				return DbGeography.FromText(value.TextValue, value.CoordinateSystemId);
			return null;
		}
		/// <summary>
		/// Reads an entity value in the given form; null gives null.
		/// </summary>
		public static Geometry GetGeometry(DbGeometry value, SpatialMode spatialMode)
		{
			if (value == null)
				return null;
			switch (spatialMode)
			{
				case SpatialMode.Gml:
					return Geometry.FromGml(value.CoordinateSystemId, value.AsGml());
				case SpatialMode.Text:
					return Geometry.FromText(value.CoordinateSystemId, value.AsText());
				default:
					return Geometry.FromBinary(value.CoordinateSystemId, value.AsBinary());
			}
		}
		/// <summary>
		/// Builds the entity value from the first form the value holds: binary, GML, then text;
		/// null when it holds none.
		/// </summary>
		public static DbGeometry GetEntityGeometry(Geometry value)
		{
			if (value == null)
				return null;
			if (value.BinaryValue != null)
				return DbGeometry.FromBinary(value.BinaryValue, value.CoordinateSystemId);
			if (!string.IsNullOrWhiteSpace(value.GmlValue))
				return DbGeometry.FromGml(value.GmlValue, value.CoordinateSystemId);
			if (!string.IsNullOrWhiteSpace(value.TextValue))
				return DbGeometry.FromText(value.TextValue, value.CoordinateSystemId);
			return null;
		}

		#endregion
	}
}
