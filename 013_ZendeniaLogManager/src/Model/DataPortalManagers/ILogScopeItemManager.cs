/*
 * Declares the portal-level operations for log scope items: delete, create, fetch one or many,
 * count, save one or many, and run a command. It offers only the criteria-based list fetch, and
 * lists come back as plain IEnumerable.
 */
namespace Zendenia.LogManager.Model.DataPortalManagers
{
    using Zendenia.Data;
    using Zendenia.LogManager.Data;
    using Zendenia.LogManager.Data.Fields;
    using Zendenia.LogManager.Data.Relations;
    using Zendenia.Logging;
    using System.Collections.Generic;
    using System.Threading.Tasks;
  
    public interface ILogScopeItemManager
    {
        Task<int> DeleteAsync(DeleteCriteria<LogScopeItemField> criteria);
  
        Task<ILogScopeItem> NewItemAsync(CreateCriteria criteria);
        Task<IEnumerable<ILogScopeItem>> NewItemsAsync(CreateCriteria criteria);
        Task<ILogScopeItem> GetItemAsync(FetchCriteria<LogScopeItemField, LogScopeItemRelation> criteria);
        /// <summary>
        /// Returns IEnumerable, where the matching storage call returns FetchListResponse.
        /// </summary>
        Task<IEnumerable<ILogScopeItem>> GetItemsAsync(FetchListCriteria<LogScopeItemField, LogScopeItemRelation> criteria);
        Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemField> criteria);
        Task<ILogScopeItem> SaveItemAsync(SaveContext<ILogScopeItem> context);
        /// <summary>
        /// Saving many returns IEnumerable, unlike the storage layer's FetchListResponse.
        /// </summary>
        Task<IEnumerable<ILogScopeItem>> SaveItemsAsync(SaveContext<IEnumerable<ILogScopeItem>> context);
        Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria);
    }
}
