using System.Linq;

namespace Zendenia.Data
{
	/// <summary>
	/// None is the default.
	/// </summary>
	public enum RelationFieldInitializeOption
	{
		None,
		/// <summary>
		/// Use included fields
		/// </summary>
		Include,
		/// <summary>
		/// Exclude table fields from the included relation fields
		/// </summary>
		Remove
	}
}
