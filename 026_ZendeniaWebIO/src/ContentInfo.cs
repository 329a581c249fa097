using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Zendenia.IO;
using Zendenia.Net.Mime;

namespace Zendenia.Web.IO
{
	public class ContentInfo
	{
		#region Private Members
		private ByteRangeCollection _Ranges;
		#endregion Private Members

		#region Public Properties

		/// <summary>
		/// Ranges stays null when no range was parsed, so both flags are false in that case.
		/// </summary>
		public bool IsMultipartRequest
		{
			get { return Ranges != null && Ranges.Count > 1; }
		}

		public bool IsRangeRequest
		{
			get { return Ranges != null && Ranges.Count > 0; }
		}

		public ByteRangeCollection Ranges 
		{ 
			get { return _Ranges; }
			private set { _Ranges = value; } 
		}
		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Builds a single range of length bytes from position, or no range when a read from byte 0
		/// covers the whole entity.
		/// </summary>
		public static ContentInfo Parse(long entityLength, int length, long position)
		{
			var contentInfo = new ContentInfo();

			// A read from byte 0 with a length equal to or above the entity length means the
			// whole file, so no range is recorded and the response is a plain 200.
			if (position > 0 || length < entityLength)
			{
				// A negative position is clamped to zero, and the end to the last byte, so with
				// entity length 1000, position 900 and length 200 the range is 900-999.
				if (position < 0)
					position = 0;

				contentInfo.Ranges = new ByteRangeCollection();

				contentInfo.Ranges.Add(position, Math.Min(position + length - 1, entityLength - 1));
			}

			return contentInfo;
		}

		/// <summary>
		/// Turns a Range header into inclusive ranges; a null header or one with no ranges leaves
		/// Ranges null.
		/// </summary>
		public static ContentInfo Parse(long entityLength, RangeHeaderValue rangeHeader)
		{
			var contentInfo = new ContentInfo();

			if (rangeHeader != null && rangeHeader.Ranges.Count > 0)
			{
				contentInfo.Ranges = new ByteRangeCollection();

				foreach (var range in rangeHeader.Ranges)
				{
					// Only a negative start or an end past the last byte is rejected here; any
					// such range fails the whole request with 416.
					if (
						(range.From != null && range.From < 0) || 
						(range.To != null && range.To > (entityLength - 1)))
						throw new HttpResponseException(HttpStatusCode.RequestedRangeNotSatisfiable);

					// An open start asks for the last bytes and an open end runs to the last byte, so
					// "bytes=-200" on 1000 bytes becomes 800-999 and "bytes=500-" becomes 500-999.
					if (range.From == null)
						contentInfo.Ranges.Add(entityLength - range.To.Value, entityLength - 1);
					else
						contentInfo.Ranges.Add(range.From.Value, range.To ?? (entityLength - 1));
				}
			}

			return contentInfo;
		}

		public override string ToString()
		{
			if (Ranges == null)
				return string.Empty;

			switch (Ranges.Count)
			{
				case 0:
					return string.Empty;
				case 1:
					return Ranges[0].From + "-" + Ranges[0].To;
				default:
					return "Multiple ranges";
						
			}
		}
		#endregion Public Methods
	}
}
