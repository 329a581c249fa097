using System;
using Zendenia.Resources;

namespace Zendenia.Business
{
	/// <summary>
	/// This exception should be thrown when an operation breaks a business rule; its title and
	/// message are meant for the user.
	/// </summary>
	public class BusinessException : Exception
	{
		public string Title { get; set; }
		public string ErrorCode { get; set; }

		/// <summary>
		/// There is no title text of its own, so an exception without a title shows the title of
		/// an unexpected error.
		/// </summary>
		public string GetTitleResolved()
		{
			if (!string.IsNullOrWhiteSpace(this.Title))
				return this.Title;
			return ResourceKeyManager.Current.UnexpectedExceptionTitle;
		}

		#region Constructors

		/// <summary>
		/// The message is the localized BusinessExceptionMessage text.
		/// </summary>
		public BusinessException()
			: base(ResourceKeyManager.Current.BusinessExceptionMessage)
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

		#endregion
	}
}
