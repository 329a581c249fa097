/*
 * Exposes its data items as a non-generic IEnumerable.
 */
using System.Collections;

namespace Zendenia.Data
{
	public interface IDataRowProvider
	{
		#region Public Properties

		IEnumerable DataItems { get; }
	
		#endregion
	}
}
