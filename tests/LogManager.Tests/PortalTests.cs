/*
 * Exercises the log data portal end to end: scopes, their items and the items' categories are
 * created, read, counted, paged, filtered, loaded through relations and deleted. The private
 * helpers create a scope, create an item with categories, and read back an item or its sorted
 * category names. Each of them passes Portal.ServerId or wraps its criteria in Portal.WithServer.
 * Most tests are theories that run twice, with remote false and then true, and call Portal.Use
 * with that flag before any data call. Each test makes its own scope and filters by that scope or
 * by its own item keys, so counts and lists do not pick up rows from other tests.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Net.Services.V1;

namespace Zendenia.LogManager.Tests
{
	/// <summary>
	/// The data portal jobs, run locally on the storage stand-in and remotely through the service
	/// stand-in.
	/// </summary>
	public class PortalTests
	{
		/// <summary>
		/// Saves a new scope marked Added and returns the saved row, whose LogScopeId the tests
		/// then use as the key for items, lookups and deletes.
		/// </summary>
		private static async Task<LogScope> NewScopeAsync(string name)
		{
			return await new LogScope(false, DataRowState.Added) { Name = name, ServerConnectionId = Portal.ServerId }.SaveItemAsync();
		}

		/// <summary>
		/// The minute goes into CreatedTime and into the Message, so each item of a test gets a
		/// distinct time and text; items made at minutes 1, 2 and 3 come back as 3, 2, 1 in the
		/// event-list test.
		/// </summary>
		private static async Task<LogScopeItem> NewItemAsync(LogScope scope, string title, EventType eventType, int minute, params string[] categories)
		{
			var item = new LogScopeItem(false, DataRowState.Added)
			{
				LogScopeId = scope.LogScopeId.Value, Title = title, Message = title + " at " + minute, EventTypeId = eventType, UserId = "tester",
				CreatedTime = new DateTime(2024, 5, 1, 8, minute, 0, DateTimeKind.Utc), ServerConnectionId = Portal.ServerId, LogScopeItemCategories = new LogScopeItemCategoryCollection(),
			};
			// Categories are attached before the single save, so they are stored together with the
			// item and receive its new key.
			foreach (var category in categories)
				item.LogScopeItemCategories.Add(new LogScopeItemCategory(false, DataRowState.Added) { Category = category });
			return await item.SaveItemAsync();
		}

		/// <summary>
		/// Returns null when no item has the key; the delete assertions below rely on that.
		/// </summary>
		private static async Task<LogScopeItem> GetItemAsync(long logScopeItemId)
		{
			return await Portal.DataPortal.LogScopeItemManager.GetItemByPrimaryKeyAsync(logScopeItemId, Portal.WithServer(new FetchCriteria<LogScopeItemField, LogScopeItemRelation>()));
		}

		private static async Task<string[]> GetCategoriesAsync(long logScopeItemId)
		{
			var items = await Portal.DataPortal.LogScopeItemCategoryManager.GetItemsByLogScopeItemAsync(logScopeItemId, Portal.WithServer(new FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>()));
			// Names are sorted so comparisons do not depend on storage order; an item with no
			// categories gives an empty array.
			return items.Select(o => o.Category).OrderBy(o => o).ToArray();
		}

		[Theory, InlineData(false), InlineData(true)]
		public async Task ScopesItemsAndCategoriesAreCreatedReadUpdatedAndDeleted(bool remote)
		{
			// Called before any save, so every helper and manager call below goes through the
			// portal this flag selects.
			Portal.Use(remote);
			var scope = await NewScopeAsync("Orders");
			var item = await NewItemAsync(scope, "Order failed", EventType.Error, 1, "db", "web");
			Assert.NotNull(scope.LogScopeId);
			Assert.NotNull(item.LogScopeItemId);
			// These are read from the returned item, not re-read: the categories keep their order
			// and each now carries the generated item key.
			Assert.Equal(new[] { "db", "web" }, item.LogScopeItemCategories.Select(o => o.Category));
			Assert.All(item.LogScopeItemCategories, o => Assert.Equal(item.LogScopeItemId.Value, o.LogScopeItemId));

			var stored = await GetItemAsync(item.LogScopeItemId.Value);
			// A row freshly read back is Unchanged.
			Assert.Equal(("Order failed", EventType.Error, scope.LogScopeId.Value, DataRowState.Unchanged), (stored.Title, stored.EventTypeId, stored.LogScopeId, stored.DataRowContext.DataRowState));
			stored.Title = "Order retried";
			// The state has to be set to Modified first, because a save context for an Unchanged
			// row under the default mode is Skipped.
			stored.SetDataRowContext(null, DataRowState.Modified);
			await stored.SaveItemAsync();
			// A category can also be saved on its own, by giving it the key of an item that
			// already exists.
			await new LogScopeItemCategory(false, DataRowState.Added) { Category = "retry", LogScopeItemId = item.LogScopeItemId.Value }.SaveItemAsync(Portal.WithServer(new SaveSettings()));
			Assert.Equal("Order retried", (await GetItemAsync(item.LogScopeItemId.Value)).Title);
			// The original two categories plus retry, in sorted order.
			Assert.Equal(new[] { "db", "retry", "web" }, await GetCategoriesAsync(item.LogScopeItemId.Value));
			var countCriteria = Portal.WithServer(new FetchCountCriteria<LogScopeItemField>());
			// Counting by scope id gives 1 because the update changed the item in place instead of
			// adding a row.
			countCriteria.Filter.AddFilterItem(LogScopeItemField.LogScopeId, ComparisonOperator.Equal, scope.LogScopeId.Value);
			Assert.Equal(1, await Portal.DataPortal.LogScopeItemManager.GetItemCountAsync(countCriteria));

			// A category's key is its name together with the item key.
			var web = await Portal.DataPortal.LogScopeItemCategoryManager.GetItemByPrimaryKeyAsync("web", item.LogScopeItemId.Value, Portal.WithServer(new FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>()));
			web.SetDataRowContext(null, DataRowState.Deleted);
			await web.SaveItemAsync(Portal.WithServer(new SaveSettings()));
			Assert.Equal(new[] { "db", "retry" }, await GetCategoriesAsync(item.LogScopeItemId.Value));
			// Deleting by scope returns the number of items removed, here 1. The empty category
			// list two lines below shows that their categories went too.
			Assert.Equal(1, await Portal.DataPortal.LogScopeItemManager.DeleteItemsByLogScopeAsync(scope.LogScopeId.Value, Portal.WithServer(new DeleteCriteria<LogScopeItemField>())));
			Assert.Null(await GetItemAsync(item.LogScopeItemId.Value));
			Assert.Empty(await GetCategoriesAsync(item.LogScopeItemId.Value));
			// The scope itself is deleted by server id and scope id; one row is affected, and
			// reading it afterwards gives null.
			Assert.Equal(1, await Portal.DataPortal.LogScopeManager.DeleteAsync(Portal.ServerId, scope.LogScopeId.Value));
			Assert.Null(await Portal.DataPortal.LogScopeManager.GetItemByPrimaryKeyAsync(Portal.ServerId, scope.LogScopeId.Value));
		}

		[Theory, InlineData(false), InlineData(true)]
		public async Task RelationsLoadThroughThePortal(bool remote)
		{
			Portal.Use(remote);
			var scope = await NewScopeAsync("Billing");
			var item = await NewItemAsync(scope, "Invoice sent", EventType.Information, 2, "mail");
			var stored = await GetItemAsync(item.LogScopeItemId.Value);

			// Each relation is loaded from both sides: item to scope, item to categories, category
			// back to item, and scope to items.
			Assert.Equal("Billing", (await stored.LoadLogScopeAsync(false, false, Portal.WithServer(new FetchCriteria<LogScopeField, LogScopeRelation>()))).Name);
			var categories = await stored.LoadLogScopeItemCategoriesAsync(false, false, Portal.WithServer(new FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>()));
			Assert.Equal("mail", categories.Single().Category);
			Assert.Equal("Invoice sent", (await categories.Single().LoadLogScopeItemAsync(false, false, Portal.WithServer(new FetchCriteria<LogScopeItemField, LogScopeItemRelation>()))).Title);
			Assert.Equal(new[] { "Invoice sent" }, (await scope.LoadLogScopeItemsAsync(true, false, Portal.WithServer(new FetchListCriteria<LogScopeItemField, LogScopeItemRelation>()))).Select(o => o.Title));
			// Read with its children in one call, the scope's LogScopeItems holds exactly the one
			// item created above.
			var withItems = await Portal.DataPortal.LogScopeManager.GetItemByPrimaryKeyWithChildrenAsync(Portal.ServerId, scope.LogScopeId.Value);
			Assert.Equal(new[] { item.LogScopeItemId }, withItems.LogScopeItems.Select(o => o.LogScopeItemId));
		}

		[Theory, InlineData(false), InlineData(true)]
		public async Task ASavedListIsReadInPagesThatCarryTheTotalOfTheQuery(bool remote)
		{
			Portal.Use(remote);
			var scope = await NewScopeAsync("Paged");
			var items = new LogScopeItemCollection();
			// Five items are saved in one batch through the collection. CreatedTime is the current
			// time, so the test asserts only the count, not which rows land on the page.
			for (var minute = 1; minute <= 5; minute++)
				items.Add(new LogScopeItem(false, DataRowState.Added) { LogScopeId = scope.LogScopeId.Value, Title = "Entry " + minute, EventTypeId = EventType.Information, UserId = "tester", CreatedTime = DateTime.UtcNow });
			// SaveItemsAsync returns the saved rows, and every one of them has its key set.
			Assert.All(await items.SaveItemsAsync(Portal.WithServer(new SaveSettings())), o => Assert.NotNull(o.LogScopeItemId));
			// Asks for two rows starting at index 2, within the items of this scope only.
			var criteria = Portal.WithServer(new FetchListCriteria<LogScopeItemField, LogScopeItemRelation> { RowStartIndex = 2, RowCount = 2 });
			criteria.Filter.AddFilterItem(LogScopeItemField.LogScopeId, ComparisonOperator.Equal, scope.LogScopeId.Value);

			var page = await Portal.DataPortal.LogScopeItemManager.GetItemsAsync(criteria);
			// The page holds 2 rows, while ITotalRowCount reports 5, the total of the whole
			// filtered query rather than of the page.
			Assert.Equal((2, 5L), (page.Count, ((ITotalRowCount)page).TotalRowCount));
		}

		[Fact]
		public async Task EntityCacheFindsScopesAndCategoriesByKey()
		{
			// Runs only with the local portal.
			Portal.Use(false);
			var scope = await NewScopeAsync("Cached");
			var item = await NewItemAsync(scope, "Cached item", EventType.Information, 4, "cache");
			Assert.Equal("Cached", (await SystemContext.Current.EntityCache.FindLogScopeAsync(scope.LogScopeId.Value, true)).Name);
			Assert.NotNull(await SystemContext.Current.EntityCache.FindLogScopeItemCategoryAsync("cache", item.LogScopeItemId.Value, true));
			// A category name that was never saved gives null.
			Assert.Null(await SystemContext.Current.EntityCache.FindLogScopeItemCategoryAsync("other", item.LogScopeItemId.Value));
		}

		[Theory, InlineData(false), InlineData(true)]
		public async Task EventListFiltersByEventTypeCategoryAndText(bool remote)
		{
			Portal.Use(remote);
			var scope = await NewScopeAsync("Backups");
			await NewItemAsync(scope, "Disk full", EventType.Error, 1, "disk");
			await NewItemAsync(scope, "Disk almost full", EventType.Warning, 2, "disk", "alert");
			await NewItemAsync(scope, "Backup done", EventType.Information, 3, "backup");
			// Returns only the titles. A null filter argument applies no filter, as the first call
			// shows by returning all three items.
			Func<EventType?, string, string, int?, Task<string[]>> titles = async (eventType, category, message, rowCount) =>
				(await Portal.DataPortal.LogScopeItemManager.GetEventItemsAsync(Portal.ServerId, scope.LogScopeId.Value, eventType, category, message, rowCount)).Select(o => o.Title).ToArray();

			Assert.Equal(new[] { "Backup done", "Disk almost full", "Disk full" }, await titles(null, null, null, null));
			Assert.Equal(new[] { "Disk full" }, await titles(EventType.Error, null, null, null));
			// The category match ignores case, so DISK finds both items tagged disk.
			Assert.Equal(new[] { "Disk almost full", "Disk full" }, await titles(null, "DISK", null, null));
			// The message matches on a part and ignores case: only the warning's message, "Disk
			// almost full at 2", contains almost.
			Assert.Equal(new[] { "Disk almost full" }, await titles(null, null, "ALMOST", null));
			// A row count of 2 keeps the first two rows of the order seen in the unfiltered call.
			Assert.Equal(new[] { "Backup done", "Disk almost full" }, await titles(null, null, null, 2));
			var items = await Portal.DataPortal.LogScopeItemManager.GetEventItemsAsync(Portal.ServerId, scope.LogScopeId.Value, EventType.Warning, null, null, null);
			// Items from the event list come with their categories filled in: the warning has both
			// alert and disk.
			Assert.Equal(new[] { "alert", "disk" }, items.Single().LogScopeItemCategories.Select(o => o.Category).OrderBy(o => o));
		}
	}
}
