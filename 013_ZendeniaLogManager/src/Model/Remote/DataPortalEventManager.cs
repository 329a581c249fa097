/*
 * Three public hooks forward a data portal context to partial methods. When no other part of the
 * partial class implements them, C# drops those calls and the hooks do nothing.
 */
using Zendenia.Business;

namespace Zendenia.LogManager.Model.Remote
{
	public static partial class DataPortalEventManager
	{
		#region Methods

		static partial void DataPortalInvokePartial(IDataPortalContext context);
		static partial void DataPortalInvokeCompletePartial(IDataPortalContext context);
		static partial void DataPortalExceptionPartial(IDataPortalContext context);

		public static void DataPortalInvoke(IDataPortalContext context)
		{
			DataPortalInvokePartial(context);
		}

		public static void DataPortalInvokeComplete(IDataPortalContext context)
		{
			DataPortalInvokeCompletePartial(context);
		}

		public static void DataPortalException(IDataPortalContext context)
		{
			DataPortalExceptionPartial(context);
		}

		#endregion
	}
}
