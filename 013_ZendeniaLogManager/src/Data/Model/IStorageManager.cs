/*
 * Groups the three log storage managers behind one object that implements IDisposable, so it
 * should be disposed once work with the managers ends.
 */
namespace Zendenia.LogManager.Data.Model
{
    using Zendenia.LogManager.Data.Model.StorageManagers;
    using System;
  
    public interface IStorageManager : IDisposable
    {
        ILogScopeManager LogScopeManager { get; }
        ILogScopeItemManager LogScopeItemManager { get; }
        ILogScopeItemCategoryManager LogScopeItemCategoryManager { get; }
    }
}
