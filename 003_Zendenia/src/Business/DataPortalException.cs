using System;

namespace Zendenia.Business
{
	/// <summary>
	/// The exception of a failed data portal operation; DataPortalManager.GetDataPortalException
	/// builds its message from the context.
	/// </summary>
	public class DataPortalException : Exception
	{
		/// <summary>
		/// Gets the object whose operation failed, when one was given.
		/// </summary>
		public object SourceObject { get; private set; }

		#region Constructors

		public DataPortalException(string message)
			: base(message)
		{
		}
		public DataPortalException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		public DataPortalException(string message, Exception innerException, object sourceObject)
			: base(message, innerException)
		{
			this.SourceObject = sourceObject;
		}

		#endregion
	}
}
