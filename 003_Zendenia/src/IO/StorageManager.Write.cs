/*
 * Writes data to files through async helpers: a stream copied in fixed-size chunks, a string or
 * byte array split into chunks, and file copies passed on to Storage. Shorter overloads fill in
 * the default buffer size from Storage, no progress and CancellationToken.None, then call the full
 * overload. Each write opens the file with OpenFileAsync or OpenFileStreamWriterAsync and disposes
 * the result when done. When a progress sink is given, it gets a FileProgress report after each
 * chunk.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Zendenia.IO
{
	public partial class StorageManager
    {
		public async Task WriteStreamAsync(string path, Stream content, int bufferSize, IProgress<FileProgress> progress, CancellationToken cancellationToken)
		{
			// Seekable input is rewound so the whole stream is written. Non-seekable input is
			// copied from wherever it now stands.
			if (content.CanSeek && content.Position != 0)
			{
				content.Position = 0;
			}

			long totalReadBytes = 0;
			var bytes = new byte[bufferSize];
			var readBytes = 0;

			// FileMode.Create is requested with write access.
			var result = await this.OpenFileAsync(path, FileMode.Create, FileAccess.Write, cancellationToken).ConfigureAwait(false);
			using (var stream = result)
			{
				while (true)
				{
					readBytes = await content.ReadAsync(bytes, 0, bufferSize, cancellationToken).ConfigureAwait(false);
					// A read of zero bytes means the end of the input, and the loop stops there.
					if (readBytes <= 0)
					{
						break;
					}

					cancellationToken.ThrowIfCancellationRequested();
					await stream.WriteAsync(bytes, 0, readBytes, cancellationToken).ConfigureAwait(false);

					if (progress != null)
					{
						totalReadBytes = totalReadBytes + readBytes;
						// For non-seekable input the real length is unknown, so Length falls back
						// to the bytes copied so far and equals Position in every report.
						progress.Report(new FileProgress()
						{
							Length = content.CanSeek ? content.Length : totalReadBytes,
							Position = totalReadBytes
						});
					}
				}
				// Buffered data is flushed before the using block disposes the file stream.
				await stream.FlushAsync(cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task WriteStreamAsync(string path, Stream content)
		{
			await this.WriteStreamAsync(path, content, this.Storage.DefaultBufferSize).ConfigureAwait(false);
		}
		public async Task WriteStreamAsync(string path, Stream content, int bufferSize)
		{
			await this.WriteStreamAsync(path, content, bufferSize, null, CancellationToken.None).ConfigureAwait(false);
		}

		public async Task WriteAllTextAsync(string path, string content, Encoding encoding, int bufferSize, IProgress<FileProgress> progress, CancellationToken cancellationToken)
		{
			var result = await this.OpenFileStreamWriterAsync(path, encoding, bufferSize, cancellationToken).ConfigureAwait(false);
			using (var stream = result)
			{
				var count = 0;
				var totalResult = count;
				// With 10 characters and bufferSize 4, the passes write 4, 4 and 2, then a fourth
				// pass gets count 0, flushes and ends the loop. Progress reports Position 4, 8,
				// 10, 10. Empty content takes only the flush pass.
				do
				{
					cancellationToken.ThrowIfCancellationRequested();
					count = content.Length - totalResult;
					if (count > bufferSize)
					{
						count = bufferSize;
					}
					if (count > 0)
					{
						// Each chunk is copied out of the string into a new char array before it
						// is written.
						var buffer = content.ToCharArray(totalResult, count);
						await stream.WriteAsync(buffer, 0, count).ConfigureAwait(false);

						totalResult += count;
					}
					else
					{
						await stream.FlushAsync().ConfigureAwait(false);
					}
					if (progress != null)
					{
						progress.Report(new FileProgress()
						{
							Length = content.Length,
							Position = totalResult
						});
					}
				}
				while (count > 0);
			}
		}

		/// <summary>
		/// Uses the same chunk loop as the text version, but writes slices of the array straight
		/// from their offset without copying them.
		/// </summary>
		public async Task WriteAllBytesAsync(string path, byte[] content, int bufferSize, IProgress<FileProgress> progress, CancellationToken cancellationToken)
		{
			var result = await this.OpenFileAsync(path, FileMode.Create, FileAccess.Write, cancellationToken).ConfigureAwait(false);
			using (var stream = result)
			{
				var count = 0;
				var totalResult = count;
				do
				{
					cancellationToken.ThrowIfCancellationRequested();
					count = content.Length - totalResult;
					if (count > bufferSize)
					{
						count = bufferSize;
					}
					if (count > 0)
					{
						await stream.WriteAsync(content, totalResult, count, cancellationToken).ConfigureAwait(false);

						totalResult += count;
					}
					else
					{
						await stream.FlushAsync(cancellationToken).ConfigureAwait(false);
					}
					if (progress != null)
					{
						progress.Report(new FileProgress()
						{
							Length = content.Length,
							Position = totalResult
						});
					}
				}
				while (count > 0);
			}
		}

        public async Task WriteAllTextAsync(string path, string content)
		{
			// Text written through this overload is encoded as UTF-8.
			await this.WriteAllTextAsync(path, content, Encoding.UTF8, this.Storage.DefaultBufferSize).ConfigureAwait(false);
		}
		public async Task WriteAllTextAsync(string path, string content, Encoding encoding, int bufferSize)
		{
			await this.WriteAllTextAsync(path, content, encoding, bufferSize, null, CancellationToken.None).ConfigureAwait(false);
		}

		public async Task<bool> CopyFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile)
		{
			return await this.CopyFileAsync(sourceFileName, destinationFileName, deleteExistingFile, CancellationToken.None).ConfigureAwait(false);
		}
        public async Task<bool> CopyFileAsync(string sourceFileName, string destinationFileName, bool deleteExistingFile, CancellationToken cancellationToken)
		{
			// Storage does the whole copy, and its bool result is returned unchanged.
			return await this.Storage.CopyFileAsync(sourceFileName, destinationFileName, deleteExistingFile, cancellationToken).ConfigureAwait(false);
		}
    }
}
