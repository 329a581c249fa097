using System;

namespace Zendenia.Business
{
	/// <summary>
	/// This exception should be thrown when an operation breaks a business rule; its title,
	/// message and error code are meant for the user.
	/// </summary>
	public class BusinessException : Exception
	{
		public string Title { get; set; }
		public string ErrorCode { get; set; }
		public string GetMessageResolved()
		{
			if (!string.IsNullOrWhiteSpace(this.Message))
				return this.Message;
			return Zendenia.Resources.ResourceKeyManager.Current.BusinessExceptionMessage;
		}

		#region Constructors

		public BusinessException()
		{
		}
		public BusinessException(BusinessExceptionContext context)
			: base(context?.Message)
		{
			this.Title = context?.Title;
			this.ErrorCode = context?.ErrorCode;
		}
		public BusinessException(string message)
			: base(message)
		{
		}
		public BusinessException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		#endregion
	}
}
