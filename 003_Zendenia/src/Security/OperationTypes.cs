using System;

namespace Zendenia.Security
{
	/// <summary>
	/// The operations of <see cref="Operations"/> as flags, one bit each. The groups are unions of
	/// them: join and special permission together with the resource operations make up All.
	/// </summary>
	[Flags]
	public enum OperationTypes
	{
		None = 0,
		DeleteItems = 0x0001,
		NewItems = 0x0002,
		GetItems = 0x0004,
		GetItemsMetadata = 0x0008,
		AddItems = 0x0010,
		UpdateItems = 0x0020,
		UpdateItemValues = 0x0040,
		SaveItems = 0x0080,
		Execute = 0x0100,
		/// <summary>
		/// Reading the metadata of items, which a join with another resource needs.
		/// </summary>
		JoinPermission = GetItemsMetadata,
		/// <summary>
		/// Running a command on the resource.
		/// </summary>
		SpecialPermission = Execute,
		/// <summary>
		/// Creating, reading, changing, saving and deleting the items of a resource.
		/// </summary>
		ResourceOperations = DeleteItems | NewItems | GetItems | AddItems | UpdateItems | UpdateItemValues | SaveItems,
		All = JoinPermission | SpecialPermission | ResourceOperations
	}
}
