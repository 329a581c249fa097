/*
 * Declares a contract: implementers expose one read-only EntityFacade, with no setter required.
 */
using System.Data.Entity;
using Zendenia;
using Zendenia.Data;
using Zendenia.Data.Entity;

namespace Zendenia.AuthorizationManager.Data.Entity
{
	public interface ISystemContext
	{
		Model.EntityFacade EntityFacade { get; }
	}
}
