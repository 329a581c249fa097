// Stand-in for the LogManager web service (not in the repo): answers the api/V1 routes that 013's Net/Clients call by running the LogManager data portal locally.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using IStorageManager = Zendenia.LogManager.Data.Model.IStorageManager;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Zendenia.LogManager.Net.Services.V1;

namespace LogManager.Service
{
	/// <summary>
	/// Listens on http://127.0.0.1:{port}/. A POST to api/V1/{LogScope|LogScopeItem|LogScopeItemCategory}/{action}
	/// carries the JSON of the criteria or save context; the operation runs on the data portal with
	/// runLocal set, and the reply is the JSON of its result. A save is the exception: its reply is
	/// what the storage gives back, the rows in the state they were saved in, which the client merges
	/// into its own rows as the local portal merges that answer (the portal's own merge hands back
	/// accepted rows, whose new children the client could not match). The caller's token is not
	/// checked.
	/// </summary>
	public sealed class Service : IDisposable
	{
		#region Properties

		public string Address { get; }

		#endregion

		#region Methods

		public void Start()
		{
			_Listener.Start();
			Task.Run(this.ListenAsync);
		}

		public void Dispose()
		{
			_Listener.Close();
		}

		private async Task ListenAsync()
		{
			while (_Listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await _Listener.GetContextAsync().ConfigureAwait(false);
				}
				catch (Exception) when (!_Listener.IsListening)
				{
					return;
				}
				var task = Task.Run(() => this.AnswerAsync(context));
			}
		}

		private async Task AnswerAsync(HttpListenerContext context)
		{
			var status = HttpStatusCode.OK;
			string reply;
			try
			{
				string body;
				using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					body = await reader.ReadToEndAsync().ConfigureAwait(false);
				var segments = context.Request.Url.AbsolutePath.Trim('/').Split('/');
				object result = null;
				if (context.Request.HttpMethod == "POST" && segments.Length == 4 && segments[0] == "api" && segments[1] == "V1")
					result = await InvokeAsync(segments[2], segments[3], body).ConfigureAwait(false);
				if (result == NotFound)
				{
					status = HttpStatusCode.NotFound;
					reply = "No route " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath;
				}
				else
					reply = Zendenia.SystemContext.Current.Serializer.Serialize(result);
			}
			catch (Exception ex)
			{
				status = HttpStatusCode.InternalServerError;
				reply = ex.ToString();
			}
			var bytes = Encoding.UTF8.GetBytes(reply);
			context.Response.StatusCode = (int)status;
			context.Response.ContentType = status == HttpStatusCode.OK ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length).ConfigureAwait(false);
			context.Response.Close();
		}

		private static async Task<object> InvokeAsync(string resource, string action, string body)
		{
			var dataPortal = Zendenia.LogManager.SystemContext.Current.DataPortal;
			switch (resource)
			{
				case "LogScope":
					return await InvokeAsync<ILogScope, LogScope, LogScopeCollection, LogScopeField, LogScopeRelation>(dataPortal.LogScopeManager, resource, action, body).ConfigureAwait(false);
				case "LogScopeItem":
					return await InvokeAsync<ILogScopeItem, LogScopeItem, LogScopeItemCollection, LogScopeItemField, LogScopeItemRelation>(dataPortal.LogScopeItemManager, resource, action, body).ConfigureAwait(false);
				case "LogScopeItemCategory":
					return await InvokeAsync<ILogScopeItemCategory, LogScopeItemCategory, LogScopeItemCategoryCollection, LogScopeItemCategoryField, LogScopeItemCategoryRelation>(dataPortal.LogScopeItemCategoryManager, resource, action, body).ConfigureAwait(false);
			}
			return NotFound;
		}

		/// <summary>
		/// The three data portal managers, and the three storage managers, have the same members for
		/// different types, so they are reached through dynamic binding.
		/// </summary>
		private static async Task<object> InvokeAsync<TData, TEntity, TList, TField, TRelation>(dynamic manager, string resource, string action, string body)
			where TEntity : TData where TList : IEnumerable<TData>
		{
			switch (action)
			{
				case "DeleteItems":
					return await manager.DeleteAsync(Deserialize<DeleteCriteria<TField>>(body), true);
				case "NewItem":
					return await manager.NewItemAsync(Deserialize<CreateCriteria>(body), true);
				case "NewItems":
					return await manager.NewItemsAsync(Deserialize<CreateCriteria>(body), true);
				case "GetItem":
					return await manager.GetItemAsync(Deserialize<FetchCriteria<TField, TRelation>>(body), true);
				case "GetItems":
					return await manager.GetItemsAsync(Deserialize<FetchListCriteria<TField, TRelation>>(body), true);
				case "GetItemCount":
					return await manager.GetItemCountAsync(Deserialize<FetchCountCriteria<TField>>(body), true);
				case "SaveItem":
					var saveContext = Deserialize<SaveContext<TEntity>>(body);
					using (var storageManager = GetStorageManager(resource, action, saveContext))
						return await GetManager(storageManager, resource).SaveAsync(new SaveContext<TData>(saveContext.Item, saveContext.Settings));
				case "SaveItems":
					var saveItemsContext = Deserialize<SaveContext<TList>>(body);
					using (var storageManager = GetStorageManager(resource, action, saveItemsContext))
						return await GetManager(storageManager, resource).SaveAsync(new SaveContext<IEnumerable<TData>>(saveItemsContext.Item, saveItemsContext.Settings));
				case "Execute":
					return await manager.ExecuteAsync(Deserialize<CommandCriteria>(body), true);
			}
			return NotFound;
		}

		/// <summary>
		/// The storage manager from the factory that the local portal uses.
		/// </summary>
		private static IStorageManager GetStorageManager(string resource, string action, object saveContext)
		{
			return Zendenia.LogManager.SystemContext.Current.StorageManagerFactory.GetStorageManager(Zendenia.Business.DataPortalManager.NewContext(resource, action, null, saveContext));
		}

		private static dynamic GetManager(IStorageManager storageManager, string resource)
		{
			return typeof(IStorageManager).GetProperty(resource + "Manager").GetValue(storageManager);
		}

		private static T Deserialize<T>(string body)
		{
			return Zendenia.SystemContext.Current.Serializer.Deserialize<T>(body);
		}

		#endregion

		#region Constructors

		public Service(int port)
		{
			this.Address = "http://127.0.0.1:" + port + "/";
			_Listener.Prefixes.Add(this.Address);
		}

		#endregion

		#region Fields

		private static readonly object NotFound = new object();
		private readonly HttpListener _Listener = new HttpListener();

		#endregion
	}
}
