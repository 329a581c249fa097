/*
 * Builds an IDataPortal from the model-side IResourceManager.
 */
namespace Zendenia.LogManager.Model
{
    using Zendenia.LogManager.Data.Model;
  
    public interface IDataPortalFactory
    {
        IDataPortal GetDataPortal(IResourceManager resourceManager);
    }
}
