/*
 * Carries an optional title alongside the exception message, and resolves both to
 * resource-provided defaults when they are blank.
 */
using System;

namespace Zendenia.Security
{
	/// <summary>
	/// This exception should be thrown when a user attempts to perform an operation that he/she is not authorized to perform.
	/// </summary>
	public class UnauthorizedException : Exception
	{
		public string Title { get; set; }
		/// <summary>
		/// Whitespace-only messages count as blank and fall back to the current resource text.
		/// </summary>
		public string GetMessageResolved()
		{
			if (!string.IsNullOrWhiteSpace(this.Message))
				return this.Message;
			return Zendenia.Resources.ResourceKeyManager.Current.UnauthorizedExceptionMessage;
		}
		/// <summary>
		/// Title is null unless set directly or through the context constructor; blank titles use
		/// the resource default.
		/// </summary>
		public string GetTitleResolved()
		{
			if (!string.IsNullOrWhiteSpace(this.Title))
				return this.Title;
			return Zendenia.Resources.ResourceKeyManager.Current.UnauthorizedExceptionTitle;
		}

		#region Constructors

		public UnauthorizedException()
		{
		}
		/// <summary>
		/// A null context is accepted and leaves both message and title null.
		/// </summary>
		public UnauthorizedException(UnauthorizedExceptionContext context)
			: base(context?.Message)
		{
			this.Title = context?.Title;
		}
		public UnauthorizedException(string message)
			: base(message)
		{
		}
		public UnauthorizedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		#endregion
	}
}
