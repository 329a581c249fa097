// Stand-in for the LogManager database (SQL Server behind 014, which can't run here): the LogScopeItem table and the event list query.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Model.StorageManagers;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.Logging;

namespace LogManager.Storage
{
	public sealed class LogScopeItemManager : StorageManagerBase<ILogScopeItem, LogScopeItem, LogScopeItemField, LogScopeItemRelation>, ILogScopeItemManager
	{
		protected override List<LogScopeItem> Rows => this.Database.LogScopeItems;

		/// <summary>
		/// The items of a scope, newest first: of the given event type, with a category of that name
		/// and with the message text in the message (both ignoring case), when given. A positive row
		/// count takes the first rows and gives the total of all matches.
		/// </summary>
		public Task<FetchListResponse<ILogScopeItem>> GetItemsAsync(long logScopeId, EventType? eventType, string category, string message, int? rowCount)
		{
			lock (this.Database.Mutex)
			{
				var rows = this.Rows.Where(o => o.LogScopeId == logScopeId
					&& (eventType == null || o.EventTypeId == eventType.Value)
					&& (string.IsNullOrWhiteSpace(message) || (o.Message ?? string.Empty).IndexOf(message, StringComparison.OrdinalIgnoreCase) >= 0)
					&& (string.IsNullOrWhiteSpace(category) || this.Database.LogScopeItemCategories.Any(c => c.LogScopeItemId == o.LogScopeItemId && string.Equals(c.Category, category, StringComparison.OrdinalIgnoreCase))))
					.OrderByDescending(o => o.CreatedTime).ToList();
				var total = rowCount > 0 ? rows.Count : (long?)null;
				if (rowCount > 0)
					rows = rows.Take(rowCount.Value).ToList();
				return Task.FromResult(new FetchListResponse<ILogScopeItem>(rows.Select(o => Database.Copy<LogScopeItem>(o)).ToList(), total));
			}
		}

		protected override string GetKey(ILogScopeItem item)
		{
			return Zendenia.LogManager.SystemContext.Current.EntityFacade.LogScopeItemManager.GetKey(item);
		}

		protected override LogScopeItem Find(ILogScopeItem item)
		{
			return this.Rows.FirstOrDefault(o => o.LogScopeItemId == item.LogScopeItemId);
		}

		protected override void SetNextKey(LogScopeItem row)
		{
			row.LogScopeItemId = this.Rows.Select(o => o.LogScopeItemId ?? 0).DefaultIfEmpty().Max() + 1;
		}

		protected override void SaveChildren(LogScopeItem result, ILogScopeItem item, bool insert, SaveSettings settings)
		{
			if (item.LogScopeItemCategories == null)
				return;
			result.LogScopeItemCategories = new LogScopeItemCategoryCollection();
			result.LogScopeItemCategories.AddRange(new LogScopeItemCategoryManager(this.Database).SaveAll(item.LogScopeItemCategories, insert, settings, o => o.LogScopeItemId = result.LogScopeItemId.Value));
		}

		protected internal override void Delete(LogScopeItem row)
		{
			this.Database.LogScopeItemCategories.RemoveAll(o => o.LogScopeItemId == row.LogScopeItemId);
			this.Rows.Remove(row);
		}

		public LogScopeItemManager(Database database) : base(database)
		{
		}
	}
}
