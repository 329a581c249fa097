/*
 * Carries a TokenResponse to event handlers; the protected setter limits changes to the
 * constructor and subclasses.
 */
using System;

namespace Zendenia.Security
{
	public class TokenResponseEventArgs : EventArgs
	{
		#region Properties

		public TokenResponse TokenResponse { get; protected set; }

		#endregion

		#region Constructors

		public TokenResponseEventArgs(TokenResponse tokenResponse)
		{
			this.TokenResponse = tokenResponse;
		}

		#endregion
	}
}
