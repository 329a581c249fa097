/*
 * Exercises the entity managers behind Rows.Facade on in-memory scope, item and category rows,
 * with no storage involved. Two helpers build a scope holding items and an item holding category
 * rows, each row in a chosen row state. The tests cover how copy settings decide which rows and
 * fields are copied, and how import merges, appends or leaves a list alone. They also cover how
 * validation and default values reach the children, how loading a key field cascades down the
 * tree, and how the dirty state is raised by children and deleted keys until changes are accepted.
 */
using System;
using System.Linq;
using Xunit;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;

namespace Zendenia.LogManager.Tests
{
	public class EntityManagerTests
	{
		/// <summary>
		/// The scope takes the given row state, and its items list keeps the order passed in.
		/// </summary>
		private static ScopeRow Scope(long id, DataRowState state, params ItemRow[] items)
		{
			return new ScopeRow(state) { LogScopeId = id, Name = "Scope " + id, LogScopeItems = Rows.List<ILogScopeItem>(items) };
		}

		/// <summary>
		/// Every item belongs to scope 1 and gets the message "Message " plus its id. Each category
		/// row takes the item's row state and the item's id, so a whole subtree shares one state.
		/// </summary>
		private static ItemRow Item(long id, DataRowState state, string title, params string[] categories)
		{
			return new ItemRow(state)
			{
				LogScopeItemId = id, LogScopeId = 1, Title = title, Message = "Message " + id, EventTypeId = EventType.Warning, CreatedTime = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc),
				LogScopeItemCategories = Rows.List(categories.Select(o => (ILogScopeItemCategory)new CategoryRow(state) { Category = o, LogScopeItemId = id }).ToArray()),
			};
		}

		[Fact]
		public void CopyTakesScopeItemsAndCategoriesAlongAsTheSettingsSay()
		{
			// The three items are unchanged, added and deleted, which lets the copy settings below
			// be told apart by how many items survive.
			var scope = Scope(1, DataRowState.Unchanged, Item(10, DataRowState.Unchanged, "Started", "db", "web"), Item(11, DataRowState.Added, "Stopped"), Item(12, DataRowState.Deleted, "Gone"));

			// A full copy of all rows keeps the deleted item as well, and every item in the copy
			// is a new object.
			var copy = (ScopeRow)Rows.Facade.LogScopeManager.Copy(scope, CopySettings.FullCopyAll());
			var items = copy.LogScopeItems.Cast<ItemRow>().ToList();
			Assert.Equal("Scope 1", copy.Name);
			Assert.Equal(new long?[] { 10, 11, 12 }, items.Select(o => o.LogScopeItemId));
			Assert.DoesNotContain(items, o => scope.LogScopeItems.Contains(o));
			Assert.Equal(("Started", "Message 10", EventType.Warning, 1L), (items[0].Title, items[0].Message, items[0].EventTypeId, items[0].LogScopeId));
			Assert.Equal(new[] { "db", "web" }, items[0].LogScopeItemCategories.Select(o => o.Category));
			// The copied item does not point back to any scope object, even though its LogScopeId
			// is copied.
			Assert.Null(items[0].LogScope);
			Assert.Equal(DataRowState.Added, items[1].DataRowContext.DataRowState);
			// An added row gets a generated key beginning with "New:" rather than its numeric id.
			Assert.StartsWith("New:", items[1].DataRowContext.Key);

			// Current rows leave the deleted item out; an item copy leaves the children out; keys alone take no values.
			Assert.Equal(2, ((ScopeRow)Rows.Facade.LogScopeManager.Copy(scope, CopySettings.FullCopyCurrent())).LogScopeItems.Count());
			Assert.Null(((ScopeRow)Rows.Facade.LogScopeManager.Copy(scope, CopySettings.ItemCopy())).LogScopeItems);
			var keyOnly = (ItemRow)Rows.Facade.LogScopeItemManager.Copy(items[0], new CopySettings(Business.FieldCopyOptions.PrimaryKeys, false));
			// Only the primary key is copied: the id stays 10, the title is null and LogScopeId
			// drops to 0.
			Assert.Equal((10L, (string)null, 0L), (keyOnly.LogScopeItemId.Value, keyOnly.Title, keyOnly.LogScopeId));
		}

