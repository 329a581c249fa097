/*
 * Typed view of a portal result: the single item, a sequence and a row provider, all sharing the
 * element type TResult.
 */
using System.Collections.Generic;
using Zendenia.Data;
using Zendenia.Security;
using Zendenia.Net;
using System.Collections;

namespace Zendenia.Business
{
	public interface IDataPortalContextResult<TResult>
	{
		#region Public Properties

		TResult ResultValueItem { get; set; }
		IEnumerable<TResult> ResultValueList { get; set; }
		IDataRowProvider<TResult> ResultValueListProvider { get; set; }

		#endregion
	}
}
