using System;

namespace Zendenia.Business
{
	/// <summary>
	/// The exception of a failed data portal operation; DataPortalManager.GetDataPortalException
	/// builds its message from the context.
	/// </summary>
	public class DataPortalException : Exception
	{
		#region Constructors

		public DataPortalException(string message)
			: base(message)
		{
		}
		public DataPortalException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		#endregion
	}
}
