/*
 * Returns a disposable IStorageManager for a given IDataPortalContext.
 */
namespace Zendenia.LogManager.Data.Model
{
    using Zendenia.Business;
  
    public interface IStorageManagerFactory
    {
        IStorageManager GetStorageManager(IDataPortalContext context);
    }
}
