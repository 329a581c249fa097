/*
 * Holds a spatial value tagged with a coordinate system id, in binary, GML or text form, and turns
 * the GML and text forms to and from one compact string. Serialize writes "id.G.gml" or
 * "id.T.text" and Deserialize splits that string back apart into the same form. Binary values
 * never enter the string, so they do not survive a round trip.
 */
using System.Globalization;

namespace Zendenia.Data
{
	public class Geometry
	{
		#region Public Static Methods

		/// <summary>
		/// Reads what Serialize writes: "4326.G.&lt;gml&gt;" or "4326.T.POINT(1 2)". Any other text gives
		/// null.
		/// </summary>
		public static Geometry Deserialize(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
				return null;
			// The limit of three keeps dots inside the geometry text intact, so "4326.T.POINT(1.5
			// 2)" splits into "4326", "T" and "POINT(1.5 2)".
			var parts = value.Split(new[] { '.' }, 3);
			int coordinateSystemId;
			// The id is parsed with the invariant culture to match how Serialize formats it.
			if (parts.Length < 3 || !int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out coordinateSystemId))
				return null;
			if (parts[1] == "G")
				return FromGml(coordinateSystemId, parts[2]);
			if (parts[1] == "T")
				return FromText(coordinateSystemId, parts[2]);
			return null;
		}

        public static Geometry FromBinary(int coordinateSystemId, byte[] value)
        {
            return new Geometry() { CoordinateSystemId = coordinateSystemId, BinaryValue = value };
        }

        public static Geometry FromGml(int coordinateSystemId, string value)
        {
            return new Geometry() { CoordinateSystemId = coordinateSystemId, GmlValue = value };
        }

        public static Geometry FromText(int coordinateSystemId, string value)
        {
            return new Geometry() { CoordinateSystemId = coordinateSystemId, TextValue = value };
        }

		#endregion

		#region Public Methods

		public string Serialize()
		{
			// GML wins when both GML and text are set, and a geometry holding only binary data
			// serializes to null.
			if (!string.IsNullOrWhiteSpace(this.GmlValue))
				return this.CoordinateSystemId.ToString(CultureInfo.InvariantCulture) + ".G." + this.GmlValue;
			if (!string.IsNullOrWhiteSpace(this.TextValue))
				return this.CoordinateSystemId.ToString(CultureInfo.InvariantCulture) + ".T." + this.TextValue;
			return null;
		}

		#endregion

		#region Public Properties

		public int CoordinateSystemId { get; set; }
		public byte[] BinaryValue { get; set; }
		public string GmlValue { get; set; }
		public string TextValue { get; set; }

		#endregion
	}
}
