namespace Zendenia.Security
{
	/// <summary>
	/// The decision of an authorization provider, with the merged validation result it rests on
	/// (null on the synchronous path, which runs no validators).
	/// </summary>
	public class AuthorizeResult
	{
		#region Properties

		public bool IsAuthorized { get; set; }
		public IdentityValidationResult ValidationResult { get; set; }

		#endregion
	}
}