		[Fact]
		public void ImportMergesByKeyAppendsOrLeavesTheListAlone()
		{
			// The source holds a modified item 10, an unchanged item 12 and a deleted key "13", so
			// one import can show a merge, an append and the transfer of deleted keys.
			var source = Rows.List<ILogScopeItem>(Item(10, DataRowState.Modified, "New title"), Item(12, DataRowState.Unchanged, "Other"));
			source.DeletedItemKeys.Add("13");
			// Each call builds a fresh destination holding only item 10, so the three imports
			// below do not affect one another.
			ServiceDataRowCollection<ILogScopeItem> Destination() => Rows.List<ILogScopeItem>(Item(10, DataRowState.Unchanged, "Old title"));

			var merged = Destination();
			var kept = merged[0];
			// Default settings merge by key: item 10's values are written into the existing
			// object, which Assert.Same confirms, and item 12, which has no match, is added after
			// it.
			Rows.Facade.LogScopeItemManager.Import(merged, source, new CopySettings());
			Assert.Equal(new[] { "New title", "Other" }, merged.Select(o => o.Title));
			Assert.Same(kept, merged[0]);

			var appended = Destination();
			// With MergeOption.Append no keys are matched, so all source rows follow the existing
			// one. Three titles result, and the deleted keys and the total row count of 40 come
			// from the response.
			Rows.Facade.LogScopeItemManager.Import(appended, new FetchListResponse<ILogScopeItem>(source, 40), new CopySettings(Business.FieldCopyOptions.All, false, null, MergeOption.Append, MergeOption.None, MergeOption.None, DataRowFilters.All));
			Assert.Equal(new[] { "Old title", "New title", "Other" }, appended.Select(o => o.Title));
			Assert.Equal(new[] { "13" }, appended.DeletedItemKeys);
			Assert.Equal(40, appended.TotalRowCount);

			var untouched = Destination();
			// MergeOption.None leaves the destination exactly as it was.
			Rows.Facade.LogScopeItemManager.Import(untouched, source, new CopySettings { MergeOption = MergeOption.None });
			Assert.Equal(new[] { "Old title" }, untouched.Select(o => o.Title));

			// Categories match on category and item id together.
			var categories = Rows.List<ILogScopeItemCategory>(new CategoryRow { Category = "db", LogScopeItemId = 10 });
			// Category ("db", 10) matches the existing row and is merged, while ("db", 11) differs
			// in item id only and is appended.
			Rows.Facade.LogScopeItemCategoryManager.Import(categories, Rows.List<ILogScopeItemCategory>(new CategoryRow { Category = "db", LogScopeItemId = 10 }, new CategoryRow { Category = "db", LogScopeItemId = 11 }));
			Assert.Equal(new[] { 10L, 11L }, categories.Select(o => o.LogScopeItemId));
		}

		[Fact]
		public void ValidateCleansTheFieldsDownTheTreeOnlyWhenAsked()
		{
			var category = new CategoryRow { Category = new string('c', 300), LogScopeItemId = 10 };
			var item = Item(10, DataRowState.Modified, "  Started  ");
			item.Message = null;
			item.LogScopeItemCategories = Rows.List<ILogScopeItemCategory>(category);
			var scope = Scope(1, DataRowState.Modified, item);
			scope.Name = " " + new string('n', 600);

			// Without settings, only the scope's own fields are cleaned: the 601-character name is
			// cut to 500, and the item's padded title is left alone.
			Rows.Facade.LogScopeManager.Validate(scope);
			Assert.Equal(500, scope.Name.Length);
			Assert.Equal("  Started  ", item.Title);

			// With ValidateChildren the cleaning reaches down the tree. The title is trimmed, the
			// null message becomes empty and the 300-character category is cut to 200. No rules
			// are broken, so the result is empty.
			var rules = Rows.Facade.LogScopeManager.Validate(scope, new ValidationSettings { ValidateChildren = true });
			Assert.Empty(rules);
			Assert.Equal(("Started", ""), (item.Title, item.Message));
			Assert.Equal(200, category.Category.Length);
		}

