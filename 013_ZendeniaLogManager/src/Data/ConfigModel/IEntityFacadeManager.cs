/*
 * Pairs a resource manager with a generic entity facade for callers.
 */
using Zendenia.Business;

namespace Zendenia.LogManager.Data.ConfigModel
{
	public interface IEntityFacadeManager
	{
		IResourceManager ResourceManager { get; }
		GenericEntityFacade GenericEntityFacade { get; }
	}
}
