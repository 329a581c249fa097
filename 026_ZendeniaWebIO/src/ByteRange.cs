/*
 * Holds an inclusive byte range whose length counts both ends, so From 500 and To 999 give 500
 * bytes.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Zendenia.IO;
using Zendenia.Net.Mime;

namespace Zendenia.Web.IO
{
	public struct ByteRange
	{
		#region Public Properties

		public long From { get; set; }

		public long Length
		{
			get { return To - From + 1; }
		}
		public long To { get; set; }
		#endregion Public Properties
	}
}
