using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.Model.StorageManagers
{
	/// <summary>
	/// Storage-side fetch, save and delete of one entity type.
	/// </summary>
	/// <typeparam name="TInterface">The entity interface.</typeparam>
	/// <typeparam name="TField">The field enumeration of the entity.</typeparam>
	/// <typeparam name="TRelation">The relation enumeration of the entity.</typeparam>
	public interface IEntityManager<TInterface, TField, TRelation>
	{
		/// <summary>
		/// Deletes the rows that match the criteria, with their children; returns the number of rows deleted.
		/// </summary>
		Task<int> DeleteAsync(DeleteCriteria<TField> criteria);
		/// <summary>
		/// Returns the first row that matches the criteria, with the included relations, or null.
		/// </summary>
		Task<TInterface> GetResourceObjectAsync(FetchCriteria<TField, TRelation> criteria);
		/// <summary>
		/// Returns the rows that match the criteria, with the included relations; the total row
		/// count is set when the criteria ask for a page.
		/// </summary>
		Task<FetchListResponse<TInterface>> GetResourceObjectsAsync(FetchListCriteria<TField, TRelation> criteria);
		/// <summary>
		/// Adds, updates or deletes the item and its children by their row states; returns the
		/// stored item with its children, keyed as they were sent, or null for a deleted item.
		/// </summary>
		Task<TInterface> SaveAsync(SaveContext<TInterface> context);
		/// <summary>
		/// Saves the items as SaveAsync saves one, and deletes the items whose keys the list holds as deleted.
		/// </summary>
		Task<FetchListResponse<TInterface>> SaveAsync(SaveContext<IEnumerable<TInterface>> context);
	}
}
