using System;

namespace Zendenia.CodeGenerator.Security
{
	/// <summary>
	/// Bit flags that combine; each single operation has its own bit, and group values are unions.
	/// </summary>
	[Flags]
	public enum OperationTypes
	{
		/// <summary>
		/// Zero permits nothing; testing HasFlag(None) is always true.
		/// </summary>
		None = 0,

		/// <summary>
		/// Allow member to delete an item.
		/// </summary>
		DeleteItem = 0x0000_0001,

		/// <summary>
		/// Allow member to delete items.
		/// </summary>
		DeleteItems = 0x0000_0002,

		/// <summary>
		/// Allow member to delete a group of items.
		/// </summary>
		DeleteGroup = DeleteItem | DeleteItems,

		/// <summary>
		/// Allow member to get a new item.
		/// </summary>
		NewItem = 0x0000_0004,

		/// <summary>
		/// Allow member to get new items.
		/// </summary>
		NewItems = 0x0000_0008,

		/// <summary>
		/// Allow member to get a group of new items.
		/// </summary>
		NewGroup = NewItem | NewItems,

		/// <summary>
		/// Allow member to get an item.
		/// </summary>
		GetItem = 0x0000_0010,

		/// <summary>
		/// Allow member to get items.
		/// </summary>
		GetItems = 0x0000_0020,

		/// <summary>
		/// Counting is its own bit and is only part of GetGroup, not ItemGroup.
		/// </summary>
		GetItemCount = 0x0000_0040,

		/// <summary>
		/// Allow member to get a group of items.
		/// </summary>
		GetGroup = GetItem | GetItems | GetItemCount,

		/// <summary>
		/// Allow member to add an item.
		/// </summary>
		AddItem = 0x0000_0100,

		/// <summary>
		/// Allow member to add items.
		/// </summary>
		AddItems = 0x0000_0200,

		/// <summary>
		/// Allow member to add a group of items.
		/// </summary>
		AddGroup = AddItem | AddItems,

		/// <summary>
		/// Allow member to update an item.
		/// </summary>
		UpdateItem = 0x0000_0400,

		/// <summary>
		/// Allow member to update items.
		/// </summary>
		UpdateItems = 0x0000_0800,

		/// <summary>
		/// Allow member to update item values.
		/// </summary>
		UpdateItemValues = 0x0000_1000,

		/// <summary>
		/// Allow member to update items values.
		/// </summary>
		UpdateItemsValues = 0x0000_2000,

		/// <summary>
		/// Covers all four update bits, 0x0400 through 0x2000, giving 0x3C00.
		/// </summary>
		UpdateGroup = UpdateItem | UpdateItems | UpdateItemValues | UpdateItemsValues,

		/// <summary>
		/// Allow member to save a group of items.
		/// </summary>
		SaveItems = 0x0000_4000,
		
		/// <summary>
		/// Allow member to execute function.
		/// </summary>
		Execute = 0x0000_8000,

		/// <summary>
		/// Single-item operations only: 0x0001|0x0004|0x0010|0x0100|0x0400|0x1000|0x8000 = 0x9515.
		/// </summary>
		ItemGroup = DeleteItem | NewItem | GetItem | AddItem | UpdateItem | UpdateItemValues | Execute,

		/// <summary>
		/// Every defined bit: 0x007F|0x3F00|0x4000|0x8000 = 0xFF7F, so bit 0x0080 is unused.
		/// </summary>
		All = DeleteGroup | NewGroup | GetGroup | AddGroup | UpdateGroup | SaveItems | Execute
	}
}
