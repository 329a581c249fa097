/*
 * Exercises the UI entities. It covers the row state and change notifications of a TimeItem, and
 * change and selection propagation in a tree that TreeManager builds from flat Node records. It
 * also covers bulk collection changes with their notifications and deleted keys, and tree lookups
 * by id. In a Node, ParentId links it to its parent and DisplayPosition orders siblings;
 * CreateTree builds the tree several tests share.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Xunit;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.UI.Entities;

namespace Zendenia.UI.Tests
{
	public class EntityTests
	{
		internal class Node : IChildItem
		{
			public Node(string id, string parentId, int displayPosition)
			{
				this.Id = id;
				this.Name = id;
				this.ParentId = parentId;
				this.DisplayPosition = displayPosition;
			}
			public string Id { get; }
			public string Name { get; }
			public string ParentId { get; set; }
			public int DisplayPosition { get; set; }
		}

		internal static TreeItemCollection CreateTree()
		{
			// The nodes are given out of order: root has "left" at position 1 and "right" at 2,
			// and "leaf" sits under "right". ChildItems[1] is therefore "right" after sorting.
			return TreeManager.CreateTree(new Node("root", null, 1), new Node("right", "root", 2), new Node("left", "root", 1), new Node("leaf", "right", 1));
		}

		[Fact]
		public void EditsMakeARowDirtyUntilChangesAreAccepted()
		{
			var item = new TimeItem() { DataItem = new object() };
			var names = new List<string>();
			item.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

			Assert.False(item.DataRowStateIsDirty);
			item.Name = "Report";
			// A single edit makes the row Modified and savable.
			Assert.Equal(DataRowState.Modified, DataRowContextManager.GetDataRowState(item));
			Assert.True(item.DataRowIsSavable);
			// An error-severity rule blocks saving until the rules are cleared.
			item.DataRowBusinessRules.Add(new BusinessRule("NameShort", "Name is too short", RuleSeverity.Error, true, new[] { "Name" }));
			Assert.False(item.DataRowIsSavable);
			item.DataRowBusinessRules.Clear();
			// The order is the edited property, then the four state flags, then the rules
			// collection twice, once for the add and once for Clear.
			Assert.Equal(new[] { "Name", "DataRowStateIsDeleted", "DataRowStateIsDirty", "DataRowStateIsNew", "DataRowStateIsSelfDirty", "DataRowBusinessRules", "DataRowBusinessRules" }, names);
			item.AcceptChanges();
			Assert.False(item.DataRowStateIsDirty);

			names.Clear();
			// Inside a scope with all settings off, an edit raises no notification and does not
			// dirty the row.
			using (new BusinessSettingsManager(item, BusinessSettings.CreateSettingsNone()))
				item.Name = "Quiet";
			Assert.Empty(names);
			Assert.False(item.DataRowStateIsDirty);

			// The copy is made in the Added state, so it counts as new.
			var copy = item.Copy(new CopySettings(FieldCopyOptions.All, false, DataRowState.Added));
			copy.Name = "Copy";
			Assert.True(copy.DataRowStateIsNew);
			// A deleted row stays deleted after AcceptChanges.
			item.SetDataRowContext(null, DataRowState.Deleted);
			item.AcceptChanges();
			Assert.True(item.DataRowStateIsDeleted);
		}

		[Fact]
		public void ChildChangesBubbleUpTheTree()
		{
			var tree = CreateTree();
			var root = tree[0];
			var right = root.ChildItems[1];
			var leaf = right.ChildItems[0];
			var changes = new List<ChildChangedEventArgs>();
			root.ChildChanged += (sender, e) => changes.Add(e);

			// The change on "leaf" reaches root through "right". Root becomes dirty through its
			// children, but not dirty in itself.
			leaf.Description = "Changed";
			Assert.Contains(changes, o => o.ChildObject == leaf && o.PropertyChangedArgs.PropertyName == "Description");
			Assert.True(root.DataRowStateIsDirty);
			Assert.False(root.DataRowStateIsSelfDirty);

			// With PropagateUp, selecting "leaf" selects its ancestors but not the sibling "left".
			TreeManager.SetSelectedBehavior(tree, TreeItemSelectedBehavior.PropagateUp);
			leaf.IsSelected = true;
			Assert.True(right.IsSelected);
			Assert.True(root.IsSelected);
			Assert.False(root.ChildItems[0].IsSelected);
		}

		[Fact]
		public void BulkChangesRaiseOneNotificationAndKeepDeletedKeys()
		{
			var items = new TreeItemCollection();
			var actions = new List<NotifyCollectionChangedAction>();
			var counts = new List<int?>();
			items.CollectionChanged += (sender, e) => { actions.Add(e.Action); counts.Add((e.NewItems ?? e.OldItems)?.Count); };
			var a = new TreeItem() { Id = "a" };
			var b = new TreeItem() { Id = "b" };
			var c = new TreeItem() { Id = "c" };

			// AddRange raises a single Add for all three items.
			items.AddRange(new[] { a, b, c });
			items.AcceptChanges();
			// "c" is marked Added, so removing it records no deleted key; only the accepted "a" is
			// kept.
			c.SetDataRowContext(null, DataRowState.Added);
			Assert.Equal(2, items.RemoveRange(new[] { a, c }));
			Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove }, actions.ToArray());
			Assert.Equal(new int?[] { 3, 2 }, counts.ToArray());
			Assert.Equal(new[] { "a" }, ((IListContextProvider)items).DeletedItemKeys);
			Assert.True(items.DataRowStateIsDirty);

			// Adding "a" back drops its deleted key, and the collection is clean again.
			items.Add(a);
			Assert.Empty(((IListContextProvider)items).DeletedItemKeys);
			Assert.False(items.DataRowStateIsDirty);
			items.ReplaceItems(new[] { c });
			Assert.Empty(((IListContextProvider)items).DeletedItemKeys);

			actions.Clear();
			// Twenty items arrive as one Reset, not Add, and the two Nodes also give a Reset. The
			// count is 1 left by ReplaceItems, plus 20, plus 2, which makes 23.
			items.AddRange(Enumerable.Range(0, 20).Select(o => new TreeItem()));
			items.AddItems(new IItem[] { new Node("x", null, 0), new Node("y", null, 0) }, null);
			Assert.Equal(new[] { NotifyCollectionChangedAction.Reset, NotifyCollectionChangedAction.Reset }, actions.ToArray());
			Assert.Equal(23, items.Count);
		}

		[Fact]
		public void TreeIsBuiltInOrderAndSelectedByIds()
		{
			var tree = CreateTree();

			Assert.Equal(4, tree.TotalChildCount);
			Assert.Equal(new[] { "left", "right" }, tree[0].ChildItems.Select(o => o.Id));
			// A null id list and null criteria both find nothing.
			Assert.Empty(TreeManager.FindItems(tree, (IEnumerable<string>)null));
			Assert.Empty(TreeManager.FindParents(tree, null, true));

			// The true flag goes only to the item with id "leaf", as the matching FindItems call
			// shows.
			TreeManager.SetValues(tree, null, null, true, null, null, new[] { "leaf" });
			Assert.Equal(new[] { "leaf" }, TreeManager.FindItems(tree, null, true, null, null, null).Select(o => o.Id));
			// Id lookup ignores case.
			Assert.Equal(new[] { "leaf" }, TreeManager.FindItems(tree, new[] { "LEAF" }).Select(o => o.Id));
			// Parents come nearest first.
			Assert.Equal(new[] { "right", "root" }, TreeManager.FindParents(tree, new[] { "leaf" }, true).Select(o => o.Id));
			// Full names join the ids along the path with backslashes, which ToString shows.
			TreeManager.SetFullNames(tree);
			Assert.Equal(@"root\right\leaf", TreeManager.FindItem(tree, "leaf").ToString());
			var left = TreeManager.FindItem(tree, "left");
			// An unloaded item holds one null child as a placeholder.
			left.IsLoaded = false;
			Assert.Null(left.ChildItems.Single());
		}
	}
}
