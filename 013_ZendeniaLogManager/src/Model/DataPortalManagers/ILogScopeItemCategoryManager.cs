/*
 * Declares the portal-level operations for log scope item categories, using the same criteria
 * types as the storage layer but named NewItem, GetItem and SaveItem. List fetch and collection
 * save return plain IEnumerable here, where the storage manager returns FetchListResponse.
 */
namespace Zendenia.LogManager.Model.DataPortalManagers
{
    using Zendenia.Data;
    using Zendenia.LogManager.Data;
    using Zendenia.LogManager.Data.Fields;
    using Zendenia.LogManager.Data.Relations;
    using System.Collections.Generic;
    using System.Threading.Tasks;
  
    public interface ILogScopeItemCategoryManager
    {
        /// <summary>
        /// Deletion returns an int count type, while GetItemCountAsync returns a long.
        /// </summary>
        Task<int> DeleteAsync(DeleteCriteria<LogScopeItemCategoryField> criteria);

        Task<ILogScopeItemCategory> NewItemAsync(CreateCriteria criteria);
        Task<IEnumerable<ILogScopeItemCategory>> NewItemsAsync(CreateCriteria criteria);
        Task<ILogScopeItemCategory> GetItemAsync(FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria);
        Task<IEnumerable<ILogScopeItemCategory>> GetItemsAsync(FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria);
        Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemCategoryField> criteria);
        Task<ILogScopeItemCategory> SaveItemAsync(SaveContext<ILogScopeItemCategory> context);
        /// <summary>
        /// The saved collection comes back as IEnumerable rather than a FetchListResponse.
        /// </summary>
        Task<IEnumerable<ILogScopeItemCategory>> SaveItemsAsync(SaveContext<IEnumerable<ILogScopeItemCategory>> context);
        Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria);
    }
}