		[Fact]
		public void DefaultsAndLoadedFieldsCascadeToTheChildren()
		{
			var item = new ItemRow();
			// New items default to the Information event type, empty title and message, no id and
			// a creation time in UTC of about now.
			Rows.Facade.LogScopeItemManager.InitializeDefaultValues(item);
			Assert.Equal((EventType.Information, "", "", (long?)null), (item.EventTypeId, item.Title, item.Message, item.LogScopeItemId));
			Assert.InRange(item.CreatedTime, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow);
			var scope = new ScopeRow();
			Rows.Facade.LogScopeManager.InitializeDefaultValues(scope);
			Assert.Equal(("", (long?)null), (scope.Name, scope.LogScopeId));

			scope = Scope(1, DataRowState.Unchanged, Item(10, DataRowState.Unchanged, "Started", "db"));
			var child = (ItemRow)scope.LogScopeItems.Single();
			child.LogScope = scope;
			// Loading scope id 7 cascades to the child item's LogScopeId.
			Rows.Facade.LogScopeManager.LoadInstanceField(scope, LogScopeField.LogScopeId, 7L, true, false, false);
			// The field can be named by string too. Loading item id 20 also rewrites the
			// category's LogScopeItemId.
			Rows.Facade.LogScopeItemManager.LoadInstanceField(child, "LogScopeItemId", 20, true, false, false);
			// The raw value 1 is loaded as EventType.Error.
			Rows.Facade.LogScopeItemManager.LoadInstanceField(child, LogScopeItemField.EventTypeId, 1, true, false, false);
			Assert.Equal((7L, 20L, EventType.Error, 20L), (child.LogScopeId, child.LogScopeItemId.Value, child.EventTypeId, child.LogScopeItemCategories.Single().LogScopeItemId));
			// The back reference survives because the child's scope id still matches the loaded
			// scope.
			Assert.Same(scope, child.LogScope);

			// A scope id that no longer matches the referenced scope clears the back reference.
			Rows.Facade.LogScopeItemManager.LoadInstanceField(child, "LogScopeId", 8L, true, false, false);
			Assert.Null(child.LogScope);
		}

		[Fact]
		public void DirtyStateFollowsTheChildrenAndDeletedKeysUntilAccepted()
		{
			var scope = Scope(1, DataRowState.Unchanged, Item(10, DataRowState.Unchanged, "Started", "db"));
			var category = (CategoryRow)((ItemRow)scope.LogScopeItems.Single()).LogScopeItemCategories.Single();
			var scopes = Rows.List<ILogScope>(scope);
			Assert.False(Rows.Facade.LogScopeManager.IsDirty(scopes));

			// Marking the grandchild category as modified is enough to make the scope report
			// itself dirty.
			category.SetDataRowContext(null, DataRowState.Modified);
			Assert.True(((IDataRowContextProvider)scope).DataRowStateIsDirty);
			// Accepting changes on the list resets the states down the whole tree, the category
			// included.
			Rows.Facade.LogScopeManager.AcceptChanges(scopes);
			Assert.False(((IDataRowContextProvider)scope).DataRowStateIsDirty);
			Assert.Equal(DataRowState.Unchanged, category.DataRowContext.DataRowState);

			// A deleted key alone makes the list dirty, and accepting the changes empties the
			// deleted keys.
			scopes.DeletedItemKeys.Add("2");
			Assert.True(Rows.Facade.LogScopeManager.IsDirty(scopes));
			Rows.Facade.LogScopeManager.AcceptChanges(scopes);
			Assert.Empty(scopes.DeletedItemKeys);

			var deleted = Item(11, DataRowState.Deleted, "Gone");
			// A row in the Deleted state keeps that state after AcceptChanges is called on it
			// directly.
			Rows.Facade.LogScopeItemManager.AcceptChanges(deleted);
			Assert.Equal(DataRowState.Deleted, deleted.DataRowContext.DataRowState);
		}
	}
}
