/*
 * Sends every data operation for log scope item categories from the client to a versioned HTTP
 * API, one endpoint per method. Each method resolves a web address from a route and the data
 * portal context, serializes a payload, gets an HTTP client for that same context, posts the
 * payload and converts the response into the method's return type. All shared state comes from
 * SystemContext.Current: the configuration context, the serializer and the entity facade. The
 * class holds no fields, so calls are independent and need no particular order.
 */
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.Net;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Net.Clients.V1.ClientManagers
{
	/// <exclude />
	#region General

	public class LogScopeItemCategoryManager
	#endregion

	{
		#region DeleteAsync

		/// <summary>
		/// Posts the delete criteria to the DeleteItems endpoint and returns the integer read back
		/// from the response.
		/// </summary>
		public async Task<int> DeleteAsync(DataPortalContext<int, DeleteCriteria<LogScopeItemCategoryField>> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;

			#region DeleteAsync - Generated - BodyStart

			// The data portal context is passed along with the route, so the configuration context
			// can resolve the full address. The same context goes to GetHttpClient below, so the
			// address and the client both come from it.
			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/DeleteItems", dataPortalContext);
			// Only OperationContext, which holds the criteria, is serialized. The outer data
			// portal context is not part of the request body.
			body = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			// ConfigureAwait(false) lets the continuation run without resuming on the caller's
			// synchronization context. Every await in this class does the same.
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			// GetContentResolvedAsync converts the response body to the requested type. How a
			// failed response is handled is left to that call.
			return await response.GetContentResolvedAsync<int>().ConfigureAwait(false);
			#endregion

			#endregion
		}

		#region NewItemAsync

		/// <summary>
		/// Posts creation criteria to NewItem and returns a concrete LogScopeItemCategory, even
		/// though the context is typed on the interface.
		/// </summary>
		public async Task<LogScopeItemCategory> NewItemAsync(DataPortalContext<ILogScopeItemCategory, CreateCriteria> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;

			#region NewItemAsync - Generated - BodyStart

			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/NewItem", dataPortalContext);
			body = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<LogScopeItemCategory>().ConfigureAwait(false);
			#endregion

			#endregion
		}

		#region NewItemsAsync

		/// <summary>
		/// Plural form of NewItemAsync. It posts to NewItems and reads the result as a
		/// LogScopeItemCategoryCollection.
		/// </summary>
		public async Task<LogScopeItemCategoryCollection> NewItemsAsync(DataPortalContext<IEnumerable<ILogScopeItemCategory>, CreateCriteria> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;

			#region NewItemsAsync - Generated - BodyStart

			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/NewItems", dataPortalContext);
			body = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<LogScopeItemCategoryCollection>().ConfigureAwait(false);
			#endregion

			#endregion
		}

		#region GetItemAsync

		/// <summary>
		/// Posts fetch criteria, typed by category field and relation, to GetItem and returns a
		/// single category.
		/// </summary>
		public async Task<LogScopeItemCategory> GetItemAsync(DataPortalContext<ILogScopeItemCategory, FetchCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;

			#region GetItemAsync - Generated - BodyStart

			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/GetItem", dataPortalContext);
			body = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<LogScopeItemCategory>().ConfigureAwait(false);
			#endregion

			#endregion
		}

		#region GetItemsAsync

		/// <summary>
		/// Same as GetItemAsync but with list criteria: it posts to GetItems and returns a
		/// collection.
		/// </summary>
		public async Task<LogScopeItemCategoryCollection> GetItemsAsync(DataPortalContext<IEnumerable<ILogScopeItemCategory>, FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation>> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;

			#region GetItemsAsync - Generated - BodyStart

			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/GetItems", dataPortalContext);
			body = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<LogScopeItemCategoryCollection>().ConfigureAwait(false);
			#endregion

			#endregion
		}

		#region GetItemCountAsync

		/// <summary>
		/// Posts count criteria to GetItemCount. The result is read as a long, not an int as in
		/// DeleteAsync.
		/// </summary>
		public async Task<long> GetItemCountAsync(DataPortalContext<long, FetchCountCriteria<LogScopeItemCategoryField>> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;

			#region GetItemCountAsync - Generated - BodyStart

			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/GetItemCount", dataPortalContext);
			body = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<long>().ConfigureAwait(false);
			#endregion

			#endregion
		}

		#region SaveItemAsync

		/// <summary>
		/// Unlike the methods above, this one checks its input before sending and rebuilds the
		/// payload instead of sending OperationContext directly.
		/// </summary>
		public async Task<LogScopeItemCategory> SaveItemAsync(DataPortalContext<ILogScopeItemCategory, SaveContext<ILogScopeItemCategory>> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;
			SaveContext<LogScopeItemCategory> saveContext;

			#region SaveItemAsync - Generated - BodyStart

			// These checks run in order because each one guards the object the next one
			// dereferences. If any is null, the method returns null and sends no request.
			if (dataPortalContext == null) return null;
			if (dataPortalContext.OperationContext == null) return null;
			if (dataPortalContext.OperationContext.Item == null) return null;
			// A new SaveContext typed on the concrete class is built, so the request carries the
			// copy made below rather than the caller's interface-typed item. The caller's Settings
			// are carried over unchanged.
			saveContext = new SaveContext<LogScopeItemCategory>();
			saveContext.Settings = dataPortalContext.OperationContext.Settings;
			// The copy mode depends on the save mode. With SaveMode.ForceUpdateForAll the item is
			// copied using CopySettings.FullCopyAll(). With any other mode it is copied using
			// CopySettings.FullCopyModified().
			if (dataPortalContext.OperationContext.GetSaveMode() == SaveMode.ForceUpdateForAll)
				saveContext.Item = SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(dataPortalContext.OperationContext.Item, CopySettings.FullCopyAll());
			else
				saveContext.Item = SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(dataPortalContext.OperationContext.Item, CopySettings.FullCopyModified());
			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/SaveItem", dataPortalContext);
			// The rebuilt saveContext is serialized here, not OperationContext, so the copied item
			// is what reaches the server.
			body = Zendenia.SystemContext.Current.Serializer.Serialize(saveContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<LogScopeItemCategory>().ConfigureAwait(false);
			#endregion

			#endregion
		}

		#region SaveItemsAsync

		/// <summary>
		/// Collection form of SaveItemAsync, with the same three null checks and the same copy
		/// rule. The entity facade's Copy turns the incoming IEnumerable into a
		/// LogScopeItemCategoryCollection before it is serialized.
		/// </summary>
		public async Task<LogScopeItemCategoryCollection> SaveItemsAsync(DataPortalContext<IEnumerable<ILogScopeItemCategory>, SaveContext<IEnumerable<ILogScopeItemCategory>>> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;
			SaveContext<LogScopeItemCategoryCollection> saveContext;

			#region SaveItemsAsync - Generated - BodyStart

			// A null OperationContext.Item returns null without a request. An empty sequence is
			// not caught here and is still copied and posted.
			if (dataPortalContext == null) return null;
			if (dataPortalContext.OperationContext == null) return null;
			if (dataPortalContext.OperationContext.Item == null) return null;
			saveContext = new SaveContext<LogScopeItemCategoryCollection>();
			saveContext.Settings = dataPortalContext.OperationContext.Settings;
			if (dataPortalContext.OperationContext.GetSaveMode() == SaveMode.ForceUpdateForAll)
				saveContext.Item = SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(dataPortalContext.OperationContext.Item, CopySettings.FullCopyAll());
			else
				saveContext.Item = SystemContext.Current.EntityFacade.LogScopeItemCategoryManager.Copy(dataPortalContext.OperationContext.Item, CopySettings.FullCopyModified());
			// The SaveItems route is used for the whole collection in one POST, not one request
			// per item.
			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/SaveItems", dataPortalContext);
			body = Zendenia.SystemContext.Current.Serializer.Serialize(saveContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<LogScopeItemCategoryCollection>().ConfigureAwait(false);
			#endregion

			#endregion
		}

		#region ExecuteAsync

		/// <summary>
		/// Sends command criteria to the Execute endpoint and returns the CommandCriteria the
		/// server sends back. Results reach the caller only through that returned object, not
		/// through the one passed in.
		/// </summary>
		public async Task<CommandCriteria> ExecuteAsync(DataPortalContext<CommandCriteria, CommandCriteria> dataPortalContext)
		#endregion

		{
			#region Body

			string address;
			string body;
			IHttpClient client;
			HttpResponse response;

			#region ExecuteAsync - Generated - BodyStart

			// Like every method except the two save methods, this one posts OperationContext as
			// is, with no null checks.
			address = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItemCategory/Execute", dataPortalContext);
			body = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			client = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			response = await client.PostAsync(address, body).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<CommandCriteria>().ConfigureAwait(false);
			#endregion

			#endregion
		}
	}
}
