using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.ConfigModel
{
	/// <summary>
	/// Gives the entity managers the resource factory that creates the entities and lists, and
	/// the generic entity facade through which they reach the managers of related entities.
	/// </summary>
	public interface IEntityFacadeManager
	{
		IResourceFactory ResourceFactory { get; }
		GenericEntityFacade GenericEntityFacade { get; }
	}
}
