/*
 * One access point to the model resource manager, the generic portal and entity facade, and two
 * data portals of the same IDataPortal shape, one local and one remote.
 */
namespace Zendenia.LogManager.Model
{
    using Zendenia.LogManager.Data.Model;
  
    public interface IDataPortalManager
    {
        IResourceManager ResourceManager { get; }
        GenericDataPortal GenericDataPortal { get; }
        GenericEntityFacade GenericEntityFacade { get; }
        IDataPortal LocalDataPortal { get; }
        IDataPortal RemoteDataPortal { get; }
    }
}
