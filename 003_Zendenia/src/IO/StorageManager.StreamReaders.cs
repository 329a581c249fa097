/*
 * Opens files from the backing storage as text readers and writers, or reads a whole file into a
 * byte array. The shorter overloads only fill in defaults (UTF-8, byte-order-mark detection on,
 * the storage's DefaultBufferSize, no cancellation, no progress) and forward to the longest
 * overload of the same name. The longest overload opens the stream and wraps or reads it, and the
 * returned reader or writer owns that stream.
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
		public async Task<StreamReader> OpenFileStreamReaderAsync(string path)
		{
			return await OpenFileStreamReaderAsync(path, CancellationToken.None).ConfigureAwait(false);
		}

		public async Task<StreamReader> OpenFileStreamReaderAsync(string path, CancellationToken cancellationToken)
		{
			// The defaults are UTF-8, byte-order-mark detection on, and the buffer size configured
			// on the storage.
			return await OpenFileStreamReaderAsync(path, Encoding.UTF8, true, this.Storage.DefaultBufferSize, cancellationToken).ConfigureAwait(false);
		}

		public async Task<StreamReader> OpenFileStreamReaderAsync(string path, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize)
		{
			return await OpenFileStreamReaderAsync(path, encoding, detectEncodingFromByteOrderMarks, bufferSize, CancellationToken.None).ConfigureAwait(false);
		}

		public async Task<StreamReader> OpenFileStreamReaderAsync(string path, Encoding encoding, bool detectEncodingFromByteOrderMarks, int bufferSize, CancellationToken cancellationToken)
		{
			// If building the reader throws, the open stream is disposed and the original
			// exception rethrown, so a failed call never leaves the file handle open.
			var stream = await this.Storage.OpenFileAsync(path, FileMode.Open, FileAccess.Read, cancellationToken).ConfigureAwait(false);
			try
			{
				return OpenFileStreamReader(stream, encoding, detectEncodingFromByteOrderMarks, bufferSize);
			}
			catch
			{
				stream.Dispose();
				throw;
			}
		}

		public async Task<StreamWriter> OpenFileStreamWriterAsync(string path)
		{
			return await OpenFileStreamWriterAsync(path, CancellationToken.None).ConfigureAwait(false);
		}

		public async Task<StreamWriter> OpenFileStreamWriterAsync(string path, CancellationToken cancellationToken)
		{
			return await OpenFileStreamWriterAsync(path, Encoding.UTF8, this.Storage.DefaultBufferSize, cancellationToken).ConfigureAwait(false);
		}

		public async Task<StreamWriter> OpenFileStreamWriterAsync(string path, Encoding encoding, int bufferSize)
		{
			return await OpenFileStreamWriterAsync(path, encoding, bufferSize, CancellationToken.None).ConfigureAwait(false);
		}

		public async Task<StreamWriter> OpenFileStreamWriterAsync(string path, Encoding encoding, int bufferSize, CancellationToken cancellationToken)
		{
			// FileMode.Create makes a new file or truncates an existing one to zero length, so any
			// earlier content is lost even if nothing is written.
			var stream = await this.Storage.OpenFileAsync(path, FileMode.Create, FileAccess.Write, cancellationToken).ConfigureAwait(false);
			try
			{
				// Passing false for leaveOpen makes the writer own the stream, so disposing the
				// writer also closes the file.
				return new StreamWriter(stream, encoding, bufferSize, false);
			}
			catch
			{
				stream.Dispose();
				throw;
			}
		}

		public async Task<byte[]> ReadAllBytesAsync(string path)
		{
			return await ReadAllBytesAsync(path, this.Storage.DefaultBufferSize).ConfigureAwait(false);
		}

		public async Task<byte[]> ReadAllBytesAsync(string path, int bufferSize)
		{
			// Forwards with no progress reporter and no cancellation.
			return await ReadAllBytesAsync(path, bufferSize, null, CancellationToken.None).ConfigureAwait(false);
		}

		public async Task<byte[]> ReadAllBytesAsync(string path, int bufferSize, IProgress<FileProgress> progress, CancellationToken cancellationToken)
		{
			// The using block disposes the file stream after the read finishes, fails or is
			// cancelled.
			using (var stream = await OpenFileAsync(path, FileMode.Open, FileAccess.Read, cancellationToken).ConfigureAwait(false))
			{
				return await ReadAllBytesAsync(stream, bufferSize, progress, cancellationToken).ConfigureAwait(false);
			}
		}

		public async Task<byte[]> ReadAllBytesAsync(Stream stream)
		{
			// Only the buffer size is defaulted here, using the storage's DefaultBufferSize.
			return await ReadAllBytesAsync(stream, this.Storage.DefaultBufferSize).ConfigureAwait(false);
		}
	}
}
