namespace Zendenia.LogManager.Model
{
	/// <summary>
	/// Provides methods that support data portal event processing.
	/// </summary>
	public static class DataPortalEventManager
	{
		#region Methods

		/// <summary>
		/// Invokes data portal actions on the server side as described in the current proxy control context.
		/// </summary>
		/// <param name="context">A context object containing information about the persistence operation.</param>
		public static void DataPortalInvoke(Zendenia.Business.IDataPortalContext context)
		{
		}
		/// <summary>
		/// Performs operations when data portal actions are complete.
		/// </summary>
		/// <param name="context">A context object containing information about the persistence operation.</param>
		public static void DataPortalInvokeComplete(Zendenia.Business.IDataPortalContext context)
		{
		}
		/// <summary>
		/// Performs operations when a data portal communication exception occurs.
		/// </summary>
		/// <param name="context">A context object containing information about the persistence operation.</param>
		public static void DataPortalException(Zendenia.Business.IDataPortalContext context)
		{
		}
		#endregion
	}
}
