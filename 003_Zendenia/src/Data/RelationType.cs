namespace Zendenia.Data
{
	/// <summary>
	/// Inner is the default join.
	/// </summary>
	public enum RelationType
	{
		/// <summary>
		/// Inner join operator
		/// </summary>
		Inner,
		/// <summary>
		/// Left outer join operator
		/// </summary>
		Left,
	}
}
