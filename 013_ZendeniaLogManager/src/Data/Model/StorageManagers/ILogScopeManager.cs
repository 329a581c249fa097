/*
 * Declares the asynchronous storage operations for log scopes: delete, create one or many, fetch
 * one or a list, count, save one or many, and run a command. Criteria use the LogScopeField and
 * LogScopeRelation enums to name fields and relations.
 */
namespace Zendenia.LogManager.Data.Model.StorageManagers
{
    using Zendenia.Data;
    using Zendenia.LogManager.Data.Fields;
    using Zendenia.LogManager.Data.Relations;
    using System.Collections.Generic;
    using System.Threading.Tasks;
  
    public interface ILogScopeManager
    {
        Task<int> DeleteAsync(DeleteCriteria<LogScopeField> criteria);
  
        Task<ILogScope> NewResourceObjectAsync(CreateCriteria criteria);
        Task<IEnumerable<ILogScope>> NewResourceObjectsAsync(CreateCriteria criteria);
        Task<ILogScope> GetResourceObjectAsync(FetchCriteria<LogScopeField, LogScopeRelation> criteria);
        /// <summary>
        /// List fetch and collection save both return FetchListResponse rather than plain
        /// IEnumerable.
        /// </summary>
        Task<FetchListResponse<ILogScope>> GetResourceObjectsAsync(FetchListCriteria<LogScopeField, LogScopeRelation> criteria);
        /// <summary>
        /// The count is a long; DeleteAsync reports an int.
        /// </summary>
        Task<long> GetResourceObjectCountAsync(FetchCountCriteria<LogScopeField> criteria);
        Task<ILogScope> SaveAsync(SaveContext<ILogScope> context);
        Task<FetchListResponse<ILogScope>> SaveAsync(SaveContext<IEnumerable<ILogScope>> context);
        Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria);
    }
}
