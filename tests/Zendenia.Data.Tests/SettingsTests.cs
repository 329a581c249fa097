/*
 * Checks SaveSettings' choice of save operation for each combination of save mode and row state,
 * and DataRowContextManager's row filters. Row from EntityManagerTests supplies key, state and
 * child dirtiness. A null operation means the row is not saved, so savability is checked against
 * it in the same case.
 */
using Xunit;
using Zendenia.Data;
using Row = Zendenia.Data.Tests.EntityManagerTests.Row;

namespace Zendenia.Data.Tests
{
	public class SettingsTests
	{
		/// <summary>
		/// Traced cases: ForceAdd turns a Modified row into an add but leaves an Unchanged one
		/// unsaved, the ForAll modes also save Unchanged rows, and ForceUpdateForAll still deletes
		/// a Deleted row.
		/// </summary>
		[Theory]
		[InlineData(SaveMode.Default, DataRowState.Added, "AddItems")]
		[InlineData(SaveMode.Default, DataRowState.Modified, "UpdateItems")]
		[InlineData(SaveMode.Default, DataRowState.Deleted, "DeleteItems")]
		[InlineData(SaveMode.Default, DataRowState.Unchanged, null)]
		[InlineData(SaveMode.ForceAdd, DataRowState.Modified, "AddItems")]
		[InlineData(SaveMode.ForceAdd, DataRowState.Unchanged, null)]
		[InlineData(SaveMode.ForceAddForAll, DataRowState.Unchanged, "AddItems")]
		[InlineData(SaveMode.ForceUpdate, DataRowState.Added, "UpdateItems")]
		[InlineData(SaveMode.ForceUpdateForAll, DataRowState.Unchanged, "UpdateItems")]
		[InlineData(SaveMode.ForceUpdateForAll, DataRowState.Deleted, "DeleteItems")]
		public void SaveOperationAndSavabilityFollowRowStateAndMode(SaveMode mode, DataRowState state, string operation)
		{
			var item = new Row("1", "a", state);

			Assert.Equal(operation, SaveSettings.GetOperationResolved(mode, item));
			// Savability always agrees with whether an operation was found.
			Assert.Equal(operation != null, SaveSettings.IsSavable(mode, item));
		}

		[Fact]
		public void UnchangedRowWithChangedChildrenIsSavedAsUpdate()
		{
			// Changed children make an Unchanged row savable, and it is saved as an update.
			var item = new Row("1", "a", DataRowState.Unchanged) { ChildrenDirty = true };

			Assert.True(SaveSettings.IsSavable(SaveMode.Default, item));
			Assert.Equal("UpdateItems", SaveSettings.GetOperationResolved(SaveMode.Default, item));
			// A null item is never savable, even under a mode that saves every row.
			Assert.False(SaveSettings.IsSavable(SaveMode.ForceAddForAll, null));
			// With no item the given state comes back unchanged.
			Assert.Equal(DataRowState.Modified, SaveSettings.GetDataRowState(null, DataRowState.Modified));
			// Only the KeepKey variant of the add-for-all mode keeps the key.
			Assert.True(SaveSettings.GetKeepKey(new SaveSettings { Mode = SaveMode.ForceAddForAllKeepKey }));
			Assert.False(SaveSettings.GetKeepKey(new SaveSettings { Mode = SaveMode.ForceAddForAll }));
			// A context without settings falls back to the Default mode.
			Assert.Equal(SaveMode.Default, new SaveContext<Row>(item, null).GetSaveMode());
		}

		[Fact]
		public void RowFiltersTakeRowsByState()
		{
			// Each row is paired with the only single-state filter it should pass; a row built
			// without a state counts as Unchanged.
			var rows = new[]
			{
				(new Row("1", "a", DataRowState.Added), DataRowFilters.Added),
				(new Row("2", "b", DataRowState.Modified), DataRowFilters.Updated),
				(new Row("3", "c", DataRowState.Deleted), DataRowFilters.Deleted),
				(new Row("4", "d", DataRowState.Unchanged), DataRowFilters.Unchanged),
				(new Row(), DataRowFilters.Unchanged)
			};
			foreach (var (row, flag) in rows)
			{
				foreach (var filter in new[] { DataRowFilters.Unchanged, DataRowFilters.Added, DataRowFilters.Updated, DataRowFilters.Deleted })
					Assert.Equal(filter == flag, DataRowContextManager.IsValid(row, filter));
				// Current takes every state but Deleted, and Modified takes every state but
				// Unchanged.
				Assert.Equal(flag != DataRowFilters.Deleted, DataRowContextManager.IsValid(row, DataRowFilters.Current));
				Assert.Equal(flag != DataRowFilters.Unchanged, DataRowContextManager.IsValid(row, DataRowFilters.Modified));
			}
			// A null row fails even All, while an object that is not a row reads as Unchanged.
			Assert.False(DataRowContextManager.IsValid(null, DataRowFilters.All));
			Assert.Equal(DataRowState.Unchanged, DataRowContextManager.GetDataRowState("not a row"));
		}
	}
}
