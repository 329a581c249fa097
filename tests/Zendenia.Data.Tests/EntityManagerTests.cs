/*
 * Exercises EntityManagerBase's list operations: merging or appending one row list into another,
 * accepting changes and checking dirtiness. Row is the smallest ServiceDataRowBase with a key, a
 * state and one value. RowManager exposes the protected list methods and implements the per-row
 * hooks that they call for each item. The facts trace which rows survive, which are updated in
 * place, and how deleted keys and total row counts travel with the list.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zendenia.Data;

namespace Zendenia.Data.Tests
{
	public class EntityManagerTests
	{
		internal class Row : ServiceDataRowBase
		{
			public string Name { get; set; }
			public bool ChildrenDirty { get; set; }
			/// <summary>
			/// An Unchanged row still counts as dirty when ChildrenDirty is set; SettingsTests
			/// relies on this to get an update.
			/// </summary>
			protected override bool IsDirty => base.IsDirty || this.ChildrenDirty;

			public Row() { }
			/// <summary>
			/// The state goes to the base constructor, and the key is then set on the context that
			/// constructor made.
			/// </summary>
			public Row(string key, string name, DataRowState state) : base(state)
			{
				this.DataRowContext.Key = key;
				this.Name = name;
			}
		}

		internal class RowCollection : ServiceDataRowCollection<Row>
		{
		}

		/// <summary>
		/// Does per row what the generated entity managers of the products do.
		/// </summary>
		private class RowManager : EntityManagerBase
		{
			/// <summary>
			/// Row has no children, so the parent and child names are passed as null.
			/// </summary>
			public void Import(RowCollection destination, RowCollection source, CopySettings copySettings) => ImportItems(destination, source, copySettings, null, null);
			public void AcceptChanges(RowCollection value) => AcceptItemsChanges(value, null);
			public bool IsDirty(RowCollection value) => IsDirtyItems(value);

			/// <summary>
			/// Only the state is reset; the key survives, as the last fact checks with key "1".
			/// </summary>
			protected override void AcceptItemChanges(IDataRowContextProvider item, AcceptChangesSettings acceptChangesSettings) => item.SetDataRowContext(null, DataRowState.Unchanged);
			/// <summary>
			/// The parameter named destination is the row being copied; a row the filter rejects
			/// gives null instead of a copy.
			/// </summary>
			protected override IDataRowContextProvider CopyItem(IDataRowContextProvider destination, CopySettings copySettings, string parent, string child)
			{
				if (!DataRowContextManager.IsValid(destination, copySettings.RowFilter))
					return null;
				var item = new Row();
				ImportItem(item, destination, copySettings, parent, child);
				return item;
			}
			protected override void ImportItem(IDataRowContextProvider destination, IDataRowContextProvider source, CopySettings copySettings, string parent, string child)
			{
				((Row)destination).Name = ((Row)source).Name;
				// With the context included, the source's key and state travel, with the settings'
				// state passed along; without it, only a given state is set, and a null state
				// leaves the new row as constructed.
				if (copySettings.IncludeDataRowContext)
					destination.SetDataRowContext(source, copySettings.DataRowState);
				else if (copySettings.DataRowState != null)
					destination.SetDataRowContext(null, copySettings.DataRowState);
			}
			protected override bool IsDirtyItem(IDataRowContextProvider item) => item.DataRowStateIsDirty;
			protected override void InitializeItem(IDataRowContextProvider item, InitializeSettings settings) { }
		}

		private static RowCollection Rows(params Row[] rows)
		{
			var result = new RowCollection();
			result.AddRange(rows);
			return result;
		}

		[Fact]
		public void MergeMatchesByKeyRemovesDeletedRowsAndAddsTheRest()
		{
			// Traced: row 1 is matched by key and updated, Deleted row 2 is dropped, row 3 goes
			// because its key is in the source's deleted keys, and 4 and the keyless row are
			// added.
			var destination = Rows(new Row("1", "a", DataRowState.Unchanged), new Row("2", "b", DataRowState.Deleted), new Row("3", "c", DataRowState.Unchanged));
			var kept = destination[0];
			// The source's Deleted row 5 is not added, since the current-rows copy leaves deleted
			// rows out.
			var source = Rows(new Row("1", "a2", DataRowState.Modified), new Row("4", "d", DataRowState.Added), new Row(null, "e", DataRowState.Added), new Row("5", "gone", DataRowState.Deleted));
			source.DeletedItemKeys.Add("3");
			source.TotalRowCount = 40;

			new RowManager().Import(destination, source, CopySettings.FullCopyCurrent());

			Assert.Equal(new[] { "a2", "d", "e" }, destination.Select(o => o.Name));
			// Matched rows are updated in place, so the first destination row is the same
			// instance.
			Assert.Same(kept, destination[0]);
			Assert.Equal(new List<DataRowState> { DataRowState.Modified, DataRowState.Added, DataRowState.Added }, destination.Select(DataRowContextManager.GetDataRowState));
			// The total row count is taken over from the source.
			Assert.Equal(40, destination.TotalRowCount);
		}

		[Fact]
		public void AppendCopiesEveryRowAndDeletedKeysOnlyWhenTheFilterTakesDeletedRows()
		{
			var destination = Rows(new Row("1", "a", DataRowState.Unchanged));
			var source = Rows(new Row("1", "a", DataRowState.Unchanged), new Row("2", "b", DataRowState.Added));
			source.DeletedItemKeys.Add("9");
			var manager = new RowManager();

			// Append matches nothing by key: both source rows are added after the existing one,
			// even the one with key 1, and each copy gets the Added state from the settings.
			manager.Import(destination, source, new CopySettings(Business.FieldCopyOptions.All, false, DataRowState.Added, MergeOption.Append, MergeOption.None, MergeOption.None, DataRowFilters.All));
			Assert.Equal(new[] { "a", "a", "b" }, destination.Select(o => o.Name));
			Assert.Equal(DataRowState.Added, destination[1].DataRowContext.DataRowState);
			// With DataRowFilters.All the source's deleted keys are appended as well.
			Assert.Equal(new[] { "9" }, destination.DeletedItemKeys);

			var current = Rows();
			// DataRowFilters.Current takes both non-deleted rows but none of the deleted keys.
			manager.Import(current, source, new CopySettings(Business.FieldCopyOptions.All, false, null, MergeOption.Append, MergeOption.None, MergeOption.None, DataRowFilters.Current));
			Assert.Equal(2, current.Count);
			Assert.Empty(current.DeletedItemKeys);
		}

		[Fact]
		public void NoneLeavesTheDestinationAloneAndNullSettingsMerge()
		{
			var destination = Rows(new Row("1", "a", DataRowState.Unchanged));
			var source = Rows(new Row("1", "a2", DataRowState.Unchanged));
			source.TotalRowCount = 7;
			var manager = new RowManager();

			// MergeOption.None leaves the rows as they were and does not copy the total row count
			// either.
			manager.Import(destination, source, new CopySettings { MergeOption = MergeOption.None });
			Assert.Equal("a", destination[0].Name);
			Assert.Null(destination.TotalRowCount);

			// Null settings behave as a merge: row 1 is matched and updated, no row is added, and
			// the total becomes 7.
			manager.Import(destination, source, null);
			Assert.Equal("a2", Assert.Single(destination).Name);
			Assert.Equal(7, destination.TotalRowCount);
		}

		[Fact]
		public void DeletedKeysKeepAListDirtyUntilChangesAreAccepted()
		{
			// The list is dirty both through the Modified row and through the pending deleted key.
			var list = Rows(new Row("1", "a", DataRowState.Modified));
			list.DeletedItemKeys.Add("2");
			var manager = new RowManager();

			Assert.True(manager.IsDirty(list));
			// Accepting empties the deleted keys and sets each row Unchanged while keeping its
			// key.
			manager.AcceptChanges(list);
			Assert.False(manager.IsDirty(list));
			Assert.Empty(list.DeletedItemKeys);
			Assert.Equal(("1", DataRowState.Unchanged), (list[0].DataRowContext.Key, list[0].DataRowContext.DataRowState));
		}
	}
}
