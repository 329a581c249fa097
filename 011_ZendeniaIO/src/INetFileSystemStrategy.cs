using Zendenia.IO.Security;
using Zendenia.Net;
using Zendenia.Net.Mime;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.IO
{
	/// <summary>
	/// This interface provides a strategy for accessing the network file system.
	/// </summary>
	public interface INetFileSystemStrategy
	{
		/// <summary>
		/// Gets the HTTP method for request.
		/// </summary>
		/// <param name="resource">Type of resource.</param>
		/// <param name="action">Type of file system operation.</param>
		/// <param name="method">HTTP method.</param>
		HttpMethod GetHttpMethod(ResourceType resource, FileSystemOperation action, HttpMethod method);
		/// <summary>
		/// Gets the expected HTTP response type.
		/// </summary>
		/// <param name="resource">Type of resource.</param>
		/// <param name="action">Type of file system operation.</param>
		/// <param name="responseType">HTTP response type.</param>
		MediaType? GetHttpResponseType(ResourceType resource, FileSystemOperation action, MediaType? responseType);
		/// <summary>
		/// Gets the HTTP content.
		/// </summary>
		/// <param name="resource">Type of resource.</param>
		/// <param name="action">Type of file system operation.</param>
		/// <param name="value">Content value.</param>
		string GetHttpContent(ResourceType resource, FileSystemOperation action, object value);
		/// <summary>
		/// Gets the web address for an HTTP request.
		/// </summary>
		/// <param name="resource">Type of resource.</param>
		/// <param name="action">Type of file system operation.</param>
		/// <param name="method">HTTP method.</param>
		/// <param name="storeId">Identifies the underlying data storage system.</param>
		/// <param name="path">Relative path to a file or directory.</param>
		string GetHttpRequestAddress(ResourceType resource, FileSystemOperation action, HttpMethod method, string storeId, string path);
		/// <summary>Determines whether a file exists.</summary>
		/// <param name="path">Path to a file.</param>
		/// <param name="cancellationToken">A cancellation token to observe while waiting for the task to complete.</param>
		Task<bool?> FileExistsAsync(string path, CancellationToken cancellationToken);
		/// <summary>Gets the size, in bytes, of a file.</summary>
		/// <param name="path">Path to a file.</param>
		/// <param name="cancellationToken">A cancellation token to observe while waiting for the task to complete.</param>
		Task<long?> GetLengthAsync(string path, CancellationToken cancellationToken);
	}
}
