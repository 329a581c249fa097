using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Zendenia.IO.Data;
using Zendenia.IO.Security;
using Zendenia.Net;
using Zendenia.Net.Mime;

namespace Zendenia.IO
{
	/// <summary>
	/// A stream over a remote file of a <see cref="NetFileSystem"/>. Position and length are kept
	/// here; each read, write and flush is one request to the service.
	/// </summary>
	public class NetStream : Stream
	{
		// Fields
		#region

		private long _Length;
		private long _Position;

		#endregion

		// Properties
		#region

		/// <summary>
		/// Gets or sets the file system that sends the requests.
		/// </summary>
		public NetFileSystem NetFileSystem { get; set; }

		/// <summary>
		/// Gets or sets the storage path of the remote file.
		/// </summary>
		public string Path { get; set; }

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return true; } }
		public override bool CanWrite { get { return true; } }
		public override long Length { get { return _Length; } }
		public override long Position
		{
			get { return _Position; }
			set { _Position = value; }
		}

		#endregion

		// Methods
		#region

		/// <summary>
		/// Runs the service's flush hooks for the file; the bytes are already written.
		/// </summary>
		public override void Flush()
		{
			FlushAsync(CancellationToken.None).GetAwaiter().GetResult();
		}
		public override async Task FlushAsync(CancellationToken cancellationToken)
		{
			var item = new ItemContext() { Path = Path };
			var result = await NetFileSystem.GetResultAsync(ResourceType.File, FileSystemOperation.Flush, null, MediaType.ApplicationJson, HttpMethod.Post, item, null, cancellationToken).ConfigureAwait(false);
			await result.EnsureSuccessStatusCodeAsync().ConfigureAwait(false);
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return ReadAsync(buffer, offset, count, CancellationToken.None).GetAwaiter().GetResult();
		}
		/// <summary>
		/// Reads at most the bytes left before Length, so the requested range never passes the end
		/// of the remote file.
		/// </summary>
		public override async Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			count = (int)Math.Min(count, Math.Max(0, _Length - _Position));
			if (count == 0)
				return 0;
			var item = new ReadFileContext() { Path = Path, Position = _Position, Length = count };
			var result = await NetFileSystem.GetResultAsync(ResourceType.File, FileSystemOperation.Read, null, MediaType.ApplicationOctetStream, HttpMethod.Post, item, null, cancellationToken).ConfigureAwait(false);
			await result.EnsureSuccessStatusCodeAsync().ConfigureAwait(false);
			var content = await result.GetContentAsByteArrayAsync().ConfigureAwait(false);
			var length = Math.Min(content.Length, count);
			Array.Copy(content, 0, buffer, offset, length);
			_Position += length;
			return length;
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			switch (origin)
			{
				case SeekOrigin.Current:
					_Position += offset;
					break;
				case SeekOrigin.End:
					_Position = _Length + offset;
					break;
				default:
					_Position = offset;
					break;
			}
			return _Position;
		}

		/// <summary>
		/// Sets the length known here; the remote file is not changed.
		/// </summary>
		public override void SetLength(long value)
		{
			_Length = value;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			WriteAsync(buffer, offset, count, CancellationToken.None).GetAwaiter().GetResult();
		}
		/// <summary>
		/// Writes the bytes at Position; the service creates the file anew when Position is 0.
		/// </summary>
		public override async Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken)
		{
			var bytes = new byte[count];
			Array.Copy(buffer, offset, bytes, 0, count);
			var item = new WriteFileContext() { Path = Path, Position = _Position, Buffer = bytes };
			var result = await NetFileSystem.GetResultAsync(ResourceType.File, FileSystemOperation.WriteBuffer, null, MediaType.ApplicationJson, HttpMethod.Post, item, null, cancellationToken).ConfigureAwait(false);
			await result.EnsureSuccessStatusCodeAsync().ConfigureAwait(false);
			_Position += count;
			// A write at 0 has replaced the remote file, so its length is what was written.
			if (item.Position == 0 || _Position > _Length)
				_Length = _Position;
		}

		#endregion
	}
}
