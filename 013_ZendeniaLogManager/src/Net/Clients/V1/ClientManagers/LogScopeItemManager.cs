/*
 * Acts as a client-side data portal for log scope items, turning each create, fetch, count,
 * delete, save and command request into an HTTP POST against a V1 web API. Every method that sends
 * a request follows the same path: it resolves an address for a fixed relative route, serializes a
 * payload to JSON, gets an HTTP client for the same data portal context, posts, and reads the
 * response back as its typed result. Most methods send the context's OperationContext unchanged.
 * The two save methods first rebuild it as a SaveContext over the V1 service types, and they
 * return null without posting when there is nothing to save. The class keeps no state; all
 * configuration comes from SystemContext.Current.
 */
using System;
using Zendenia.Net;
namespace Zendenia.LogManager.Net.Clients.V1.ClientManagers
{
	/// <summary>
	/// Stateless, so one instance can serve any number of calls; the routes are hard-coded per
	/// method, so a server route change means editing the matching string here.
	/// </summary>
	public class LogScopeItemManager
	{
		/// <summary>
		/// Returns the integer the server sends back for the delete request, with the delete
		/// criteria carried in the serialized OperationContext.
		/// </summary>
		public async System.Threading.Tasks.Task<int> DeleteAsync(Zendenia.Business.DataPortalContext<int, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>> dataPortalContext)
		{
			// The data portal context is passed along so the configuration context can resolve the
			// relative route against whatever base address it selects for this call.
			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/DeleteItems", dataPortalContext);
			// There is no null check here, unlike the save methods: a null dataPortalContext makes
			// the OperationContext access throw a NullReferenceException.
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);

