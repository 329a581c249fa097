using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Portal-side operations on one entity type: the local portal runs them on the storage, the
	/// remote portal on the web service. The route of an operation is its name without "Async".
	/// </summary>
	/// <typeparam name="TInterface">The entity interface.</typeparam>
	/// <typeparam name="TField">The field enumeration of the entity.</typeparam>
	/// <typeparam name="TRelation">The relation enumeration of the entity.</typeparam>
	public interface IDataPortalManager<TInterface, TField, TRelation>
	{
		/// <summary>
		/// Returns the number of records removed.
		/// </summary>
		Task<int> DeleteItemsAsync(DeleteCriteria<TField> criteria);
		Task<TInterface> GetItemAsync(FetchCriteria<TField, TRelation> criteria);
		Task<IEnumerable<TInterface>> GetItemsAsync(FetchListCriteria<TField, TRelation> criteria);
		/// <summary>
		/// Saves the item of the context and merges the stored values, such as new keys, back into
		/// it; returns it, or null when it was deleted.
		/// </summary>
		Task<TInterface> SaveItemAsync(SaveContext<TInterface> context);
		Task<IEnumerable<TInterface>> SaveItemsAsync(SaveContext<IEnumerable<TInterface>> context);
	}
}
