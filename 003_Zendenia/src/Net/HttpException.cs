/*
 * Carries an HTTP failure as an exception together with its status code, and supplies a message
 * that falls back to a resource text when none was given.
 */
using System;
using System.Net;
using Zendenia.Resources;

namespace Zendenia.Net
{
	///----------------------------------------
	/// <summary>
	/// Represents an HTTP exception. Also see <see cref="ProtocolViolationException"/>.
	/// </summary>
	///----------------------------------------
	public class HttpException : Exception
	{
		///--------------------------------------------------------------------------------
		/// <summary>Gets or sets the HTTP status code.</summary>
		///--------------------------------------------------------------------------------
		public HttpStatusCode StatusCode { get; set; }
		/// <summary>
		/// Returns Message when it holds visible text, and otherwise the HttpExceptionMessage
		/// resource from the current ResourceKeyManager.
		/// </summary>
		public string GetMessageResolved()
		{
			if (!string.IsNullOrWhiteSpace(this.Message))
				return this.Message;
			return ResourceKeyManager.Current.HttpExceptionMessage;
		}

		/// <summary>
		/// Only the constructor that takes a message and a status code sets StatusCode. The others
		/// leave it at the enum's default value of zero.
		/// </summary>
		public HttpException() : base() { }
		public HttpException(string message) : base(message) { }
		public HttpException(string message, HttpStatusCode statusCode) : base(message)
		{
			this.StatusCode = statusCode;
		}
		public HttpException(string message, Exception innerException) : base(message, innerException) { }
	}
}
