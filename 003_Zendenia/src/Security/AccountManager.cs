/*
 * Wraps the IAccountProvider given at construction and forwards password-reset requests to it. The
 * class holds no other state, so every call goes straight to whatever provider the property holds
 * at that moment.
 */
using System;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

using Zendenia.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using Zendenia.Xml;
using Zendenia.Collections;

namespace Zendenia.Security
{
	public class AccountManager
	{
		#region Properties

		public IAccountProvider AccountProvider { get; set; }

		#endregion

		#region Methods		

		public async Task SendResetPasswordEmailAsync(string email)
		{
			// The provider is read at call time, so assigning a new AccountProvider after
			// construction redirects later reset requests. ConfigureAwait(false) keeps the
			// continuation off the caller's synchronization context.
			await AccountProvider.SendResetPasswordEmailAsync(email).ConfigureAwait(false);
		}

		#endregion

		#region Overridden Methods

		public override string ToString()
		{
			return "AccountManager - IAccountProvider";
		}

		#endregion

		#region Constructors

		public AccountManager(IAccountProvider accountProvider)
		{
			this.AccountProvider = accountProvider;
		}

		#endregion
	}
}
