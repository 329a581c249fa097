/*
 * Adapts a System.Net.Http content object to IHttpContent. The constructor keeps the wrapped
 * content and copies its headers once into the library's own HttpContentHeaders. Headers is
 * therefore a snapshot, and later changes to the source headers don't reach it. The four read
 * methods forward to the wrapped content unchanged.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Zendenia.Net
{
	/// <summary>
	/// Wraps the content of a System.Net.Http response.
	/// </summary>
	public class HttpContent : IHttpContent
	{
		#region Properties

		/// <summary>
		/// Gets the content headers, read once when the content is wrapped.
		/// </summary>
		public HttpContentHeaders Headers { get; private set; }
		/// <summary>
		/// Every read method delegates here; nothing is buffered or cached in this class.
		/// </summary>
		private System.Net.Http.HttpContent Content { get; set; }

		#endregion

		#region Methods

		public async Task CopyToAsync(Stream stream)
		{
			// ConfigureAwait(false) lets the continuation run without the caller's synchronization
			// context; the other read methods do the same.
			await this.Content.CopyToAsync(stream).ConfigureAwait(false);
		}
		public async Task<byte[]> ReadAsByteArrayAsync()
		{
			return await this.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
		}
		public async Task<Stream> ReadAsStreamAsync()
		{
			return await this.Content.ReadAsStreamAsync().ConfigureAwait(false);
		}
		public async Task<string> ReadAsStringAsync()
		{
			return await this.Content.ReadAsStringAsync().ConfigureAwait(false);
		}

		/// <summary>
		/// Each optional header object is rebuilt only when the source has it, so
		/// ContentDisposition, ContentRange and ContentType stay null on the result otherwise.
		/// </summary>
		private static HttpContentHeaders GetHeaders(System.Net.Http.Headers.HttpContentHeaders headers)
		{
			var result = new HttpContentHeaders
			{
				ContentLength = headers.ContentLength,
				Expires = headers.Expires,
				LastModified = headers.LastModified
			};
			if (headers.ContentDisposition != null)
			{
				result.ContentDisposition = new ContentDispositionHeaderValue
				{
					CreationDate = headers.ContentDisposition.CreationDate,
					DispositionType = headers.ContentDisposition.DispositionType,
					FileName = headers.ContentDisposition.FileName,
					FileNameStar = headers.ContentDisposition.FileNameStar,
					ModificationDate = headers.ContentDisposition.ModificationDate,
					Name = headers.ContentDisposition.Name,
					ReadDate = headers.ContentDisposition.ReadDate,
					Size = headers.ContentDisposition.Size
				};
			}
			if (headers.ContentRange != null)
				result.ContentRange = new ContentRangeHeaderValue { From = headers.ContentRange.From, To = headers.ContentRange.To, Length = headers.ContentRange.Length };
			if (headers.ContentType != null)
			{
				result.ContentType = new MediaTypeHeaderValue { CharSet = headers.ContentType.CharSet, MediaType = headers.ContentType.MediaType };
				// charset is already held in CharSet, so it is skipped here; the comparison is
				// ordinal and case-sensitive. For "text/html; charset=utf-8; level=1" CharSet is
				// "utf-8" and only level is added.
				foreach (var item in headers.ContentType.Parameters.Where(o => o.Name != "charset"))
					result.ContentType.Parameters.Add(item.Name, item.Value);
			}
			return result;
		}

		#endregion

		#region Constructors

		public HttpContent(System.Net.Http.HttpContent content)
		{
			this.Content = content;
			// content.Headers is read here, so a null content throws NullReferenceException at
			// construction.
			this.Headers = GetHeaders(content.Headers);
		}

		#endregion
	}
}
