using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Base of the data portal managers: sends each operation to the local portal, which runs on the
	/// storage, or to the remote portal, which calls the web service, as the data portal strategy
	/// says for the operation's server connection; and loads related entities through the generic
	/// portal.
	/// </summary>
	/// <typeparam name="TInterface">The entity interface.</typeparam>
	/// <typeparam name="TEntity">The entity type the manager returns.</typeparam>
	/// <typeparam name="TList">The list type the manager returns.</typeparam>
	/// <typeparam name="TField">The field enumeration of the entity.</typeparam>
	/// <typeparam name="TRelation">The relation enumeration of the entity.</typeparam>
	public abstract class DataPortalManagerBase<TInterface, TEntity, TList, TField, TRelation> : BusinessManagerBase
		where TInterface : class, IDataRowContextProvider
		where TEntity : TInterface
		where TList : IEnumerable<TInterface>
		where TField : struct
	{
		#region Public Properties

		/// <summary>
		/// Gets the resource name of the entity, which also names its web service routes.
		/// </summary>
		public string Resource { get; private set; }

		#endregion
		#region Public Methods

		/// <summary>
		/// Deletes the items that match the criteria; returns the number of items deleted.
		/// </summary>
		public Task<int> DeleteAsync(DeleteCriteria<TField> criteria)
		{
			return this.DeleteAsync(criteria, null);
		}
		public async Task<int> DeleteAsync(DeleteCriteria<TField> criteria, string strategyContext)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var context = Zendenia.Business.DataPortalManager.NewContext(this.Resource, "DeleteItems", strategyContext, criteria, default(int));
			return await this.GetManager(context).DeleteItemsAsync(criteria).ConfigureAwait(false);
		}
		/// <summary>
		/// Gets the first item that matches the criteria, or the default value.
		/// </summary>
		public Task<TEntity> GetItemAsync(FetchCriteria<TField, TRelation> criteria)
		{
			return this.GetItemAsync(criteria, null);
		}
		public async Task<TEntity> GetItemAsync(FetchCriteria<TField, TRelation> criteria, string strategyContext)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var context = Zendenia.Business.DataPortalManager.NewContext(this.Resource, "GetItem", strategyContext, criteria, default(TEntity));
			var result = (TEntity)await this.GetManager(context).GetItemAsync(criteria).ConfigureAwait(false);
			if (result != null)
				this.OnAfterGetItems(criteria.Parameters, new TInterface[] { result });
			return result;
		}
		/// <summary>
		/// Gets all items.
		/// </summary>
		public Task<TList> GetItemsAsync()
		{
			return this.GetItemsAsync(CriteriaManager.NewFetchListCriteria<TField, TRelation>(), null);
		}
		/// <summary>
		/// Gets the items that match the criteria.
		/// </summary>
		public Task<TList> GetItemsAsync(FetchListCriteria<TField, TRelation> criteria)
		{
			return this.GetItemsAsync(criteria, null);
		}
		public async Task<TList> GetItemsAsync(FetchListCriteria<TField, TRelation> criteria, string strategyContext)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var context = Zendenia.Business.DataPortalManager.NewContext(this.Resource, "GetItems", strategyContext, criteria, default(TList));
			var result = (TList)await this.GetManager(context).GetItemsAsync(criteria).ConfigureAwait(false);
			this.OnAfterGetItems(criteria.Parameters, result);
			return result;
		}
		/// <summary>
		/// Saves the item with its children, unless it holds no changes; new keys and stored values
		/// are merged back into the item, which is returned (null once deleted).
		/// </summary>
		public Task<TEntity> SaveItemAsync(TEntity item)
		{
			return this.SaveItemAsync(item, (SaveSettings)null);
		}
		public Task<TEntity> SaveItemAsync(TEntity item, SaveMode mode)
		{
			return this.SaveItemAsync(item, new SaveSettings { Mode = mode });
		}
		public async Task<TEntity> SaveItemAsync(TEntity item, SaveSettings settings)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));
			var saveContext = new SaveContext<TInterface>(item, settings);
			ParameterManager.InitializeParameters(saveContext, this.GetServerConnectionId(item));
			var context = Zendenia.Business.DataPortalManager.NewSaveItemContext(this.Resource, null, saveContext);
			if (context.Result == DataPortalResult.Skipped)
				return item;
			return (TEntity)await this.GetManager(context).SaveItemAsync(saveContext).ConfigureAwait(false);
		}
		/// <summary>
		/// Saves the items with their children and deletes the items removed from the list; the
		/// server connection is the first item's.
		/// </summary>
		public Task<TList> SaveItemsAsync(TList items)
		{
			return this.SaveItemsAsync(items, (SaveSettings)null);
		}
		public Task<TList> SaveItemsAsync(TList items, SaveMode mode)
		{
			return this.SaveItemsAsync(items, new SaveSettings { Mode = mode });
		}
		public async Task<TList> SaveItemsAsync(TList items, SaveSettings settings)
		{
			if (items == null)
				throw new ArgumentNullException(nameof(items));
			var saveContext = new SaveContext<IEnumerable<TInterface>>(items, settings);
			ParameterManager.InitializeParameters(saveContext, items.Select(this.GetServerConnectionId).FirstOrDefault());
			var context = Zendenia.Business.DataPortalManager.NewContext(this.Resource, "SaveItems", null, saveContext, items);
			return (TList)await this.GetManager(context).SaveItemsAsync(saveContext).ConfigureAwait(false);
		}

		#endregion
		#region Protected Members

		/// <summary>
		/// Gets the data portal of the manager.
		/// </summary>
		protected DataPortalBase DataPortal { get; private set; }
		/// <summary>
		/// Gets a value indicating whether every operation runs on the local portal.
		/// </summary>
		protected bool RunLocal { get; private set; }

		/// <summary>
		/// Gets the entity's manager of the local or of the remote portal.
		/// </summary>
		protected abstract IDataPortalManager<TInterface, TField, TRelation> GetManager(IDataPortal dataPortal);
		/// <summary>
		/// Gets the server connection the item belongs to, if the entity holds it.
		/// </summary>
		protected virtual int? GetServerConnectionId(TInterface item)
		{
			return null;
		}
		/// <summary>
		/// Runs when items were fetched with the given parameters.
		/// </summary>
		protected virtual void OnAfterGetItems(ParameterCollection parameters, IEnumerable<TInterface> items)
		{
		}
		/// <summary>
		/// Loads a child list of the items whose list is not loaded yet, or of all of them on refresh:
		/// a new item gets an empty list, the stored ones get theirs in one fetch by their keys.
		/// </summary>
		/// <param name="items">The parent items.</param>
		/// <param name="relation">The name of the child list property.</param>
		/// <param name="children">Reads the child list of a parent.</param>
		/// <param name="key">Reads the key of a parent.</param>
		/// <param name="childManager">The manager of the children in the generic portal.</param>
		/// <param name="parentKeyField">The field of a child that holds the key of its parent.</param>
		/// <param name="parentKey">Reads that field.</param>
		protected async Task LoadChildrenAsync<TChild, TChildField, TChildRelation>(IEnumerable<TInterface> items, string relation, Func<TInterface, IEnumerable<TChild>> children, Func<TInterface, long?> key,
			DataPortalManagerBase<TChild, TChild, IEnumerable<TChild>, TChildField, TChildRelation> childManager, TChildField parentKeyField, Func<TChild, long> parentKey,
			bool refresh, bool raisePropertyChanged, FetchListCriteria<TChildField, TChildRelation> criteria, string strategyContext)
			where TChild : class, IDataRowContextProvider
			where TChildField : struct
		{
			if (items == null)
				return;
			var parents = items.Where(o => o != null && (refresh || children(o) == null)).ToList();
			var keys = parents.Where(o => !o.DataRowStateIsNew && key(o).HasValue).Select(o => key(o).Value).Distinct().ToList();
			IEnumerable<TChild> loaded = new TChild[0];
			if (keys.Count > 0)
			{
				if (criteria == null)
					criteria = CriteriaManager.NewFetchListCriteria<TChildField, TChildRelation>();
				criteria.Filter.AddFilterItem(parentKeyField, ComparisonOperator.In, keys);
				if (criteria.Parameters == null)
					ParameterManager.InitializeParameters(criteria, this.GetServerConnectionId(parents[0]));
				loaded = await childManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			}
			var entityManager = this.GetEntityManager(this.DataPortal.GenericEntityFacade);
			foreach (var item in parents)
			{
				var value = (IList)this.DataPortal.ResourceFactory.CreateItems(childManager.Resource);
				foreach (var child in loaded.Where(o => parentKey(o) == key(item)))
					value.Add(child);
				entityManager.LoadInstanceField(item, relation, value, false, raisePropertyChanged, false);
			}
		}
		/// <summary>
		/// Loads the parent of the items whose parent is not loaded yet, or of all of them on refresh,
		/// in one fetch by the parents' keys.
		/// </summary>
		/// <param name="items">The child items.</param>
		/// <param name="relation">The name of the parent property.</param>
		/// <param name="parent">Reads the parent of a child.</param>
		/// <param name="parentKey">Reads the parent's key that a child holds.</param>
		/// <param name="parentManager">The manager of the parents in the generic portal.</param>
		/// <param name="keyField">The key field of a parent.</param>
		/// <param name="key">Reads that field.</param>
		protected async Task LoadParentsAsync<TParent, TParentField, TParentRelation>(IEnumerable<TInterface> items, string relation, Func<TInterface, TParent> parent, Func<TInterface, long> parentKey,
			DataPortalManagerBase<TParent, TParent, IEnumerable<TParent>, TParentField, TParentRelation> parentManager, TParentField keyField, Func<TParent, long?> key,
			bool refresh, bool raisePropertyChanged, FetchListCriteria<TParentField, TParentRelation> criteria, string strategyContext)
			where TParent : class, IDataRowContextProvider
			where TParentField : struct
		{
			if (items == null)
				return;
			var children = items.Where(o => o != null && (refresh || parent(o) == null)).ToList();
			if (children.Count == 0)
				return;
			if (criteria == null)
				criteria = CriteriaManager.NewFetchListCriteria<TParentField, TParentRelation>();
			criteria.Filter.AddFilterItem(keyField, ComparisonOperator.In, children.Select(parentKey).Distinct().ToList());
			var loaded = await parentManager.GetItemsAsync(criteria, strategyContext).ConfigureAwait(false);
			var entityManager = this.GetEntityManager(this.DataPortal.GenericEntityFacade);
			foreach (var item in children)
			{
				entityManager.LoadInstanceField(item, relation, loaded.FirstOrDefault(o => key(o) == parentKey(item)), false, raisePropertyChanged, false);
			}
		}
		/// <summary>
		/// Gets the entity's manager of the facade, through which related entities are set.
		/// </summary>
		protected abstract Data.EntityManagerBase<TInterface, TInterface, IEnumerable<TInterface>, TField> GetEntityManager(Data.Model.GenericEntityFacade entityFacade);

		#endregion
		#region Private Methods

		private IDataPortalManager<TInterface, TField, TRelation> GetManager(IDataPortalContext context)
		{
			if (this.RunLocal || SystemContext.Current.DataPortalStrategy.RunLocal(context))
				return this.GetManager(this.DataPortal.LocalDataPortal);
			return this.GetManager(this.DataPortal.RemoteDataPortal);
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes the manager of the entity of the resource name.
		/// </summary>
		/// <param name="resource">The resource name of the entity.</param>
		/// <param name="dataPortal">The data portal of the manager.</param>
		/// <param name="runLocal">true to run every operation on the local portal.</param>
		protected DataPortalManagerBase(string resource, DataPortalBase dataPortal, bool runLocal)
		{
			this.Resource = resource;
			this.DataPortal = dataPortal;
			this.RunLocal = runLocal;
		}

		#endregion
	}
}
