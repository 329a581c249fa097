using Zendenia.IO.Data;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
namespace Zendenia.Web.IO.Controllers
{
	/// <summary>
	/// Provides the methods required for a RESTful service exposing the functionality defined by <see cref="Zendenia.IO.FolderManager"/>.
	/// </summary>
	public class FolderController : ApiController
	{
		#region Public Methods

		/// <summary>
		/// Creates a new <see cref="Folder"/> at the specified path.
		/// </summary>
		/// <param name="storeId">A unique file store identifier.</param>
		/// <param name="criteria">An instance of the <see cref="ItemContext"/> class containing the information needed to create a new folder.</param>
		/// <returns></returns>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/Folder/Create")]
		public async Task<HttpResponseMessage> Create(string storeId, [FromBody] ItemContext criteria)
		{
			// Every failure, including a missing body, is turned into a response by
			// ControllerManager instead of escaping the action, so clients get the same error
			// shape from each route.
			try
			{
				// A request without a body binds criteria as null. Throwing here sends that case
				// through the same logging and error response as the other failures.
				if (criteria == null)
					throw new ArgumentNullException(nameof(criteria));
				// Passing CancellationToken.None means the store operation is not cancelled when
				// the client disconnects.
				var aValue = await SystemContext.Current.FolderManager.CreateFolderAsync(storeId, criteria.Path, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, aValue);
			}
			catch (Exception aException)
			{
				// Logging is awaited before the error response is built, so the exception is
				// recorded before the request completes.
				await SystemContext.Current.ControllerManager.LogAsync(aException);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, aException);
			}
		}
		/// <summary>
		/// Deletes the folder at the specified path.
		/// </summary>
		/// <param name="storeId">A unique file store identifier.</param>
		/// <param name="criteria">An instance of the <see cref="DeleteItemContext"/> class containing the information needed to delete a folder.</param>
		/// <returns></returns>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/Folder/Delete")]
		public async Task<HttpResponseMessage> Delete(string storeId, [FromBody] DeleteItemContext criteria)
		{
			try
			{
				if (criteria == null)
					throw new ArgumentNullException(nameof(criteria));
				// Recursive is passed through unchanged, so whether a folder with contents can be
				// deleted depends on the value the caller sends.
				var aValue = await SystemContext.Current.FolderManager.DeleteFolderAsync(storeId, criteria.Path, criteria.Recursive, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, aValue);
			}
			catch (Exception aException)
			{
				await SystemContext.Current.ControllerManager.LogAsync(aException);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, aException);
			}
		}
		/// <summary>
		/// Determines if the specified folder exists.
		/// </summary>
		/// <param name="storeId">A unique file store identifier.</param>
		/// <param name="criteria">An instance of the <see cref="ItemContext"/> class containing the information needed to check if a folder exists.</param>
		/// <returns></returns>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/Folder/Exists")]
		public async Task<HttpResponseMessage> Exists(string storeId, [FromBody] ItemContext criteria)
		{
			try
			{
				if (criteria == null)
					throw new ArgumentNullException(nameof(criteria));
				var aValue = await SystemContext.Current.FolderManager.FolderExistsAsync(storeId, criteria.Path, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, aValue);
			}
			catch (Exception aException)
			{
				await SystemContext.Current.ControllerManager.LogAsync(aException);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, aException);
			}
		}

		/// <summary>
		/// Gets the <see cref="Folder"/> item at the specified path.
		/// </summary>
		/// <param name="storeId">A unique file store identifier.</param>
		/// <param name="criteria">An instance of the <see cref="GetItemContext"/> class containing the information needed to get a item.</param>
		/// <returns></returns>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/Folder/GetItem")]
		public async Task<HttpResponseMessage> GetItem(string storeId, [FromBody] GetItemContext criteria)
		{
			// Unlike the other actions, this null check sits outside any try block, so a missing
			// body throws straight out of the action and is neither logged nor shaped by
			// ControllerManager like the other failures.
			if(criteria == null)
				throw new ArgumentNullException(nameof(criteria));
			// Forwards to the GET overload, whose try/catch handles logging and the error response
			// for every failure after the null check. The body is the only way to send an empty
			// path, since the catch-all route segment cannot be optional.
			var aValue = await GetItem(storeId, criteria.LoadDetails, criteria.Path);
			return aValue;
		}
		/// <summary>
		/// Gets the <see cref="Folder"/> item at the specified path.
		/// </summary>
		/// <param name="storeId">A unique file store identifier.</param>
		/// <param name="loadDetails">A boolean value indicating whether to load miscellaneous details, such as size, created date and last time folder modified.</param>
		/// <param name="path">Specifies the relative path of the item to retrieve.</param>
		/// <returns></returns>
		/// <remarks>The default route includes a catch all segment parameter. Due to a limitation in the process, the parameter cannot be optional. Instead, use the <see cref="GetItem(string,GetItemContext)"/> method and specify the value for the path parameter in the message body, in case the path is empty.</remarks>
		[HttpGet]
		[Route("api/V1/NetFileSystem/{StoreId}/Folder/GetItem/{LoadDetails}/{*path}")]
		public async Task<HttpResponseMessage> GetItem(string storeId, bool loadDetails, string path)
		{
			try
			{
				// The path comes from a catch-all segment, so it may hold several slash-separated
				// levels, for example "a/b/c" from ".../GetItem/true/a/b/c".
				var aValue = await SystemContext.Current.FolderManager.GetItemAsync(storeId, path, loadDetails, CancellationToken.None);
				return Request.CreateResponse(System.Net.HttpStatusCode.OK, aValue);
			}
			catch (Exception aException)
			{
				await SystemContext.Current.ControllerManager.LogAsync(aException);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, aException);
			}
		}
		/// <summary>
		/// Gets the <see cref="Folder"/> items in the specified folder.
		/// </summary>
		/// <param name="storeId">A unique file store identifier.</param>
		/// <param name="criteria">An instance of the <see cref="GetItemsContext"/> class containing the information needed to get items.</param>
		/// <returns></returns>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/Folder/GetItems")]
		public async Task<HttpResponseMessage> GetItems(string storeId, [FromBody] GetItemsContext criteria)
		{
			try
			{
				if(criteria == null)
					throw new ArgumentNullException(nameof(criteria));
				// The argument order must match GetItemsAsync: path, SearchPattern, SearchOption,
				// then LoadDetails.
				var aItems = await SystemContext.Current.FolderManager.GetItemsAsync(storeId, criteria.Path, criteria.SearchPattern, criteria.SearchOption, criteria.LoadDetails, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, aItems);
			}
			catch (Exception aException)
			{
				await SystemContext.Current.ControllerManager.LogAsync(aException);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, aException);
			}
		}
		/// <summary>
		/// Gets the <see cref="Folder"/> item names in the specified folder.
		/// </summary>
		/// <param name="storeId">A unique file store identifier.</param>
		/// <param name="criteria">An instance of the <see cref="GetNamesContext"/> class containing the information needed to get items.</param>
		/// <returns></returns>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/Folder/GetNames")]
		public async Task<HttpResponseMessage> GetNames(string storeId, [FromBody] GetNamesContext criteria)
		{
			try
			{
				if(criteria == null)
					throw new ArgumentNullException(nameof(criteria));
				// Takes the same search arguments as GetItems without LoadDetails, so keep the two
				// calls in step when the criteria change.
				var aItems = await SystemContext.Current.FolderManager.GetNamesAsync(storeId, criteria.Path, criteria.SearchPattern, criteria.SearchOption, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, aItems);
			}
			catch (Exception aException)
			{
				await SystemContext.Current.ControllerManager.LogAsync(aException);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, aException);
			}
		}

		/// <summary>
		/// Moves the specified folder.
		/// </summary>
		/// <param name="storeId">A unique file store identifier.</param>
		/// <param name="criteria">An instance of the <see cref="CopyItemContext"/> class containing the information needed to move a folder.</param>
		/// <returns></returns>
		[HttpPost]
		[Route("api/V1/NetFileSystem/{StoreId}/Folder/Move")]
		public async Task<HttpResponseMessage> Move(string storeId, [FromBody] CopyItemContext criteria)
		{
			try
			{
				if (criteria == null)
					throw new ArgumentNullException(nameof(criteria));
				// DeleteExisting is passed on to the store, so whether an existing item at
				// DestinationPath is replaced depends on the value the caller sends.
				var aValue = await SystemContext.Current.FolderManager.MoveFolderAsync(storeId, criteria.SourcePath, criteria.DestinationPath, criteria.DeleteExisting, CancellationToken.None);
				return this.Request.CreateResponse(System.Net.HttpStatusCode.OK, aValue);
			}
			catch (Exception aException)
			{
				await SystemContext.Current.ControllerManager.LogAsync(aException);
				return SystemContext.Current.ControllerManager.GetResponseMessage(this, aException);
			}
		}
		#endregion
	}
}
