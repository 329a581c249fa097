using System.Net;

namespace Zendenia.Security
{
	/// <summary>
	/// Represents the response content from a WebApi token request.
	/// </summary>
	public class TokenResponse
	{
		/// <summary>
		/// Gets or sets the access token.
		/// </summary>
		public string AccessToken { get; set; }
		/// <summary>
		/// Gets or sets the error description of an unsuccessfull request.
		/// </summary>
		public string Error { get; set; }
		/// <summary>
		/// Gets or sets the number of seconds after wich the access token expires.
		/// </summary>
		public long ExpiresIn { get; set; }
		/// <summary>
		/// Gets or sets the reason phrase from the response.
		/// </summary>
		public string HttpErrorReason { get; set; }
		/// <summary>
		/// Gets or sets the status code from the response.
		/// </summary>
		public HttpStatusCode HttpErrorStatusCode { get; set; }
		/// <summary>
		/// Gets or sets the identity token.
		/// </summary>
		public string IdentityToken { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether the request was unsuccessfull or not.
		/// </summary>
		public bool IsError { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether an HTTP error occured or not.
		/// </summary>
		public bool IsHttpError { get; set; }
		/// <summary>
		/// Gets or sets the refresh token.
		/// </summary>
		public string RefreshToken { get; set; }
		/// <summary>
		/// Gets or sets the token type.
		/// </summary>
		public string TokenType { get; set; }
	}
}
