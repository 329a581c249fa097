/*
 * Gives access to a resource manager that builds entities, and to a generic entity facade.
 */
using Zendenia.Data;

namespace WebOptimizer.Data.Model
{
	public interface IEntityFacadeManager
	{
		IResourceManager ResourceManager { get; }

		GenericEntityFacade GenericEntityFacade { get; }
	}
}