			// The client is resolved from the same context as the address, so both come from one
			// configuration for the call.
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			// ConfigureAwait(false) lets the continuation run without the captured synchronization
			// context; the same pattern is used on every await in this class.
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			// The response body is resolved into the declared result type, here an int.
			return await response.GetContentResolvedAsync<int>().ConfigureAwait(false);
		}
		/// <summary>
		/// Sends the create criteria and gets back a single V1 LogScopeItem built by the server.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeItem> NewItemAsync(Zendenia.Business.DataPortalContext<Zendenia.LogManager.Data.ILogScopeItem, Zendenia.Data.CreateCriteria> dataPortalContext)
		{
			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/NewItem", dataPortalContext);
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);

			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeItem>().ConfigureAwait(false);
		}
		/// <summary>
		/// Same request as NewItemAsync but deserializes the reply as a LogScopeItemCollection.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeItemCollection> NewItemsAsync(Zendenia.Business.DataPortalContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>, Zendenia.Data.CreateCriteria> dataPortalContext)
		{
			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/NewItems", dataPortalContext);
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);

			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeItemCollection>().ConfigureAwait(false);
		}
		/// <summary>
		/// Fetches one item; the criteria's field and relation types travel inside the serialized
		/// OperationContext.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeItem> GetItemAsync(Zendenia.Business.DataPortalContext<Zendenia.LogManager.Data.ILogScopeItem, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>> dataPortalContext)
		{
			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/GetItem", dataPortalContext);
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);

			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeItem>().ConfigureAwait(false);
		}
		/// <summary>
		/// List form of GetItemAsync, posting to the GetItems route and reading a collection.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeItemCollection> GetItemsAsync(Zendenia.Business.DataPortalContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>> dataPortalContext)
		{
			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/GetItems", dataPortalContext);
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);

			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeItemCollection>().ConfigureAwait(false);
		}
		/// <summary>
		/// Reads the count as a long, matching the long result type of the data portal context.
		/// </summary>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Business.DataPortalContext<long, Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>> dataPortalContext)
		{
			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/GetItemCount", dataPortalContext);
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);

			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<long>().ConfigureAwait(false);
		}
		/// <summary>
		/// Unlike the other methods, this one does not send the caller's OperationContext; it
		/// builds a new SaveContext whose item is a copy in the V1 service type.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeItem> SaveItemAsync(Zendenia.Business.DataPortalContext<Zendenia.LogManager.Data.ILogScopeItem, Zendenia.Data.SaveContext<Zendenia.LogManager.Data.ILogScopeItem>> dataPortalContext)
		{
			// Typed over the V1 service LogScopeItem rather than ILogScopeItem, so the serialized
			// body carries the service shape.
			Zendenia.Data.SaveContext<Zendenia.LogManager.Net.Services.V1.LogScopeItem> saveContext;

			// Any of the three nulls (context, operation context or item) ends the call with a
			// null result and no HTTP request.
			if (dataPortalContext == null)
				return null;
			if (dataPortalContext.OperationContext == null)
				return null;
			if (dataPortalContext.OperationContext.Item == null)
				return null;

			// The settings are carried over so the server sees the caller's save options on the
			// rebuilt context.
			saveContext = new Zendenia.Data.SaveContext<Zendenia.LogManager.Net.Services.V1.LogScopeItem>();
			saveContext.Settings = dataPortalContext.OperationContext.Settings;

			// When GetSaveMode returns anything other than the enum's default value, the item is
			// copied with FullCopyAll; only the default value uses FullCopyModified.
			if (dataPortalContext.OperationContext.GetSaveMode() != default(Zendenia.Data.SaveMode))
				saveContext.Item = SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(dataPortalContext.OperationContext.Item, Zendenia.Data.CopySettings.FullCopyAll());
			else
				saveContext.Item = SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(dataPortalContext.OperationContext.Item, Zendenia.Data.CopySettings.FullCopyModified());

			// The original dataPortalContext, not the new saveContext, is used to resolve the
			// address and the client.
			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/SaveItem", dataPortalContext);
			// Serializes the rebuilt saveContext, so any other members of the original
			// OperationContext besides Settings and Item are not sent.
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(saveContext);

			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeItem>().ConfigureAwait(false);
		}
		/// <summary>
		/// Collection form of SaveItemAsync with the same null checks, copy choice and rebuilt
		/// SaveContext.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeItemCollection> SaveItemsAsync(Zendenia.Business.DataPortalContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>, Zendenia.Data.SaveContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>>> dataPortalContext)
		{
			Zendenia.Data.SaveContext<Zendenia.LogManager.Net.Services.V1.LogScopeItemCollection> saveContext;

			if (dataPortalContext == null)
				return null;
			if (dataPortalContext.OperationContext == null)
				return null;
			if (dataPortalContext.OperationContext.Item == null)
				return null;

			// Typed over LogScopeItemCollection so that Copy's result for the item enumeration is
			// assigned as a collection.
			saveContext = new Zendenia.Data.SaveContext<Zendenia.LogManager.Net.Services.V1.LogScopeItemCollection>();
			saveContext.Settings = dataPortalContext.OperationContext.Settings;

			// Same rule as the single-item save: a non-default save mode copies with FullCopyAll,
			// the default copies with FullCopyModified.
			if (dataPortalContext.OperationContext.GetSaveMode() != default(Zendenia.Data.SaveMode))
				saveContext.Item = SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(dataPortalContext.OperationContext.Item, Zendenia.Data.CopySettings.FullCopyAll());
			else
				saveContext.Item = SystemContext.Current.EntityFacade.LogScopeItemManager.Copy(dataPortalContext.OperationContext.Item, Zendenia.Data.CopySettings.FullCopyModified());

			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/SaveItems", dataPortalContext);
			// As in SaveItemAsync, only the rebuilt context is sent, never
			// dataPortalContext.OperationContext itself.
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(saveContext);

			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			return await response.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeItemCollection>().ConfigureAwait(false);
		}
		/// <summary>
		/// Posts a CommandCriteria and returns the CommandCriteria the server sends back.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Business.DataPortalContext<Zendenia.Data.CommandCriteria, Zendenia.Data.CommandCriteria> dataPortalContext)
		{
			string webAddress = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScopeItem/Execute", dataPortalContext);
			string jsonString = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);

			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var response = await httpClient.PostAsync(webAddress, jsonString).ConfigureAwait(false);
			// The caller receives the deserialized reply, a separate CommandCriteria from the one
			// it passed in.
			return await response.GetContentResolvedAsync<Zendenia.Data.CommandCriteria>().ConfigureAwait(false);
		}
	}
}
