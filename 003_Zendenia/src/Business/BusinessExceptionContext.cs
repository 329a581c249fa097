using System;
using Zendenia.Serialization;

namespace Zendenia.Business
{
	/// <summary>
	/// User-facing error details that can be carried as JSON separately from the exception itself.
	/// </summary>
	public class BusinessExceptionContext
	{
		#region Properties

		/// <summary>
		/// Gets or sets the user-friendly title for the exception
		/// </summary>
		public string Title {get; set;}

		/// <summary>
		/// Gets or sets the user-friendly description for the exception
		/// </summary>
		public string Message {get; set;}

		/// <summary>
		/// Gets or sets an application-specific error code.
		/// </summary>
		public string ErrorCode {get; set;}

		#endregion

		#region Public

		/// <summary>
		/// Copies only the title, message and error code, so the inner exception and stack trace
		/// are not carried over. Throws when the exception is null.
		/// </summary>
		public static BusinessExceptionContext CreateContext(BusinessException exception)
		{
			if (exception == null)
				throw new ArgumentNullException("exception");

			var item = new BusinessExceptionContext();
			item.Title = exception.Title;
			item.Message = exception.Message;
			item.ErrorCode = exception.ErrorCode;
			return item;
		}

		/// <summary>
		/// Deserializes a JSON document.
		/// </summary>
		public static BusinessExceptionContext Deserialize(string value)
		{
			return Deserialize(value, default(BusinessExceptionContext));
		}

		/// <summary>
		/// Deserializes a JSON document.
		/// </summary>
		public static BusinessExceptionContext Deserialize(string value, BusinessExceptionContext defaultValue)
		{
			// Returns the given default (null unless one is supplied) instead of throwing when the
			// JSON cannot be read.
			return SerializerManager.Current.TryDeserialize<BusinessExceptionContext>(value, () => defaultValue);
		}

		#endregion
	}
}
