/*
 * Collects byte ranges, with a shortcut that builds a range from inclusive first and last byte
 * positions and appends it through the base Add.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Zendenia.IO;
using Zendenia.Net.Mime;

namespace Zendenia.Web.IO
{
	public class ByteRangeCollection : Collection<ByteRange>
	{
		#region Public Methods

		public void Add(long from, long to)
		{
			var item = new ByteRange
			{
				From = from,
				To = to
			};

			Add(item);
		}
		#endregion Public Methods
	}
}
