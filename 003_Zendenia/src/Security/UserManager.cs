/*
 * Loads and saves UserItems through an IUserProvider and finds the current principal through a
 * PrincipalManager. Each GetUserItemAsync overload narrows a principal to its identity and yields
 * null when any step is missing. Saving without a provider returns the item unchanged.
 */
using System;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	public class UserManager
	{
		#region Properties

		public IUserProvider UserProvider { get; set; }

		private PrincipalManager _PrincipalManager;
		public PrincipalManager PrincipalManager
		{
			get
			{
				// When no manager was set, every read falls back to
				// SystemContext.Current.PrincipalManager.
				if(_PrincipalManager != null)
					return _PrincipalManager;
				return SystemContext.Current.PrincipalManager;
			}
			set
			{
				_PrincipalManager = value;
			}
		}

		#endregion

		#region Methods

		public async Task<UserItem> GetUserItemAsync()
		{
			// When there is no current principal, this resolves to null through the overload
			// below.
			return await this.GetUserItemAsync(this.PrincipalManager.CurrentPrincipal).ConfigureAwait(false);
		}

		public async Task<UserItem> GetUserItemAsync(IPrincipal principal)
		{
			if(principal == null)
				return null;
			return await this.GetUserItemAsync(principal.Identity).ConfigureAwait(false);
		}

		public async Task<UserItem> GetUserItemAsync(IIdentity identity)
		{
			if (identity == null)
				return null;
			if (this.UserProvider == null)
				return null;
			// ConfigureAwait(false) keeps the continuation from resuming on the captured
			// synchronization context.
			return await this.UserProvider.GetUserItemAsync(identity).ConfigureAwait(false);
		}

		public async Task<UserItem> SaveUserItemAsync(UserItem item)
		{
			// Without a provider nothing is persisted, and the caller gets the same instance back.
			if (this.UserProvider == null)
				return item;
			return await this.UserProvider.SaveUserItemAsync(item).ConfigureAwait(false);
		}

		public override string ToString()
		{
			return "UserManager - Zendenia.Security.IUserProvider";
		}

		#endregion

		#region Constructors

		public UserManager(IUserProvider userProvider)
		{
			this.UserProvider = userProvider;
		}

		public UserManager(IUserProvider userProvider, PrincipalManager principalManager)
		{
			this.UserProvider = userProvider;
			this.PrincipalManager = principalManager;
		}

		#endregion
	}
}
