/*
 * Fetches the log scope items of one log scope, narrowed by optional event type, message and
 * category filters and capped by a row count. It then loads the categories of those items in a
 * second fetch before returning the list. Both fetches are initialized with the same server
 * connection id.
 */
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Zendenia.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	public partial class LogScopeItemManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase where TList : IEnumerable<ILogScopeItem> where TEntity : ILogScopeItem
	{
		public async Task<TList> GetEventItemsAsync(int? serverConnectionId, long logScopeId, EventType? eventType, string category, string message, int? rowCount)
		{
			var criteria = CriteriaManager.NewFetchListCriteria<LogScopeItemField, LogScopeItemRelation>("GetEventItems", null);
			criteria.Parameters = new ParameterCollection();
			criteria.Parameters.Add(LogScopeItemField.LogScopeId.ToString(), logScopeId);
			// Each optional filter is added only when supplied. Null event types and blank or
			// whitespace-only text are skipped, so they never narrow the query.
			if (eventType != null)
				criteria.Parameters.Add(LogScopeItemField.EventTypeId.ToString(), eventType.Value);
			if (!String.IsNullOrWhiteSpace(message))
				criteria.Parameters.Add(LogScopeItemField.Message.ToString(), message);
			if (!String.IsNullOrWhiteSpace(category))
				criteria.Parameters.Add(LogScopeItemCategoryField.Category.ToString(), category);

			ParameterManager.InitializeParameters(criteria, serverConnectionId);
			criteria.RowCount = rowCount;

			var list = await this.GetItemsAsync(criteria).ConfigureAwait(false);

			// This criteria carries no filters of its own. Only the connection initialization
			// below is applied before it is passed on with the fetched list.
			var relatedCriteria = new FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>();
			ParameterManager.InitializeParameters(relatedCriteria, serverConnectionId);

			// Categories are attached to the already fetched items here, so the caller receives
			// them populated.
			await this.LoadLogScopeItemCategoriesAsync(list, false, false, relatedCriteria).ConfigureAwait(false);

			return list;
		}
	}
}
