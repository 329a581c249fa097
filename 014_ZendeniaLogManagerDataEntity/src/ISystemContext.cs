/*
 * Exposes the entity facade through an abstraction for the system context.
 */
using Zendenia.LogManager.Data.Entity.Model;

namespace Zendenia.LogManager.Data.Entity
{
	public interface ISystemContext
	{
		EntityFacade EntityFacade { get; }
	}
}
