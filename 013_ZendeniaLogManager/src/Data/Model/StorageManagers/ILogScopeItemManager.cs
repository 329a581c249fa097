/*
 * Declares the asynchronous storage operations for log scope items, typed by the item field and
 * relation enums. Besides the generic delete, create, fetch, count, save and command calls, it
 * offers a filtered list fetch keyed by log scope.
 */
namespace Zendenia.LogManager.Data.Model.StorageManagers
{
    using Zendenia.Data;
    using Zendenia.LogManager.Data.Fields;
    using Zendenia.LogManager.Data.Relations;
    using Zendenia.Logging;
    using System.Collections.Generic;
    using System.Threading.Tasks;
  
    public interface ILogScopeItemManager
    {
        /// <summary>
        /// Takes a log scope id plus event type, category, message and row count; eventType and
        /// rowCount are nullable, so either may be passed as null. EventType comes from
        /// Zendenia.Logging.
        /// </summary>
        Task<FetchListResponse<ILogScopeItem>> GetItemsAsync(long logScopeId, EventType? eventType, string category, string message, int? rowCount);
        
        Task<int> DeleteAsync(DeleteCriteria<LogScopeItemField> criteria);
  
        Task<ILogScopeItem> NewResourceObjectAsync(CreateCriteria criteria);
        Task<IEnumerable<ILogScopeItem>> NewResourceObjectsAsync(CreateCriteria criteria);
        Task<ILogScopeItem> GetResourceObjectAsync(FetchCriteria<LogScopeItemField, LogScopeItemRelation> criteria);
        Task<FetchListResponse<ILogScopeItem>> GetResourceObjectsAsync(FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria);
        /// <summary>
        /// Counts come back as long, deletions as int.
        /// </summary>
        Task<long> GetResourceObjectCountAsync(FetchCountCriteria<LogScopeItemField> criteria);
        Task<ILogScopeItem> SaveAsync(SaveContext<ILogScopeItem> context);
        /// <summary>
        /// The collection save returns a FetchListResponse, like the list fetch.
        /// </summary>
        Task<FetchListResponse<ILogScopeItem>> SaveAsync(SaveContext<IEnumerable<ILogScopeItem>> context);
        Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria);
    }
}
