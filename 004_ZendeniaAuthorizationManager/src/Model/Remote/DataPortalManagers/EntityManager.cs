using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Model.DataPortalManagers;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.Remote.DataPortalManagers
{
	/// <summary>
	/// Sends the operations on one entity type to the web service's routes "api/V1/{resource}/{operation}"
	/// (DeleteItems, GetItem, GetItems, SaveItem, SaveItems) as a POST of the serialized criteria or
	/// save context, and copies the answer into the entities of the portal's resource factory.
	/// </summary>
	/// <typeparam name="TInterface">The entity interface.</typeparam>
	/// <typeparam name="TField">The field enumeration of the entity.</typeparam>
	/// <typeparam name="TRelation">The relation enumeration of the entity.</typeparam>
	/// <typeparam name="TServiceEntity">The web service's entity type.</typeparam>
	/// <typeparam name="TServiceList">The web service's list type.</typeparam>
	public class EntityManager<TInterface, TField, TRelation, TServiceEntity, TServiceList> : IDataPortalManager<TInterface, TField, TRelation>
		where TInterface : class, IDataRowContextProvider
		where TField : struct
		where TServiceEntity : TInterface
		where TServiceList : IEnumerable<TInterface>
	{
		#region Public Methods

		public async Task<int> DeleteItemsAsync(DeleteCriteria<TField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			return await this.PostAsync<int>("DeleteItems", criteria).ConfigureAwait(false);
		}
		public async Task<TInterface> GetItemAsync(FetchCriteria<TField, TRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			var response = await this.PostAsync<TServiceEntity>("GetItem", criteria).ConfigureAwait(false);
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
			var response = await this.PostAsync<TServiceList>("GetItems", criteria).ConfigureAwait(false);
			var result = (IEnumerable<TInterface>)this.DataPortal.ResourceFactory.CreateItems(this.Resource);
			this.FacadeEntityManager.Import(result, response, CopySettings.FullCopyAll());
			return result;
		}
		public async Task<TInterface> SaveItemAsync(SaveContext<TInterface> context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));
			var request = new SaveContext<TServiceEntity>((TServiceEntity)this.ServiceEntityManager.Copy(context.Item, SendSettings), context.Settings) { CriteriaId = context.CriteriaId, Parameters = context.Parameters };
			var response = await this.PostAsync<TServiceEntity>("SaveItem", request).ConfigureAwait(false);
			if (response == null)
				return null;
			this.FacadeEntityManager.Import(context.Item, response, Local.DataPortalManagers.EntityManager<TInterface, TField, TRelation>.SaveResultSettings);
			this.FacadeEntityManager.AcceptChanges(context.Item);
			return context.Item;
		}
		public async Task<IEnumerable<TInterface>> SaveItemsAsync(SaveContext<IEnumerable<TInterface>> context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));
			var request = new SaveContext<TServiceList>((TServiceList)this.ServiceEntityManager.Copy(context.Item, SendSettings), context.Settings) { CriteriaId = context.CriteriaId, Parameters = context.Parameters };
			var response = await this.PostAsync<TServiceList>("SaveItems", request).ConfigureAwait(false);
			this.FacadeEntityManager.Import(context.Item, response, Local.DataPortalManagers.EntityManager<TInterface, TField, TRelation>.SaveResultSettings);
			this.FacadeEntityManager.AcceptChanges(context.Item);
			return context.Item;
		}

		#endregion
		#region Private Members

		/// <summary>
		/// The settings of the copy that is sent to be saved: all rows with their states and keys,
		/// and the keys of the rows deleted from the lists.
		/// </summary>
		private static CopySettings SendSettings
		{
			get { return new CopySettings(FieldCopyOptions.All, true, null, MergeOption.Append, MergeOption.Append, MergeOption.Append, DataRowFilters.All); }
		}

		private DataPortal DataPortal { get; set; }
		private string Resource { get; set; }
		private Data.EntityManagerBase<TInterface, TInterface, IEnumerable<TInterface>, TField> FacadeEntityManager { get; set; }
		private Data.EntityManagerBase<TInterface, TInterface, IEnumerable<TInterface>, TField> ServiceEntityManager { get; set; }

		/// <summary>
		/// Posts the request to the route of the operation with the HTTP client of the strategy and
		/// reads the answer.
		/// </summary>
		private async Task<TResult> PostAsync<TResult>(string action, CriteriaBase request)
		{
			var context = Zendenia.Business.DataPortalManager.NewContext(this.Resource, action, null, request, default(TResult));
			var strategy = SystemContext.Current.DataPortalStrategy;
			var client = strategy.GetHttpClient(context);
			var webAddress = strategy.GetWebAddress(context, "api/V1/" + this.Resource + "/" + action);
			var response = await strategy.GetResultAsync(context, client, webAddress, Zendenia.SystemContext.Current.Serializer.Serialize(request)).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<TResult>().ConfigureAwait(false);
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes the manager of the entity of the resource name.
		/// </summary>
		/// <param name="resource">The resource name of the entity, which names its routes.</param>
		/// <param name="dataPortal">The portal of the manager.</param>
		/// <param name="entityManager">Selects the entity's manager of an entity facade.</param>
		public EntityManager(string resource, DataPortal dataPortal, Func<Data.Model.GenericEntityFacade, Data.EntityManagerBase<TInterface, TInterface, IEnumerable<TInterface>, TField>> entityManager)
		{
			this.Resource = resource;
			this.DataPortal = dataPortal;
			this.FacadeEntityManager = entityManager(dataPortal.GenericEntityFacade);
			this.ServiceEntityManager = entityManager(SystemContext.Current.EntityFacade.GenericEntityFacade);
		}

		#endregion
	}
}
