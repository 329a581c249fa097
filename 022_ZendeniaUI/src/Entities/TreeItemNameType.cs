namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Defines tree item name types.
	/// </summary>
	public enum TreeItemNameType
	{
		/// <summary>
		/// Represents tree item names.
		/// </summary>
		Name = 0,
		/// <summary>
		/// Represents tree item full names.
		/// </summary>
		FullName,
		/// <summary>
		/// Represents tree item codes.
		/// </summary>
		Code,
		/// <summary>
		/// Represents tree item id's.
		/// </summary>
		Id,
	}
}
