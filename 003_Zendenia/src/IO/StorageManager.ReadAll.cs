/*
 * Reads a whole stream into a byte array, or a whole file or stream into a string, one chunk of a
 * caller-chosen size at a time. Shorter overloads fill in UTF-8, byte-order-mark detection, the
 * storage's default buffer size, no progress and no cancellation, then call the fullest overload.
 * Each read loop appends chunks to an in-memory buffer and, when a progress sink is given, reports
 * after every chunk. The path-based text read opens the file for reading and disposes it after the
 * stream-based read returns.
 */
#region Using Directives

using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Linq.Expressions;
using Zendenia;

#endregion

namespace Zendenia.IO
{
	public partial class StorageManager
	{
		#region Methods

		public async Task<byte[]> ReadAllBytesAsync(Stream stream, int bufferSize)
		{
			return await this.ReadAllBytesAsync(stream, bufferSize, null, CancellationToken.None).ConfigureAwait(false);
		}
		public async Task<byte[]> ReadAllBytesAsync(Stream stream, int bufferSize, IProgress<FileProgress> progress, CancellationToken cancellationToken)
		{
			// One buffer is reused for every read; a negative bufferSize throws here.
			var buffer = new byte[bufferSize];
			using (var memoryStream = new MemoryStream())
			{
				int bytesRead;
				// A read may return fewer bytes than asked, so only bytesRead bytes are copied; a
				// 10-byte stream with bufferSize 4 reads 4, 4, 2, then 0, which ends the loop.
				while ((bytesRead = await stream.ReadAsync(buffer, 0, bufferSize, cancellationToken).ConfigureAwait(false)) > 0)
				{
					// Checked after each read as well, so a cancel the stream ignored still stops
					// before the chunk is kept.
					cancellationToken.ThrowIfCancellationRequested();
					await memoryStream.WriteAsync(buffer, 0, bytesRead, cancellationToken).ConfigureAwait(false);
					if (progress != null)
					{
						// A stream that cannot seek reports no length, so the bytes read so far
						// stand in for it.
						var fileProgress = new FileProgress()
						{
							Length = stream.CanSeek ? stream.Length : memoryStream.Position,
							Position = memoryStream.Position
						};
						progress.Report(fileProgress);
					}
				}
				// The array holds exactly the bytes read in total, 10 in the example above.
				return memoryStream.ToArray();
			}
		}
		public async Task<string> ReadAllTextAsync(string path)
		{
			// Falls back to UTF-8 with byte-order-mark detection and the storage's default buffer
			// size.
			return await this.ReadAllTextAsync(path, System.Text.Encoding.UTF8, true, this.Storage.DefaultBufferSize).ConfigureAwait(false);
		}
		public async Task<string> ReadAllTextAsync(string path, System.Text.Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize)
		{
			return await this.ReadAllTextAsync(path, encoding, detectEncodingFromByteOrderMarks, bufferSize, null, CancellationToken.None).ConfigureAwait(false);
		}
		public async Task<string> ReadAllTextAsync(string path, System.Text.Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize, IProgress<FileProgress> progress, CancellationToken cancellationToken)
		{
			// The using block closes the file even when reading or cancellation throws.
			using (var stream = await this.OpenFileAsync(path, FileMode.Open, FileAccess.Read, cancellationToken).ConfigureAwait(false))
			{
				return await this.ReadAllTextAsync(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize, progress, cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task<string> ReadAllTextAsync(Stream stream)
		{
			return await this.ReadAllTextAsync(stream, System.Text.Encoding.UTF8, true, this.Storage.DefaultBufferSize).ConfigureAwait(false);
		}
		public async Task<string> ReadAllTextAsync(Stream stream, System.Text.Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize)
		{
			return await this.ReadAllTextAsync(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize, null, CancellationToken.None).ConfigureAwait(false);
		}
		public async Task<string> ReadAllTextAsync(Stream stream, System.Text.Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize, IProgress<FileProgress> progress, CancellationToken cancellationToken)
		{
			var sb = new StringBuilder();
			var buffer = new char[bufferSize];
			using (var reader = this.OpenFileStreamReader(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize))
			{
				int charsRead;
				// Zero characters read marks the end of the text, as in the byte loop.
				while ((charsRead = await reader.ReadAsync(buffer, 0, bufferSize).ConfigureAwait(false)) > 0)
				{
					cancellationToken.ThrowIfCancellationRequested();
					// Only the characters read this time are appended, not the whole buffer.
					sb.Append(buffer, 0, charsRead);
					if (progress != null)
					{
						var fileProgress = new FileProgress()
						{
							Length = reader.BaseStream.Length,
							Position = sb.Length
						};
						progress.Report(fileProgress);
					}
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// Uses the storage's default buffer size, with no progress and no cancellation.
		/// </summary>
		public async Task WriteAllBytesAsync(string path, byte[] content)
		{
			await this.WriteAllBytesAsync(path, content, this.Storage.DefaultBufferSize).ConfigureAwait(false);
		}
		public async Task WriteAllBytesAsync(string path, byte[] content, int bufferSize)
		{
			await this.WriteAllBytesAsync(path, content, bufferSize, null, CancellationToken.None).ConfigureAwait(false);
		}

		#endregion
	}
}
