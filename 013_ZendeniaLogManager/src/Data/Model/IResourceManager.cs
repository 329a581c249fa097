/*
 * Declares a factory for log scope, log scope item and log scope item category objects, with
 * collection operations for each. Collections are typed as IEnumerable, so changes go through the
 * Add, Clear and Remove overloads here. This interface has the same name as the one in the
 * ConfigModel namespace, so the using directive decides which one a file binds to;
 * IDataPortalFactory and IDataPortalManager import this namespace.
 */
namespace Zendenia.LogManager.Data.Model
{
    using Zendenia.Data;
    using System.Collections.Generic;
  
    public interface IResourceManager
    {
        /// <summary>
        /// A null row state is allowed here since the parameter is nullable.
        /// </summary>
        ILogScope CreateLogScope(DataRowState? dataRowState);
        ILogScopeItem CreateLogScopeItem(DataRowState? dataRowState);
        ILogScopeItemCategory CreateLogScopeItemCategory(DataRowState? dataRowState);
  
        IEnumerable<ILogScope> CreateLogScopeCollection();
        IEnumerable<ILogScopeItem> CreateLogScopeItemCollection();
        IEnumerable<ILogScopeItemCategory> CreateLogScopeItemCategoryCollection();

        /// <summary>
        /// Overloads are chosen by the static type of the collection and item passed in.
        /// </summary>
        void Add(IEnumerable<ILogScope> items, ILogScope item);
        void Add(IEnumerable<ILogScopeItem> items, ILogScopeItem item);
        void Add(IEnumerable<ILogScopeItemCategory> items, ILogScopeItemCategory item);

        void Clear(IEnumerable<ILogScope> items);
        void Clear(IEnumerable<ILogScopeItem> items);
        void Clear(IEnumerable<ILogScopeItemCategory> items);

        void Remove(IEnumerable<ILogScope> items, ILogScope item);
        void Remove(IEnumerable<ILogScopeItem> items, ILogScopeItem item);
        void Remove(IEnumerable<ILogScopeItemCategory> items, ILogScopeItemCategory item);
    }
}
