/*
 * Declares the portal-level operations for log scopes, typed by LogScopeField and
 * LogScopeRelation. List fetch and collection save return plain IEnumerable, and the count is a
 * long.
 */
namespace Zendenia.LogManager.Model.DataPortalManagers
{
    using Zendenia.Data;
    using Zendenia.LogManager.Data;
    using Zendenia.LogManager.Data.Fields;
    using Zendenia.LogManager.Data.Relations;
    using System.Collections.Generic;
    using System.Threading.Tasks;
  
    public interface ILogScopeManager
    {
        /// <summary>
        /// Deletion result is an int.
        /// </summary>
        Task<int> DeleteAsync(DeleteCriteria<LogScopeField> criteria);
  
        Task<ILogScope> NewItemAsync(CreateCriteria criteria);
        Task<IEnumerable<ILogScope>> NewItemsAsync(CreateCriteria criteria);
        Task<ILogScope> GetItemAsync(FetchCriteria<LogScopeField, LogScopeRelation> criteria);
        Task<IEnumerable<ILogScope>> GetItemsAsync(FetchListCriteria<LogScopeField, LogScopeRelation> criteria);
        Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeField> criteria);
        Task<ILogScope> SaveItemAsync(SaveContext<ILogScope> context);
        /// <summary>
        /// Returns the saved scopes as IEnumerable.
        /// </summary>
        Task<IEnumerable<ILogScope>> SaveItemsAsync(SaveContext<IEnumerable<ILogScope>> context);
        Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria);
    }
}
