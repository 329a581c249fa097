/*
 * Pairs the model-side IResourceManager with a GenericEntityFacade behind one interface.
 */
namespace Zendenia.LogManager.Data.Model
{
    public interface IEntityFacadeManager
    {
        IResourceManager ResourceManager { get; }
        GenericEntityFacade GenericEntityFacade { get; }
    }
}
