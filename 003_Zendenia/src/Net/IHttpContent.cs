using System.IO;
using System.Threading.Tasks;

namespace Zendenia.Net
{
	/// <summary>
	/// Represents the content of an HTTP response.
	/// </summary>
	public interface IHttpContent
	{
		/// <summary>
		/// Gets the content headers.
		/// </summary>
		HttpContentHeaders Headers { get; }

		/// <summary>
		/// Copies the content to a stream as an asynchronous operation.
		/// </summary>
		Task CopyToAsync(Stream stream);
		/// <summary>
		/// Reads the content as an array of bytes as an asynchronous operation.
		/// </summary>
		Task<byte[]> ReadAsByteArrayAsync();
		/// <summary>
		/// Reads the content as a stream as an asynchronous operation.
		/// </summary>
		Task<Stream> ReadAsStreamAsync();
		/// <summary>
		/// Reads the content as a string as an asynchronous operation.
		/// </summary>
		Task<string> ReadAsStringAsync();
	}
}
