/*
 * Exposes a range of another stream as a forward-only read. Each Read moves the inner stream to
 * From plus the bytes already read, reads at most what remains of the range, and advances its own
 * position by what the inner stream actually returned. Seeking, writing and setting the length all
 * throw.
 */
using System;
using System.IO;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// A read-only stream over the bytes From to To of another stream, which it disposes.
	/// </summary>
	public class PartialStream : Stream
	{
		#region Properties

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { return this._Range.Length; } }
		public override long Position
		{
			get { return this._Position; }
			set { throw new NotSupportedException(); }
		}

		#endregion
		#region Methods

		public override void Flush()
		{
		}
		public override int Read(byte[] buffer, int offset, int count)
		{
			// Clamps the request to what is left of the range. For example, with Length 100,
			// position 90 and count 4096, count becomes 10. At the end of the range it becomes 0,
			// and Read returns 0.
			count = (int)Math.Min(count, this.Length - this._Position);
			if (count <= 0)
				return 0;
			// The inner position is set before every read, so reads stay correct even if the inner
			// stream was moved in between. This requires an inner stream whose Position can be
			// set.
			this._Stream.Position = this._Range.From + this._Position;
			var length = this._Stream.Read(buffer, offset, count);
			// Advances by the bytes actually read, so a short read from the inner stream is
			// continued on the next call.
			this._Position += length;
			return length;
		}
		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}
		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}
		public override void Write(byte[] buffer, int offset, int count)
		{
			throw new NotSupportedException();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this._Stream.Dispose();
			base.Dispose(disposing);
		}

		#endregion
		#region Constructors

		public PartialStream(Stream stream, ByteRange range)
		{
			if (stream == null)
				throw new ArgumentNullException(nameof(stream));
			this._Stream = stream;
			this._Range = range;
		}

		#endregion
		#region Data members

		private readonly Stream _Stream;
		private readonly ByteRange _Range;
		private long _Position;

		#endregion
	}
}
