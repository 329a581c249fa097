using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Manages a tree.
	/// </summary>
	public static class TreeManager
	{
		#region Constants

		/// <summary>
		/// Provides a default name separator.
		/// </summary>
		public const string DefaultNameSeparator = "\\";

		#endregion

		#region Methods - Create

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="parentId">Defines the parent identity of the root items.</param>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(string parentId, params IItem[] value)
		{
			return CreateTree(parentId, value.AsEnumerable());
		}

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="parentId">Defines the parent identity of the root items.</param>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(string parentId, IEnumerable<IItem> value)
		{
			var items = new TreeItemCollection();
			items.AddItems(value, parentId);
			return items;
		}

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(params IParentItem[] value)
		{
			return CreateTree(value.AsEnumerable());
		}

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(IEnumerable<IParentItem> value)
		{
			var items = new TreeItemCollection();
			if (value != null)
			{
				// Settings are suspended on the root collection for the whole build and restored
				// when the manager is disposed.
				using (new BusinessCollectionSettingsManager(items, BusinessCollectionSettings.CreateSettingsNone()))
				{
					// Nested input needs no grouping; the hierarchy is copied as it stands.
					ProcessParent(value, items, string.Empty); //root items have no parent
				}
			}
			return items;
		}

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(params IChildItem[] value)
		{
			return CreateTree(value.AsEnumerable());
		}

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(IEnumerable<IChildItem> value)
		{
			var items = new TreeItemCollection();
			if (value != null)
			{
				// Sorting before grouping keeps each parent's children ordered by position then
				// name, e.g. positions 2, 1, 1 with names B, Z, A give A, Z, B. A null parent id
				// becomes an empty string so such records land in the root group; keys ignore
				// case.
				var groupedItems = value.OrderBy(o => o.DisplayPosition).ThenBy(o => o.Name).ToDictionaryCollection(o => o.ParentId ?? string.Empty, StringComparer.OrdinalIgnoreCase);
				using (new BusinessCollectionSettingsManager(items, BusinessCollectionSettings.CreateSettingsNone()))
				{
					ProcessParent(groupedItems, items, string.Empty); //root items have no parent
				}
			}
			return items;
		}

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(params IExtendedChildItem[] value)
		{
			return CreateTree(value.AsEnumerable(), string.Empty);
		}

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(IEnumerable<IExtendedChildItem> value)
		{
			return CreateTree(value, string.Empty);
		}

		/// <summary>
		/// Creates and returns a new tree.
		/// </summary>
		/// <param name="value">The items that will be used to create a tree.</param>
		/// <param name="rootParentId">Defines the parent identity of the root items.</param>
		/// <returns>A new tree.</returns>
		public static TreeItemCollection CreateTree(IEnumerable<IExtendedChildItem> value, string rootParentId)
		{
			var items = new TreeItemCollection();
			if (value != null)
			{
				// A null parent id maps to the empty key, so with a non-empty rootParentId those
				// records are never placed in the tree.
				var groupedItems = value.OrderBy(o => o.DisplayPosition).ThenBy(o => o.Name).ToDictionaryCollection(o => o.ParentId ?? string.Empty, StringComparer.OrdinalIgnoreCase);
				using (new BusinessCollectionSettingsManager(items, BusinessCollectionSettings.CreateSettingsNone()))
				{
					ProcessParent(groupedItems, items, rootParentId);
				}
			}
			return items;
		}

		#endregion

		#region Methods - Find child items

		/// <summary>
		/// Finds and returns the child items of the specified item in a tree hierarchy.
		/// </summary>
		/// <param name="item">The item whose child items are to be found.</param>
		/// <returns>The child items of the parent item in a tree hierarchy.</returns>
		public static TreeItem[] FindChildItems(TreeItem item)
		{
			if (item == null)
				return null;

			var dataItems = new List<TreeItem>();
			PrepareChildItems(dataItems, item);
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the child items of the specified item in a tree hierarchy.
		/// </summary>
		/// <param name="items">The items whose child items are to be found.</param>
		/// <returns>The child items of the parent items in a tree hierarchy.</returns>
		public static TreeItem[] FindChildItems(IEnumerable<TreeItem> items)
		{
			if (items == null)
				return null;

			var dataItems = new List<TreeItem>();
			PrepareChildItems(dataItems, items);
			return dataItems.ToArray();
		}

		#endregion

		#region Methods - Find child path

		/// <summary>
		/// Finds and returns the child items of the specified item in a tree hierarchy.
		/// </summary>
		/// <param name="childId">The identity of the child item whose path is to be found.</param>
		/// <param name="item">The item whose child items are to be found.</param>
		/// <returns>The child items of the parent item in a tree hierarchy.</returns>
		public static TreeItem[] FindChildPath(string childId, TreeItem item)
		{
			var items = new List<TreeItem>();
			// A blank id returns an empty array, not null.
			if (string.IsNullOrWhiteSpace(childId) == false)
				PrepareChildPath(items, childId, item);
			return items.ToArray();
		}

		/// <summary>
		/// Finds and returns the child items of the specified item in a tree hierarchy.
		/// </summary>
		/// <param name="childId">The identity of the child item whose path is to be found.</param>
		/// <param name="items">The items whose child items are to be found.</param>
		/// <returns>The child items of the parent items in a tree hierarchy.</returns>
		public static TreeItem[] FindChildPath(string childId, IEnumerable<TreeItem> items)
		{
			var dataItems = new List<TreeItem>();
			if (string.IsNullOrWhiteSpace(childId) == false)
				PrepareChildPath(dataItems, childId, items);
			return dataItems.ToArray();
		}

		#endregion

		#region Methods - Find data items

		/// <summary>
		/// Finds and returns the data items of the specified item and its child items in a tree hierarchy.
		/// </summary>
		/// <typeparam name="T">The type of the data items to find.</typeparam>
		/// <param name="item">The item whose child items are to be found.</param>
		/// <returns>The data items of the specified item and its child items in a tree hierarchy.</returns>
		public static T[] FindDataItems<T>(TreeItem item)
		{
			if (item == null)
				return null;

			var dataItems = new List<T>();
			PrepareDataItems(dataItems, item);
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the data items of the specified item and its child items in a tree hierarchy.
		/// </summary>
		/// <typeparam name="T">The type of the data items to find.</typeparam>
		/// <param name="items">The items whose child items are to be found.</param>
		/// <returns>The data items of the specified item and its child items in a tree hierarchy.</returns>
		public static T[] FindDataItems<T>(IEnumerable<TreeItem> items)
		{
			if (items == null)
				return null;

			var dataItems = new List<T>();
			PrepareDataItems(dataItems, items);
			return dataItems.ToArray();
		}

		#endregion

		#region Methods - Find item

		/// <summary>
		/// Finds and returns the first item with an identity that matches the specified identity.
		/// </summary>
		/// <param name="items">The items to search in.</param>
		/// <param name="id">The identity to match.</param>
		/// <returns>The first item with an identity that matches the specified identity.</returns>
		public static IParentItem FindItem(IEnumerable<IParentItem> items, string id)
		{
			if (items == null)
				return null;
			if (string.IsNullOrWhiteSpace(id))
				return null;

			foreach (var item in items)
			{
				// The id comparison ignores case. The search is depth-first, so a matching
				// descendant of an earlier item wins over a later sibling.
				if (item.Id.Equals(id, true, StringComparison.Ordinal))
					return item;
				var childItem = FindItem(item.ChildItems, id);
				if (childItem != null)
					return childItem;
			}
			return null;
		}

		/// <summary>
		/// Finds and returns the first item with an identity that matches the specified identity.
		/// </summary>
		/// <param name="items">The items to search in.</param>
		/// <param name="id">The identity to match.</param>
		/// <returns>The first item with an identity that matches the specified identity.</returns>
		public static TreeItem FindItem(IEnumerable<TreeItem> items, string id)
		{
			if (items == null)
				return null;
			if (string.IsNullOrWhiteSpace(id))
				return null;

			foreach (var item in items)
			{
				if (item.Id.Equals(id, true, StringComparison.Ordinal))
					return item;
				var childItem = FindItem(item.ChildItems, id);
				if (childItem != null)
					return childItem;
			}
			return null;
		}

		/// <summary>
		/// Finds and returns the first item with a code that matches the specified code.
		/// </summary>
		/// <param name="items">The items to search in.</param>
		/// <param name="code">The code to match.</param>
		/// <returns>The first item with a code that matches the specified code.</returns>
		public static TreeItem FindItemFromCode(IEnumerable<TreeItem> items, string code)
		{
			if (items == null)
				return null;
			if (string.IsNullOrWhiteSpace(code))
				return null;

			foreach (var item in items)
			{
				if (item.Code.Equals(code, true, StringComparison.Ordinal))
					return item;
				var childItem = FindItemFromCode(item.ChildItems, code);
				if (childItem != null)
					return childItem;
			}
			return null;
		}

		/// <summary>
		/// Finds and returns the first item with a data item value that matches the specified value and property name.
		/// </summary>
		/// <param name="items">The items to search in.</param>
		/// <param name="value">The value to match.</param>
		/// <param name="propertyName">The name of the data item property to check.</param>
		/// <returns>The first item with a data item value that matches the specified value and property name.</returns>
		public static TreeItem FindItemFromDataItemValue(IEnumerable<TreeItem> items, object value, string propertyName)
		{
			if (items == null)
				return null;
			if (string.IsNullOrWhiteSpace(propertyName))
				return null;

			foreach (var item in items)
			{
				// Compared with object.Equals, so a null value matches items whose property reads
				// as null, including items without a data item, as far as the property lookup
				// allows.
				if (object.Equals(Zendenia.SystemContext.Current.CodeManager.GetPropertyValue(item.DataItem, propertyName), value))
					return item;
				var childItem = FindItemFromDataItemValue(item.ChildItems, value, propertyName);
				if (childItem != null)
					return childItem;
			}
			return null;
		}

		#endregion

		#region Methods - Find items

		/// <summary>
		/// Finds and returns the items of the specified item and its child items in a tree hierarchy.
		/// </summary>
		/// <param name="item">The item whose child items are to be found.</param>
		/// <param name="ids">The identities of the items to find.</param>
		/// <returns>The items of the specified item and its child items in a tree hierarchy.</returns>
		public static TreeItem[] FindItems(TreeItem item, IEnumerable<string> ids)
		{
			if (item == null)
				return null;

			var dataItems = new List<TreeItem>();
			PrepareItems(dataItems, item, ids?.ToHashSet(o => o, true));
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the items of the specified item and its child items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The items whose child items are to be found.</param>
		/// <param name="ids">The identities of the items to find.</param>
		/// <returns>The items of the specified item and its child items in a tree hierarchy.</returns>
		public static TreeItem[] FindItems(IEnumerable<TreeItem> items, IEnumerable<string> ids)
		{
			if (items == null)
				return null;

			var dataItems = new List<TreeItem>();
			PrepareItems(dataItems, items, ids?.ToHashSet(o => o, true));
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the items in a tree hierarchy where the include item handler returns true.
		/// </summary>
		/// <param name="item">The item whose child items are to be found.</param>
		/// <param name="includeItemHandler">Returns true if the item should be included.</param>
		/// <returns>The items of the specified item and its child items in a tree hierarchy where the include item handler returns true.</returns>
		public static TreeItem[] FindItems(TreeItem item, Func<TreeItem, bool> includeItemHandler)
		{
			if (item == null)
				return null;

			var dataItems = new List<TreeItem>();
			if (includeItemHandler != null)
				PrepareItems(dataItems, item, includeItemHandler);
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the items in a tree hierarchy where the include item handler returns true.
		/// </summary>
		/// <param name="items">The items whose child items are to be found.</param>
		/// <param name="includeItemHandler">Returns true if the item should be included.</param>
		/// <returns>The items of the specified item and its child items in a tree hierarchy where the include item handler returns true.</returns>
		public static TreeItem[] FindItems(IEnumerable<TreeItem> items, Func<TreeItem, bool> includeItemHandler)
		{
			if (items == null)
				return null;

			var dataItems = new List<TreeItem>();
			if (includeItemHandler != null)
				PrepareItems(dataItems, items, includeItemHandler);
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the items in a tree hierarchy where the specified values matches the values of the items property values.
		/// </summary>
		/// <param name="item">The items to search.</param>
		/// <param name="isEnabled">The is enabled value to match.</param>
		/// <param name="isSelected">The is selected value to match.</param>
		/// <param name="isVisible">The is visible value to match.</param>
		/// <param name="hasDataItem">The has data item value to match.</param>
		/// <param name="hasChildItems">The has child items value to match.</param>
		/// <returns>The data items in a tree hierarchy where the specified values matches the values of the items property values.</returns>
		public static TreeItem[] FindItems(TreeItem item, bool? isEnabled, bool? isSelected, bool? isVisible, bool? hasDataItem, bool? hasChildItems)
		{
			if (item == null)
				return null;

			var dataItems = new List<TreeItem>();
			PrepareItems(dataItems, item, isEnabled, isSelected, isVisible, hasDataItem, hasChildItems);
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the items in a tree hierarchy where the specified values matches the values of the items property values.
		/// </summary>
		/// <param name="items">The items to search.</param>
		/// <param name="isEnabled">The is enabled value to match.</param>
		/// <param name="isSelected">The is selected value to match.</param>
		/// <param name="isVisible">The is visible value to match.</param>
		/// <param name="hasDataItem">The has data item value to match.</param>
		/// <param name="hasChildItems">The has child items value to match.</param>
		/// <returns>The data items in a tree hierarchy where the specified values matches the values of the items property values.</returns>
		public static TreeItem[] FindItems(IEnumerable<TreeItem> items, bool? isEnabled, bool? isSelected, bool? isVisible, bool? hasDataItem, bool? hasChildItems)
		{
			if (items == null)
				return null;

			var dataItems = new List<TreeItem>();
			PrepareItems(dataItems, items, isEnabled, isSelected, isVisible, hasDataItem, hasChildItems);
			return dataItems.ToArray();
		}

		#endregion

		#region Methods - Find parent

		/// <summary>
		/// Finds and returns the first item with a child that matches the specified identity, from the specified tree hierarchy.
		/// </summary>
		/// <param name="items">The items to search in.</param>
		/// <param name="childId">The identity to match.</param>
		/// <returns>The first item with a child that matches the specified identity.</returns>
		public static IParentItem FindParent(IEnumerable<IParentItem> items, string childId)
		{
			if (items == null)
				return null;
			if (string.IsNullOrWhiteSpace(childId))
				return null;

			foreach (var item in items)
			{
				if (item.ChildItems != null)
				{
					// Direct children are checked before going deeper, so the nearest parent under
					// each item is returned first.
					var itemFound = item.ChildItems.Where(o => o.Id.Equals(childId, true, StringComparison.Ordinal)).FirstOrDefault();
					if (itemFound != null)
						return item;
					itemFound = FindParent(item.ChildItems, childId);
					if (itemFound != null)
						return itemFound;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds and returns the first item with a child that matches the specified identity, from the specified tree hierarchy.
		/// </summary>
		/// <param name="items">The items to search in.</param>
		/// <param name="childId">The identity to match.</param>
		/// <returns>The first item with a child that matches the specified identity.</returns>
		public static TreeItem FindParent(IEnumerable<TreeItem> items, string childId)
		{
			if (items == null)
				return null;
			if (string.IsNullOrWhiteSpace(childId))
				return null;

			foreach (var item in items)
			{
				// Each item's child collection is read without a null check, unlike the
				// IParentItem overload.
				var itemFound = item.ChildItems.Where(o => o.Id.Equals(childId, true, StringComparison.Ordinal)).FirstOrDefault();
				if (itemFound != null)
					return item;
				itemFound = FindParent(item.ChildItems, childId);
				if (itemFound != null)
					return itemFound;
			}
			return null;
		}

		/// <summary>
		/// Finds and returns the first item with a child that matches the specified code, from the specified tree hierarchy.
		/// </summary>
		/// <param name="items">The items to search in.</param>
		/// <param name="childCode">The code to match.</param>
		/// <returns>The first item with a child that matches the specified identity.</returns>
		public static TreeItem FindParentFromCode(IEnumerable<TreeItem> items, string childCode)
		{
			if (items == null)
				return null;
			if (string.IsNullOrWhiteSpace(childCode))
				return null;

			foreach (var item in items)
			{
				var itemFound = item.ChildItems.Where(o => o.Code.Equals(childCode, true, StringComparison.Ordinal)).FirstOrDefault();
				if (itemFound != null)
					return item;
				itemFound = FindParentFromCode(item.ChildItems, childCode);
				if (itemFound != null)
					return itemFound;
			}
			return null;
		}

		/// <summary>
		/// Finds and returns the parent items of the specified item in a tree hierarchy.
		/// </summary>
		/// <param name="item">The child item.</param>
		/// <param name="includeAllParents">Defines if all decendent parent items should be included in the path.</param>
		/// <param name="childIds">The identities of child items to find.</param>
		/// <returns>The parent items of the specified item and its child items in a tree hierarchy.</returns>
		public static TreeItem[] FindParents(TreeItem item, IEnumerable<string> childIds, bool includeAllParents)
		{
			if (item == null)
				return null;

			var dataItems = new List<TreeItem>();
			PrepareParents(dataItems, item, childIds, includeAllParents);
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the parent items of the specified item in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items.</param>
		/// <param name="includeAllParents">Defines if all decendent parent items should be included in the path.</param>
		/// <param name="childIds">The identities of child items to find.</param>
		/// <returns>The parent items of the specified item and its child items in a tree hierarchy.</returns>
		public static TreeItem[] FindParents(IEnumerable<TreeItem> items, IEnumerable<string> childIds, bool includeAllParents)
		{
			if (items == null)
				return null;

			var dataItems = new List<TreeItem>();
			PrepareParents(dataItems, items, childIds, includeAllParents);
			return dataItems.ToArray();
		}

		/// <summary>
		/// Finds and returns the path from the specified parent identity to the specified item in a tree hierarchy.
		/// </summary>
		/// <param name="parentId">The identity of the parent item to find.</param>
		/// <param name="rootItems">The root items to search in.</param>
		/// <param name="item">The item whose parent path is to be found.</param>
		/// <returns>The root path to the specified item in a tree hierarchy.</returns>
		public static TreeItem[] FindParentPath(string parentId, IEnumerable<TreeItem> rootItems, TreeItem item)
		{
			var items = new List<TreeItem>();
			PrepareParentPath(items, parentId, rootItems, item);
			return items.ToArray();
		}

		#endregion

		#region Methods - Find root

		/// <summary>
		/// Finds and returns the root item of the specified child identity, from the specified tree hierarchy.
		/// </summary>
		/// <param name="rootItems">The root items to search in.</param>
		/// <param name="childId">The identity to match.</param>
		/// <returns>The root item of the specified child identity.</returns>
		public static TreeItem FindRoot(IEnumerable<TreeItem> rootItems, string childId)
		{
			if (rootItems == null)
				return null;

			// A single root is returned without any check of childId, even when childId is blank
			// or not found.
			if (rootItems.Count() == 1)
				return rootItems.First();

			if (string.IsNullOrWhiteSpace(childId))
				return null;

			foreach (var item in rootItems)
			{
				if (item.Id.Equals(childId, true, StringComparison.Ordinal))
					return item;
				// The root that contains the match is returned, not the matching item.
				var itemFound = FindItem(item.ChildItems, childId);
				if (itemFound != null)
					return item;
			}
			return null;
		}

		/// <summary>
		/// Finds and returns the path from the root to the specified item in a tree hierarchy.
		/// </summary>
		/// <param name="rootItems">The root items to search in.</param>
		/// <param name="item">The item whose root path is to be found.</param>
		/// <returns>The root path to the specified item in a tree hierarchy.</returns>
		public static TreeItem[] FindRootPath(IEnumerable<TreeItem> rootItems, TreeItem item)
		{
			var items = new List<TreeItem>();
			PrepareParentPath(items, null, rootItems, item);
			return items.ToArray();
		}

		#endregion

		#region Methods - Get

		/// <summary>
		/// Returns the child path.
		/// </summary>
		/// <param name="childId">The identity of the child item whose path is to be found.</param>
		/// <param name="item">The item whose child items are to be found.</param>
		/// <returns>The child path.</returns>
		public static string GetChildPath(string childId, TreeItem item)
		{
			return GetChildPath(childId, item, TreeManager.DefaultNameSeparator);
		}

		/// <summary>
		/// Returns the child path.
		/// </summary>
		/// <param name="childId">The identity of the child item whose path is to be found.</param>
		/// <param name="item">The item whose child items are to be found.</param>
		/// <param name="separator">The path separator.</param>
		/// <returns>The child path.</returns>
		public static string GetChildPath(string childId, TreeItem item, string separator)
		{
			var items = FindChildPath(childId, item);
			// An empty path, from a blank or unknown childId, joins to an empty result.
			return items.JoinToString(separator, false);
		}

		/// <summary>
		/// Returns the child path.
		/// </summary>
		/// <param name="childId">The identity of the child item whose path is to be found.</param>
		/// <param name="items">The items whose child items are to be found.</param>
		/// <returns>The child path.</returns>
		public static string GetChildPath(string childId, IEnumerable<TreeItem> items)
		{
			return GetChildPath(childId, items, TreeManager.DefaultNameSeparator);
		}

		/// <summary>
		/// Returns the child path.
		/// </summary>
		/// <param name="childId">The identity of the child item whose path is to be found.</param>
		/// <param name="items">The items whose child items are to be found.</param>
		/// <param name="separator">The path separator.</param>
		/// <returns>The child path.</returns>
		public static string GetChildPath(string childId, IEnumerable<TreeItem> items, string separator)
		{
			items = FindChildPath(childId, items);
			return items.JoinToString(separator, false);
		}

		/// <summary>
		/// Returns the path of the root items to the specified item, in a tree hierarchy.
		/// </summary>
		/// <param name="item">The item whose root path is to be returned.</param>
		/// <param name="rootItems">The root items to search in.</param>
		/// <returns>The path of the root items to the specified item, in a tree hierarchy.</returns>
		public static string GetRootPath(TreeItem item, IEnumerable<TreeItem> rootItems)
		{
			return GetRootPath(item, rootItems, TreeManager.DefaultNameSeparator);
		}

		/// <summary>
		/// Returns the path of the root items to the specified item, in a tree hierarchy.
		/// </summary>
		/// <param name="item">The item whose root path is to be returned.</param>
		/// <param name="rootItems">The root items to search in.</param>
		/// <param name="separator">The path separator.</param>
		/// <returns>The path of the root items to the specified item, in a tree hierarchy.</returns>
		public static string GetRootPath(TreeItem item, IEnumerable<TreeItem> rootItems, string separator)
		{
			// A null parentId makes the path run up to a root item, and the result joins the
			// items' text from the root down.
			return FindParentPath(null, rootItems, item).JoinToString(separator, false);
		}

		/// <summary>
		/// Returns the name of the specified item.
		/// </summary>
		/// <param name="item">The item whose name is to be returned.</param>
		/// <param name="type">The name type to return.</param>
		/// <returns>The name of the specified item.</returns>
		public static string GetName(TreeItem item, TreeItemNameType type)
		{
			if (item == null)
				return null;
			switch (type)
			{
				case TreeItemNameType.Name:
					return item.Name;
				case TreeItemNameType.FullName:
					return item.FullName;
				case TreeItemNameType.Code:
					return item.Code;
				case TreeItemNameType.Id:
					return item.Id;
				default:
					// Any value outside the four handled name types throws.
					throw new ArgumentException("Invalid type");
			}
		}

		/// <summary>
		/// Initializes the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The items to initialize.</param>
		/// <param name="initializeItemHandler">Initializes each item.</param>
		public static void InitializeItems(IEnumerable<TreeItem> items, Action<TreeItem> initializeItemHandler)
		{
			InitializeItems(items, initializeItemHandler, true);
		}

		/// <summary>
		/// Initializes the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The items to initialize.</param>
		/// <param name="initializeItemHandler">Initializes each item.</param>
		/// <param name="processChildItems">Defines if the child items should be processed.</param>
		public static void InitializeItems(IEnumerable<TreeItem> items, Action<TreeItem> initializeItemHandler, bool processChildItems)
		{
			if (items == null)
				return;
			if (initializeItemHandler == null)
				return;
			// The handler runs on a parent before its children.
			foreach (var item in items)
			{
				initializeItemHandler(item);
				if (processChildItems)
					InitializeItems(item.ChildItems, initializeItemHandler, processChildItems);
			}
		}

		/// <summary>
		/// Returns the index of the item with the specified identity, from the specified items.
		/// </summary>
		/// <param name="items">The items to search in.</param>
		/// <param name="id">The identity that is being found.</param>
		/// <returns>The index of the found specified item.</returns>
		public static int? IndexOf(IEnumerable<IItem> items, string id)
		{
			if (items == null)
				return default(int?);
			if (string.IsNullOrWhiteSpace(id))
				return default(int?);

			var i = 0;
			foreach (var item in items)
			{
				// Compared with ==, so unlike the other lookups case counts here. The index is the
				// position within this flat sequence only; children are not searched.
				if (item.Id == id)
					return i;
				++i;
			}
			return default(int?);
		}

		#endregion

		#region Methods - Set

		/// <summary>
		/// Sets the full name of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		public static void SetFullNames(IEnumerable<TreeItem> items)
		{
			SetFullNames(items, items, null, DefaultNameSeparator, true, true, true);
		}

		/// <summary>
		/// Sets the full name of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		/// <param name="separator">The separator text used to construct the full name.</param>
		public static void SetFullNames(IEnumerable<TreeItem> items, string separator)
		{
			SetFullNames(items, items, null, separator, true, true, true);
		}

		/// <summary>
		/// Sets the full name of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		/// <param name="separator">The separator text used to construct the full name.</param>
		/// <param name="processChildItems">Defines if the chid items should be processed.</param>
		/// <param name="raisePropertyChanged">Defines if a property changed event should be raised.</param>
		/// <param name="updateState">Defines if the item state should be updated when a property value changed.</param>
		public static void SetFullNames(IEnumerable<TreeItem> items, string separator, bool processChildItems, bool raisePropertyChanged, bool updateState)
		{
			SetFullNames(items, items, null, separator, processChildItems, raisePropertyChanged, updateState);
		}

		/// <summary>
		/// Sets the selected behavior of each item, in a tree hierarchy.
		/// </summary>
		/// <param name="items">The items whose selected behavior is to be set.</param>
		/// <param name="selectedBehavior">The selected behavior to set.</param>
		public static void SetSelectedBehavior(IEnumerable<TreeItem> items, TreeItemSelectedBehavior selectedBehavior)
		{
			SetSelectedBehavior(items, selectedBehavior, true, true, true);
		}

		/// <summary>
		/// Sets the selected behavior of each item, in a tree hierarchy.
		/// </summary>
		/// <param name="items">The items whose selected behavior is to be set.</param>
		/// <param name="selectedBehavior">The selected behavior to set.</param>
		/// <param name="processChildItems">Defines if the chid items should be set.</param>
		/// <param name="raisePropertyChanged">Defines if a property changed event should be raised.</param>
		/// <param name="updateState">Defines if the item state should be updated when a property value changed.</param>
		public static void SetSelectedBehavior(IEnumerable<TreeItem> items, TreeItemSelectedBehavior selectedBehavior, bool processChildItems, bool raisePropertyChanged, bool updateState)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				// Applied to the parent before its children.
				item.SetSelectedBehavior(raisePropertyChanged, updateState, selectedBehavior);
				if (processChildItems)
					SetSelectedBehavior(item.ChildItems, selectedBehavior, processChildItems, raisePropertyChanged, updateState);
			}
		}

		/// <summary>
		/// Sets values of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		/// <param name="isEnabled">Specified if the items are enabled. Setting to null will use the current value.</param>
		/// <param name="isExpanded">Specified if the items are expanded. Setting to null will use the current value.</param>
		/// <param name="isSelected">Specified if the items are selected. Setting to null will use the current value.</param>
		/// <param name="isSelectable">Specified if the items are selectable. Setting to null will use the current value.</param>
		/// <param name="isVisible">Specified if the items are visible. Setting to null will use the current value.</param>
		public static void SetValues(IEnumerable<TreeItem> items, bool? isEnabled, bool? isExpanded, bool? isSelected, bool? isSelectable, bool? isVisible)
		{
			SetValues(items, isEnabled, isExpanded, isSelected, isSelectable, isVisible, true, true, true);
		}

		/// <summary>
		/// Sets values of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		/// <param name="isEnabled">Specified if the items are enabled. Setting to null will use the current value.</param>
		/// <param name="isExpanded">Specified if the items are expanded. Setting to null will use the current value.</param>
		/// <param name="isSelected">Specified if the items are selected. Setting to null will use the current value.</param>
		/// <param name="isSelectable">Specified if the items are selectable. Setting to null will use the current value.</param>
		/// <param name="isVisible">Specified if the items are visible. Setting to null will use the current value.</param>
		/// <param name="ids">Specified the identities of the items that will have inverted values.</param>
		public static void SetValues(IEnumerable<TreeItem> items, bool? isEnabled, bool? isExpanded, bool? isSelected, bool? isSelectable, bool? isVisible, IEnumerable<string> ids)
		{
			SetValues(items, isEnabled, isExpanded, isSelected, isSelectable, isVisible, true, true, true, ids);
		}

		/// <summary>
		/// Sets values of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		/// <param name="isEnabled">Specified if the items are enabled. Setting to null will use the current value.</param>
		/// <param name="isExpanded">Specified if the items are expanded. Setting to null will use the current value.</param>
		/// <param name="isSelected">Specified if the items are selected. Setting to null will use the current value.</param>
		/// <param name="isSelectable">Specified if the items are selectable. Setting to null will use the current value.</param>
		/// <param name="isVisible">Specified if the items are visible. Setting to null will use the current value.</param>
		/// <param name="invertedValuesHandler">Returns true if the item should have its values inverted.</param>
		public static void SetValues(IEnumerable<TreeItem> items, bool? isEnabled, bool? isExpanded, bool? isSelected, bool? isSelectable, bool? isVisible, Func<TreeItem, bool> invertedValuesHandler)
		{
			SetValues(items, isEnabled, isExpanded, isSelected, isSelectable, isVisible, true, true, true, invertedValuesHandler);
		}

		/// <summary>
		/// Sets values of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		/// <param name="isEnabled">Specified if the items are enabled. Setting to null will use the current value.</param>
		/// <param name="isExpanded">Specified if the items are expanded. Setting to null will use the current value.</param>
		/// <param name="isSelected">Specified if the items are selected. Setting to null will use the current value.</param>
		/// <param name="isSelectable">Specified if the items are selectable. Setting to null will use the current value.</param>
		/// <param name="isVisible">Specified if the items are visible. Setting to null will use the current value.</param>
		/// <param name="processChildItems">Defines if the chid items should be processed.</param>
		/// <param name="raisePropertyChanged">Defines if a property changed event should be raised.</param>
		/// <param name="updateState">Defines if the item state should be updated when a property value changed.</param>
		public static void SetValues(IEnumerable<TreeItem> items, bool? isEnabled, bool? isExpanded, bool? isSelected, bool? isSelectable, bool? isVisible, bool processChildItems, bool raisePropertyChanged, bool updateState)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				// False means the given values are applied as they are, never inverted.
				item.SetValues(false, raisePropertyChanged, updateState, isEnabled, isExpanded, isSelected, isSelectable, isVisible);
				if (processChildItems)
					SetValues(item.ChildItems, isEnabled, isExpanded, isSelected, isSelectable, isVisible, processChildItems, raisePropertyChanged, updateState);
			}
		}

		/// <summary>
		/// Sets values of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		/// <param name="isEnabled">Specified if the items are enabled. Setting to null will use the current value.</param>
		/// <param name="isExpanded">Specified if the items are expanded. Setting to null will use the current value.</param>
		/// <param name="isSelected">Specified if the items are selected. Setting to null will use the current value.</param>
		/// <param name="isSelectable">Specified if the items are selectable. Setting to null will use the current value.</param>
		/// <param name="isVisible">Specified if the items are visible. Setting to null will use the current value.</param>
		/// <param name="processChildItems">Defines if the chid items should be processed.</param>
		/// <param name="raisePropertyChanged">Defines if a property changed event should be raised.</param>
		/// <param name="updateState">Defines if the item state should be updated when a property value changed.</param>
		/// <param name="ids">Specified the identities of the items that will have inverted values.</param>
		public static void SetValues(IEnumerable<TreeItem> items, bool? isEnabled, bool? isExpanded, bool? isSelected, bool? isSelectable, bool? isVisible, bool processChildItems, bool raisePropertyChanged, bool updateState, IEnumerable<string> ids)
		{
			if (items == null)
				return;
			HashSet<string> idHashSet;
			// A null ids gives an empty set, so every item gets inverted values.
			if (ids != null)
				idHashSet = new HashSet<string>(ids);
			else
				idHashSet = new HashSet<string>();
			foreach (var item in items)
			{
				// Items whose id is in ids keep the given values; all others, and every item with
				// a blank id, get inverted values. The set is built with the default,
				// case-sensitive comparer.
				var invertedValues = string.IsNullOrWhiteSpace(item.Id) || idHashSet.Contains(item.Id) == false;
				item.SetValues(invertedValues, raisePropertyChanged, updateState, isEnabled, isExpanded, isSelected, isSelectable, isVisible);
				if (processChildItems)
					SetValues(item.ChildItems, isEnabled, isExpanded, isSelected, isSelectable, isVisible, processChildItems, raisePropertyChanged, updateState, ids);
			}
		}

		/// <summary>
		/// Sets values of the specified items in a tree hierarchy.
		/// </summary>
		/// <param name="items">The child items whose full names should be set.</param>
		/// <param name="isEnabled">Specified if the items are enabled. Setting to null will use the current value.</param>
		/// <param name="isExpanded">Specified if the items are expanded. Setting to null will use the current value.</param>
		/// <param name="isSelected">Specified if the items are selected. Setting to null will use the current value.</param>
		/// <param name="isSelectable">Specified if the items are selectable. Setting to null will use the current value.</param>
		/// <param name="isVisible">Specified if the items are visible. Setting to null will use the current value.</param>
		/// <param name="processChildItems">Defines if the chid items should be processed.</param>
		/// <param name="raisePropertyChanged">Defines if a property changed event should be raised.</param>
		/// <param name="updateState">Defines if the item state should be updated when a property value changed.</param>
		/// <param name="invertedValuesHandler">Returns true if the item should have its values inverted.</param>
		public static void SetValues(IEnumerable<TreeItem> items, bool? isEnabled, bool? isExpanded, bool? isSelected, bool? isSelectable, bool? isVisible, bool processChildItems, bool raisePropertyChanged, bool updateState, Func<TreeItem, bool> invertedValuesHandler)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				// With no handler, no item is inverted.
				var invertedValues = invertedValuesHandler != null && invertedValuesHandler(item);
				item.SetValues(invertedValues, raisePropertyChanged, updateState, isEnabled, isExpanded, isSelected, isSelectable, isVisible);
				if (processChildItems)
					SetValues(item.ChildItems, isEnabled, isExpanded, isSelected, isSelectable, isVisible, processChildItems, raisePropertyChanged, updateState, invertedValuesHandler);
			}
		}

		#endregion

		#region Private

		/// <summary>
		/// Adds the item before its children, so the list is in pre-order with the starting item
		/// first.
		/// </summary>
		private static void PrepareChildItems(List<TreeItem> dataItems, TreeItem item)
		{
			if (item == null)
				return;
			dataItems.Add(item);
			PrepareChildItems(dataItems, item.ChildItems);
		}

		private static void PrepareChildItems(List<TreeItem> dataItems, IEnumerable<TreeItem> items)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				PrepareChildItems(dataItems, item);
			}
		}

		private static void PrepareDataItems<T>(List<T> dataItems, TreeItem item)
		{
			if (item == null)
				return;
			// Only data items of type T are returned; others and nulls are skipped while the
			// search still goes down into their children.
			if (item.DataItem != null && item.DataItem is T)
				dataItems.Add((T)item.DataItem);
			PrepareDataItems(dataItems, item.ChildItems);
		}

		private static void PrepareDataItems<T>(List<T> dataItems, IEnumerable<TreeItem> items)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				PrepareDataItems(dataItems, item);
			}
		}

		/// <summary>
		/// The hash set is checked with an ordinal, case-insensitive comparison for each item;
		/// matching items are added in depth-first, pre-order order.
		/// </summary>
		private static void PrepareItems(List<TreeItem> dataItems, TreeItem item, HashSet<string> ids)
		{
			if (item == null)
				return;
			if (ids != null)
			{
				if (ids.Contains(item.Id, StringComparer.OrdinalIgnoreCase))
					dataItems.Add(item);
			}
			PrepareItems(dataItems, item.ChildItems, ids);
		}

		private static void PrepareItems(List<TreeItem> dataItems, IEnumerable<TreeItem> items, HashSet<string> ids)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				PrepareItems(dataItems, item, ids);
			}
		}

		private static void PrepareItems(List<TreeItem> dataItems, TreeItem item, Func<TreeItem, bool> includeItemHandler)
		{
			if (item == null)
				return;
			if (includeItemHandler(item))
				dataItems.Add(item);
			PrepareItems(dataItems, item.ChildItems, includeItemHandler);
		}

		private static void PrepareItems(List<TreeItem> dataItems, IEnumerable<TreeItem> items, Func<TreeItem, bool> includeItemHandler)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				PrepareItems(dataItems, item, includeItemHandler);
			}
		}

		/// <summary>
		/// Each non-null filter must equal the item's value; a null filter matches anything.
		/// Children are searched whether or not the parent matched.
		/// </summary>
		private static void PrepareItems(List<TreeItem> dataItems, TreeItem item, bool? isEnabled, bool? isSelected, bool? isVisible, bool? hasDataItem, bool? hasChildItems)
		{
			if (item == null)
				return;

			if (isEnabled == null || isEnabled.Value == item.IsEnabled)
			{
				if (isSelected == null || isSelected.Value == item.IsSelected)
				{
					if (isVisible == null || isVisible.Value == item.IsVisible)
					{
						if (hasDataItem == null || hasDataItem.Value == (item.DataItem != null))
						{
							// A null child collection counts as having no children, so
							// hasChildItems false matches it.
							if (hasChildItems == null || hasChildItems.Value == (item.ChildItems?.Count > 0))
							{
								dataItems.Add(item);
							}
						}
					}
				}
			}

			PrepareItems(dataItems, item.ChildItems, isEnabled, isSelected, isVisible, hasDataItem, hasChildItems);
		}

		private static void PrepareItems(List<TreeItem> dataItems, IEnumerable<TreeItem> items, bool? isEnabled, bool? isSelected, bool? isVisible, bool? hasDataItem, bool? hasChildItems)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				PrepareItems(dataItems, item, isEnabled, isSelected, isVisible, hasDataItem, hasChildItems);
			}
		}

		private static bool PrepareChildPath(List<TreeItem> pathItems, string childId, IEnumerable<TreeItem> items)
		{
			if (items == null)
				return false;
			foreach (var item in items)
			{
				if (PrepareChildPath(pathItems, childId, item))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Depth-first search; on a match, each item on the way back is inserted at the front, so
		/// the list runs from the outermost item down to the match. The first match in input order
		/// wins.
		/// </summary>
		private static bool PrepareChildPath(List<TreeItem> pathItems, string childId, TreeItem item)
		{
			var found = false;
			// The item is assumed non-null here; only the collection overload checks for null.
			if (item.Id.Equals(childId, true, StringComparison.Ordinal))
			{
				found = true;
			}
			else
			{
				found = PrepareChildPath(pathItems, childId, item.ChildItems);
			}
			if (found)
				pathItems.Insert(0, item);
			return found;
		}

		/// <summary>
		/// Walks upward by searching the whole tree for each parent id, inserting at the front so
		/// the result reads from the top down. The item itself is always included, even when it
		/// cannot be found in rootItems.
		/// </summary>
		private static void PrepareParentPath(List<TreeItem> pathItems, string parentId, IEnumerable<TreeItem> rootItems, TreeItem item)
		{
			pathItems.Insert(0, item);
			// Each step is a full tree search, so a path of depth d costs d searches over the
			// tree.
			var parentItem = FindItem(rootItems, item.ParentId);
			if (parentItem == null)
				return;
			// Stops before adding the item whose id equals parentId, so that ancestor is left out
			// of the path. With a null parentId nothing matches, and the walk runs up to a root.
			if (parentItem.Id.Equals(parentId, true, StringComparison.Ordinal))
				return;
			PrepareParentPath(pathItems, parentId, rootItems, parentItem);
		}

		/// <summary>
		/// Children are visited before the item is judged, so parents come after their descendants
		/// in the result (bottom-up). An item is added if one of its direct children has a matching
		/// id, ignoring case, or, with includeAllParents, if any descendant was added.
		/// </summary>
		private static bool PrepareParents(List<TreeItem> dataItems, TreeItem item, IEnumerable<string> childIds, bool includeAllParents)
		{
			if (item == null)
				return false;
			var found = PrepareParents(dataItems, item.ChildItems, childIds, includeAllParents);
			if (item.ChildItems.Where(o => childIds != null && childIds.Contains(o.Id, StringComparer.OrdinalIgnoreCase)).FirstOrDefault() != null || (includeAllParents && found))
			{
				dataItems.Add(item);
				found = true;
			}
			return found;
		}

		/// <summary>
		/// Every item is visited even after a match, so all parents of all matching ids are
		/// gathered, not only the first.
		/// </summary>
		private static bool PrepareParents(List<TreeItem> dataItems, IEnumerable<TreeItem> items, IEnumerable<string> childIds, bool includeAllParents)
		{
			if (items == null)
				return false;
			var found = false;
			foreach (var item in items)
			{
				if (PrepareParents(dataItems, item, childIds, includeAllParents))
					found = true;
			}
			return found;
		}

		/// <summary>
		/// Builds one level from records grouped by parent id, then recurses with each child's id
		/// as the next key; a record whose parent id is never reached as a key is silently left out
		/// of the tree.
		/// </summary>
		private static void ProcessParent(Dictionary<string, System.Collections.ObjectModel.Collection<IChildItem>> parentItems, TreeItemCollection items, string parentId)
		{
			System.Collections.ObjectModel.Collection<IChildItem> childItems;
			if (parentItems.TryGetValue(parentId, out childItems))
			{
				int count = childItems.Count;
				for (int i = 0; i < count; i++)
				{
					var childItem = childItems[i];
					var childId = childItem.Id;
					var item = TreeItem.CreateTreeItem(childId, childItem.Name, childItem.ParentId, childItem.DisplayPosition, false, childItem);
					items.Add(item);
					// Records with a blank id cannot be a parent key, so they are added as leaves
					// and never searched for children; this also keeps a blank id from looping
					// back to the root group.
					if (string.IsNullOrWhiteSpace(childId) == false)
					{
						//Has potential child items
						using (new BusinessSettingsManager(item, BusinessSettings.CreateSettingsNone()))
						{
							using (new BusinessCollectionSettingsManager(item.ChildItems, BusinessCollectionSettings.CreateSettingsNone()))
							{
								ProcessParent(parentItems, item.ChildItems, childId);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same as the plain child version, but also carries group name, code and description into
		/// each tree item.
		/// </summary>
		private static void ProcessParent(Dictionary<string, System.Collections.ObjectModel.Collection<IExtendedChildItem>> parentItems, TreeItemCollection items, string parentId)
		{
			System.Collections.ObjectModel.Collection<IExtendedChildItem> childItems;
			if (parentItems.TryGetValue(parentId, out childItems))
			{
				int count = childItems.Count;
				for (int i = 0; i < count; i++)
				{
					var childItem = childItems[i];
					var childId = childItem.Id;
					var item = TreeItem.CreateTreeItem(childId, childItem.Name, childItem.ParentId, childItem.DisplayPosition, false, childItem, childItem.GroupName, childItem.Code, childItem.Description);
					items.Add(item);
					if (string.IsNullOrWhiteSpace(childId) == false)
					{
						//Has potential child items
						using (new BusinessSettingsManager(item, BusinessSettings.CreateSettingsNone()))
						{
							using (new BusinessCollectionSettingsManager(item.ChildItems, BusinessCollectionSettings.CreateSettingsNone()))
							{
								ProcessParent(parentItems, item.ChildItems, childId);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Nested records already hold their children, so the parent id is taken from the caller
		/// and display positions are numbered 1, 2, 3 in input order rather than read from the
		/// record.
		/// </summary>
		private static void ProcessParent(IEnumerable<IParentItem> parentItems, TreeItemCollection items, string parentId)
		{
			if (parentItems == null)
				return;
			var displayPosition = 0;
			foreach (var childItem in parentItems)
			{
				++displayPosition;
				var item = TreeItem.CreateTreeItem(childItem.Id, childItem.Name, parentId, displayPosition, false, childItem);
				items.Add(item);
				using (new BusinessSettingsManager(item, BusinessSettings.CreateSettingsNone()))
				{
					using (new BusinessCollectionSettingsManager(item.ChildItems, BusinessCollectionSettings.CreateSettingsNone()))
					{
						// item.Id is passed so each child is created with its parent's id, giving
						// the same parent links that the flat builders read from the records.
						ProcessParent(childItem.ChildItems, item.ChildItems, item.Id);
					}
				}
			}
		}

		/// <summary>
		/// Items under a parent that already has a full name are named parent name + separator +
		/// own name, e.g. "A" and "B" give "A\B". Otherwise the name is rebuilt from the root path,
		/// which covers the first level and a parent left blank.
		/// </summary>
		private static void SetFullNames(IEnumerable<TreeItem> items, IEnumerable<TreeItem> rootItems, TreeItem parent, string separator, bool processChildItems, bool raisePropertyChanged, bool updateState)
		{
			if (items == null)
				return;
			string fullName;
			foreach (var item in items)
			{
				//Full names
				if (parent != null && string.IsNullOrWhiteSpace(parent.FullName) == false)
					fullName = parent.FullName + separator + item.Name;
				else
					fullName = TreeManager.GetRootPath(item, rootItems, separator);
				// Must run before the recursion, because the children build their names from this
				// item's new full name.
				item.SetFullName(raisePropertyChanged, updateState, fullName);

				//Child items
				if (processChildItems)
					SetFullNames(item.ChildItems, rootItems, item, separator, processChildItems, raisePropertyChanged, updateState);
			}
		}

		#endregion
	}
}
