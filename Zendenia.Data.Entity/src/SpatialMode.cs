namespace Zendenia.Data.Entity
{
	/// <summary>
	/// The form in which a spatial value of the database is read into a Geography or Geometry:
	/// well-known binary, GML or well-known text.
	/// </summary>
	public enum SpatialMode
	{
		Binary = 0,
		Gml = 1,
		Text = 2
	}
}
