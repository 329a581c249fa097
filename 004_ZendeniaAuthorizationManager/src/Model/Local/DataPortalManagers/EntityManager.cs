using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Model.DataPortalManagers;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.Local.DataPortalManagers
{
	/// <summary>
	/// Runs the operations on one entity type on the entity's storage manager, and copies the stored
	/// rows into the entities of the portal's resource factory.
	/// </summary>
	/// <typeparam name="TInterface">The entity interface.</typeparam>
	/// <typeparam name="TField">The field enumeration of the entity.</typeparam>
	/// <typeparam name="TRelation">The relation enumeration of the entity.</typeparam>
	public class EntityManager<TInterface, TField, TRelation> : IDataPortalManager<TInterface, TField, TRelation>
		where TInterface : class, IDataRowContextProvider
		where TField : struct
	{
		#region Public Methods

		public async Task<int> DeleteItemsAsync(DeleteCriteria<TField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			return await this.RunAsync("DeleteItems", criteria, o => o.DeleteAsync(criteria)).ConfigureAwait(false);
		}
		public async Task<TInterface> GetItemAsync(FetchCriteria<TField, TRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var response = await this.RunAsync("GetItem", criteria, o => o.GetResourceObjectAsync(criteria)).ConfigureAwait(false);
			if (response == null)
				return null;
			var result = (TInterface)this.DataPortal.ResourceFactory.CreateItem(this.Resource, null);
			this.FacadeEntityManager.Import(result, response, CopySettings.FullCopyAll());
			return result;
		}
		public async Task<IEnumerable<TInterface>> GetItemsAsync(FetchListCriteria<TField, TRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var response = await this.RunAsync("GetItems", criteria, o => o.GetResourceObjectsAsync(criteria)).ConfigureAwait(false);
			var result = (IEnumerable<TInterface>)this.DataPortal.ResourceFactory.CreateItems(this.Resource);
			this.FacadeEntityManager.Import(result, response.Items, CopySettings.FullCopyAll());
			if (response.TotalRowCount.HasValue && result is ITotalRowCount)
				((ITotalRowCount)result).TotalRowCount = response.TotalRowCount.Value;
			return result;
		}
		public async Task<TInterface> SaveItemAsync(SaveContext<TInterface> context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));
			var response = await this.RunAsync("SaveItem", context, o => o.SaveAsync(context)).ConfigureAwait(false);
			if (response == null)
				return null;
			// The stored rows come back keyed as they were sent, so new keys and stored values
			// reach the rows they belong to; the item then holds no changes.
			this.FacadeEntityManager.Import(context.Item, response, SaveResultSettings);
			this.FacadeEntityManager.AcceptChanges(context.Item);
			return context.Item;
		}
		public async Task<IEnumerable<TInterface>> SaveItemsAsync(SaveContext<IEnumerable<TInterface>> context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));
			var response = await this.RunAsync("SaveItems", context, o => o.SaveAsync(context)).ConfigureAwait(false);
			this.FacadeEntityManager.Import(context.Item, response.Items, SaveResultSettings);
			this.FacadeEntityManager.AcceptChanges(context.Item);
			return context.Item;
		}

		#endregion
		#region Internal Members

		/// <summary>
		/// The settings that merge saved rows back into the rows that were sent: all fields of the
		/// rows matched by key; rows not sent are not added.
		/// </summary>
		internal static CopySettings SaveResultSettings
		{
			get { return new CopySettings(FieldCopyOptions.All, false, null, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, DataRowFilters.Modified); }
		}

		#endregion
		#region Private Members

		private DataPortal DataPortal { get; set; }
		private string Resource { get; set; }
		private Func<Data.Model.IStorageManager, Data.Model.StorageManagers.IEntityManager<TInterface, TField, TRelation>> StorageManager { get; set; }
		private Data.EntityManagerBase<TInterface, TInterface, IEnumerable<TInterface>, TField> FacadeEntityManager { get; set; }

		/// <summary>
		/// Runs the storage operation within the transaction scope of the strategy, which is
		/// completed when the operation succeeds.
		/// </summary>
		private async Task<TResult> RunAsync<TResult, TContext>(string action, TContext operationContext, Func<Data.Model.StorageManagers.IEntityManager<TInterface, TField, TRelation>, Task<TResult>> operation)
		{
			var context = Zendenia.Business.DataPortalManager.NewContext(this.Resource, action, null, operationContext, default(TResult));
			var strategy = SystemContext.Current.DataPortalStrategy;
			using (var transaction = strategy.GetTransactionScope(context))
			{
				using (var storageManager = (Data.Model.IStorageManager)strategy.GetStorageManager(context))
				{
					context.ResultValue = await operation(this.StorageManager(storageManager)).ConfigureAwait(false);
				}
				if (transaction != null)
					transaction.Complete();
			}
			return context.ResultValue;
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes the manager of the entity of the resource name.
		/// </summary>
		/// <param name="resource">The resource name of the entity.</param>
		/// <param name="dataPortal">The portal of the manager.</param>
		/// <param name="storageManager">Selects the entity's manager of a storage manager.</param>
		/// <param name="entityManager">Selects the entity's manager of the portal's entity facade.</param>
		public EntityManager(string resource, DataPortal dataPortal, Func<Data.Model.IStorageManager, Data.Model.StorageManagers.IEntityManager<TInterface, TField, TRelation>> storageManager, Func<Data.Model.GenericEntityFacade, Data.EntityManagerBase<TInterface, TInterface, IEnumerable<TInterface>, TField>> entityManager)
		{
			this.Resource = resource;
			this.DataPortal = dataPortal;
			this.StorageManager = storageManager;
			this.FacadeEntityManager = entityManager(dataPortal.GenericEntityFacade);
		}

		#endregion
	}
}
