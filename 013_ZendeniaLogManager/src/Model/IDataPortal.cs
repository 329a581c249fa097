/*
 * Groups the three portal-level log managers; IDataPortalManager exposes a local and a remote
 * instance of this shape.
 */
namespace Zendenia.LogManager.Model
{
    using Zendenia.LogManager.Model.DataPortalManagers;
  
    public interface IDataPortal
    {
        ILogScopeManager LogScopeManager { get; }
        ILogScopeItemManager LogScopeItemManager { get; }
        ILogScopeItemCategoryManager LogScopeItemCategoryManager { get; }
    }
}
