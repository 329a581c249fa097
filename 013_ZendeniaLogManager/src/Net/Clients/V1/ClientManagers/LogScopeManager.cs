/*
 * Sends LogScope data-portal operations to a remote HTTP service and returns what it answers. Each
 * method builds the address from a fixed relative path through
 * SystemContext.Current.ConfigurationContext, serializes a request body, takes an HttpClient for
 * the same context, posts, and reads the response as the method's return type. The class holds no
 * state of its own: the serializer, the configuration and the entity facade all come from
 * SystemContext.Current, which must be set up before any call. Most methods send the incoming
 * OperationContext unchanged; the two save methods first build a new SaveContext that carries
 * service-layer copies of the items.
 */
using Zendenia.Net;

namespace Zendenia.LogManager.Net.Clients.V1.ClientManagers
{
	public class LogScopeManager
	{
		#region Methods

		/// <summary>
		/// Posts the delete criteria to DeleteItems and returns the int the service sends back. It
		/// has no null checks, so a null dataPortalContext fails at the latest when
		/// OperationContext is read.
		/// </summary>
		public async System.Threading.Tasks.Task<int> DeleteAsync(Zendenia.Business.DataPortalContext<int, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField>> dataPortalContext)
		{
			// The whole dataPortalContext goes to both GetWebAddress and GetHttpClient, so the
			// address and the client it yields can depend on that context.
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/DeleteItems", dataPortalContext);
			// Only OperationContext, here the delete criteria, becomes the request body; the rest
			// of dataPortalContext is not serialized.
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<int>().ConfigureAwait(false);
		}
		/// <summary>
		/// Posts the create criteria to NewItem and returns a service-layer LogScope, not the
		/// ILogScope that the portal context is typed on.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScope> NewItemAsync(Zendenia.Business.DataPortalContext<Zendenia.LogManager.Data.ILogScope, Zendenia.Data.CreateCriteria> dataPortalContext)
		{
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/NewItem", dataPortalContext);
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScope>().ConfigureAwait(false);
		}
		/// <summary>
		/// The list form of NewItemAsync: it posts to NewItems and reads the reply as a
		/// LogScopeCollection.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeCollection> NewItemsAsync(Zendenia.Business.DataPortalContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>, Zendenia.Data.CreateCriteria> dataPortalContext)
		{
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/NewItems", dataPortalContext);
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeCollection>().ConfigureAwait(false);
		}
		/// <summary>
		/// Sends fetch criteria, typed by LogScope fields and relations, to GetItem and returns a
		/// single service-layer LogScope.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScope> GetItemAsync(Zendenia.Business.DataPortalContext<Zendenia.LogManager.Data.ILogScope, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>> dataPortalContext)
		{
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/GetItem", dataPortalContext);
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScope>().ConfigureAwait(false);
		}
		/// <summary>
		/// Like GetItemAsync but with list criteria, posted to GetItems and read back as a
		/// LogScopeCollection.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeCollection> GetItemsAsync(Zendenia.Business.DataPortalContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>> dataPortalContext)
		{
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/GetItems", dataPortalContext);
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeCollection>().ConfigureAwait(false);
		}
		/// <summary>
		/// Posts count criteria to GetItemCount and reads the reply as a long.
		/// </summary>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Business.DataPortalContext<long, Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeField>> dataPortalContext)
		{
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/GetItemCount", dataPortalContext);
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<long>().ConfigureAwait(false);
		}
		/// <summary>
		/// Unlike the other methods, this one checks its input: if the context, its
		/// OperationContext or its Item is null, it returns null and sends no request.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScope> SaveItemAsync(Zendenia.Business.DataPortalContext<Zendenia.LogManager.Data.ILogScope, Zendenia.Data.SaveContext<Zendenia.LogManager.Data.ILogScope>> dataPortalContext)
		{
			if (dataPortalContext == null)
				return null;
			if (dataPortalContext.OperationContext == null)
				return null;
			if (dataPortalContext.OperationContext.Item == null)
				return null;

			// The item arrives as ILogScope, so a new SaveContext typed on the concrete service
			// LogScope is built for the request body; the Settings carry over by assignment.
			var serviceContext = new Zendenia.Data.SaveContext<Zendenia.LogManager.Net.Services.V1.LogScope>();
			serviceContext.Settings = dataPortalContext.OperationContext.Settings;
			// Any save mode other than Default copies with CopySettings.FullCopyAll; Default uses
			// FullCopyModified. If Copy returns something that is not a service LogScope, the as
			// cast gives null and the request still goes out with a null Item.
			if (dataPortalContext.OperationContext.GetSaveMode() != Zendenia.Data.SaveMode.Default)
				serviceContext.Item = SystemContext.Current.EntityFacade.LogScopeManager.Copy(dataPortalContext.OperationContext.Item, Zendenia.Data.CopySettings.FullCopyAll()) as Zendenia.LogManager.Net.Services.V1.LogScope;
			else
				serviceContext.Item = SystemContext.Current.EntityFacade.LogScopeManager.Copy(dataPortalContext.OperationContext.Item, Zendenia.Data.CopySettings.FullCopyModified()) as Zendenia.LogManager.Net.Services.V1.LogScope;
			// The address and client still come from the original dataPortalContext, even though
			// the body is the new serviceContext.
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/SaveItem", dataPortalContext);
			// serviceContext is serialized in place of dataPortalContext.OperationContext, so the
			// service receives the copied item and not the caller's object.
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(serviceContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScope>().ConfigureAwait(false);
		}
		/// <summary>
		/// The collection form of SaveItemAsync, with the same three null guards, each of which
		/// returns null without posting.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.LogManager.Net.Services.V1.LogScopeCollection> SaveItemsAsync(Zendenia.Business.DataPortalContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>, Zendenia.Data.SaveContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>>> dataPortalContext)
		{
			if (dataPortalContext == null)
				return null;
			if (dataPortalContext.OperationContext == null)
				return null;
			if (dataPortalContext.OperationContext.Item == null)
				return null;

			// The request context is typed on LogScopeCollection, and the copy of the whole
			// IEnumerable is cast to it.
			var serviceContext = new Zendenia.Data.SaveContext<Zendenia.LogManager.Net.Services.V1.LogScopeCollection>();
			serviceContext.Settings = dataPortalContext.OperationContext.Settings;
			// The same save-mode rule as the single save: a non-Default mode copies with
			// FullCopyAll and Default uses FullCopyModified. A failed cast leaves Item null.
			if (dataPortalContext.OperationContext.GetSaveMode() != Zendenia.Data.SaveMode.Default)
				serviceContext.Item = SystemContext.Current.EntityFacade.LogScopeManager.Copy(dataPortalContext.OperationContext.Item, Zendenia.Data.CopySettings.FullCopyAll()) as Zendenia.LogManager.Net.Services.V1.LogScopeCollection;
			else
				serviceContext.Item = SystemContext.Current.EntityFacade.LogScopeManager.Copy(dataPortalContext.OperationContext.Item, Zendenia.Data.CopySettings.FullCopyModified()) as Zendenia.LogManager.Net.Services.V1.LogScopeCollection;
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/SaveItems", dataPortalContext);
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(serviceContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<Zendenia.LogManager.Net.Services.V1.LogScopeCollection>().ConfigureAwait(false);
		}
		/// <summary>
		/// Posts a CommandCriteria to Execute and returns the CommandCriteria that the service's
		/// response deserializes to. The request and the result share one type.
		/// </summary>
		public async System.Threading.Tasks.Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Business.DataPortalContext<Zendenia.Data.CommandCriteria, Zendenia.Data.CommandCriteria> dataPortalContext)
		{
			var url = SystemContext.Current.ConfigurationContext.GetWebAddress("api/V1/LogScope/Execute", dataPortalContext);
			var serializedRequest = Zendenia.SystemContext.Current.Serializer.Serialize(dataPortalContext.OperationContext);
			var httpClient = SystemContext.Current.ConfigurationContext.GetHttpClient(dataPortalContext);
			var httpResponse = await httpClient.PostAsync(url, serializedRequest).ConfigureAwait(false);
			return await httpResponse.GetContentResolvedAsync<Zendenia.Data.CommandCriteria>().ConfigureAwait(false);
		}

		#endregion
	}
}
