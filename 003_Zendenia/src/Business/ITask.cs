/*
 * Contract for a unit of work that receives a portal context through Initialize and runs through
 * DoTaskAsync. DoTaskAsync takes a result, an exception and a throwException flag, and the unit
 * exposes a read-only Result.
 */
using System;
using System.Threading.Tasks;
using Zendenia.Data;
using Zendenia.Security;
using Zendenia.Net;

namespace Zendenia.Business
{
	public interface ITask
	{
		#region Public Properties

		DataPortalResult Result { get; }

		#endregion

		#region Public Methods

		void Initialize(IDataPortalContext dataPortalContext);
		Task DoTaskAsync(DataPortalResult dataPortalResult, Exception exception, bool throwException);

		#endregion
	}
}
