/*
 * Provides static hooks for the start, completion and failure of a data portal call, each
 * receiving that call's context.
 */
using Zendenia.Business;

namespace Zendenia.LogManager.Model.Local
{
	public static class DataPortalEventManager
	{
		#region Public Methods

		public static void DataPortalInvoke(IDataPortalContext context)
		{
		}
		public static void DataPortalInvokeComplete(IDataPortalContext context)
		{
		}
		public static void DataPortalException(IDataPortalContext context)
		{
		}

		#endregion
	}
}
