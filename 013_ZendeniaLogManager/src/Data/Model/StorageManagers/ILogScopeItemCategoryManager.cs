/*
 * Declares the asynchronous storage operations for log scope item categories: delete, create,
 * fetch one or a list, count, save one or many, and run a command. Criteria are typed by the
 * category field and relation enums, so fields and relations are named by enum members.
 */
namespace Zendenia.LogManager.Data.Model.StorageManagers
{
    using Zendenia.Data;
    using Zendenia.LogManager.Data.Fields;
    using Zendenia.LogManager.Data.Relations;
    using System.Collections.Generic;
    using System.Threading.Tasks;
  
    public interface ILogScopeItemCategoryManager
    {
        /// <summary>
        /// Deletion reports an int, while the count below is a long.
        /// </summary>
        Task<int> DeleteAsync(DeleteCriteria<LogScopeItemCategoryField> criteria);

        Task<ILogScopeItemCategory> NewResourceObjectAsync(CreateCriteria criteria);
        Task<IEnumerable<ILogScopeItemCategory>> NewResourceObjectsAsync(CreateCriteria criteria);
        Task<ILogScopeItemCategory> GetResourceObjectAsync(FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria);
        Task<FetchListResponse<ILogScopeItemCategory>> GetResourceObjectsAsync(FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria);
        /// <summary>
        /// A long count can exceed Int32.MaxValue (2,147,483,647).
        /// </summary>
        Task<long> GetResourceObjectCountAsync(FetchCountCriteria<LogScopeItemCategoryField> criteria);
        Task<ILogScopeItemCategory> SaveAsync(SaveContext<ILogScopeItemCategory> context);
        /// <summary>
        /// Saving a collection returns the same FetchListResponse shape as the list fetch.
        /// </summary>
        Task<FetchListResponse<ILogScopeItemCategory>> SaveAsync(SaveContext<IEnumerable<ILogScopeItemCategory>> context);
        /// <summary>
        /// Returns a CommandCriteria, the same type it takes.
        /// </summary>
        Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria);
    }
}
