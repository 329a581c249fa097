using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.Net.Services.V1.Model
{
	/// <summary>
	/// Holds the lists of the web service's entities once they are loaded through the data portal.
	/// </summary>
	public class EntityCache
	{
		#region Properties

		public AuthorizationScopeCollection AuthorizationScopeCache { get; private set; }
		public AuthorizationScopeExportCollection AuthorizationScopeExportCache { get; private set; }
		public AuthorizationScopeResourceActionCollection AuthorizationScopeResourceActionCache { get; private set; }
		public AuthorizationScopeResourceActionClaimCollection AuthorizationScopeResourceActionClaimCache { get; private set; }
		public AuthorizationScopeResourceItemCollection AuthorizationScopeResourceItemCache { get; private set; }
		public AuthorizationScopeResourceItemClaimCollection AuthorizationScopeResourceItemClaimCache { get; private set; }
		public AuthorizationScopeUserCollection AuthorizationScopeUserCache { get; private set; }

		#endregion
		#region Methods

		/// <summary>
		/// Forgets every list, so the next load fetches it again.
		/// </summary>
		public void Clear()
		{
			this.AuthorizationScopeCache = null;
			this.AuthorizationScopeExportCache = null;
			this.AuthorizationScopeResourceActionCache = null;
			this.AuthorizationScopeResourceActionClaimCache = null;
			this.AuthorizationScopeResourceItemCache = null;
			this.AuthorizationScopeResourceItemClaimCache = null;
			this.AuthorizationScopeUserCache = null;
		}
		/// <summary>
		/// Loads the list of an entity unless it is loaded already; refresh loads it again.
		/// </summary>
		public async Task<AuthorizationScopeCollection> LoadAuthorizationScopeCacheAsync(bool refresh)
		{
			if (this.AuthorizationScopeCache == null || refresh)
				this.AuthorizationScopeCache = await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync().ConfigureAwait(false);
			return this.AuthorizationScopeCache;
		}
		public async Task<AuthorizationScopeExportCollection> LoadAuthorizationScopeExportCacheAsync(bool refresh)
		{
			if (this.AuthorizationScopeExportCache == null || refresh)
				this.AuthorizationScopeExportCache = await SystemContext.Current.DataPortal.AuthorizationScopeExportManager.GetItemsAsync().ConfigureAwait(false);
			return this.AuthorizationScopeExportCache;
		}
		public async Task<AuthorizationScopeResourceActionCollection> LoadAuthorizationScopeResourceActionCacheAsync(bool refresh)
		{
			if (this.AuthorizationScopeResourceActionCache == null || refresh)
				this.AuthorizationScopeResourceActionCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionManager.GetItemsAsync().ConfigureAwait(false);
			return this.AuthorizationScopeResourceActionCache;
		}
		public async Task<AuthorizationScopeResourceActionClaimCollection> LoadAuthorizationScopeResourceActionClaimCacheAsync(bool refresh)
		{
			if (this.AuthorizationScopeResourceActionClaimCache == null || refresh)
				this.AuthorizationScopeResourceActionClaimCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceActionClaimManager.GetItemsAsync().ConfigureAwait(false);
			return this.AuthorizationScopeResourceActionClaimCache;
		}
		public async Task<AuthorizationScopeResourceItemCollection> LoadAuthorizationScopeResourceItemCacheAsync(bool refresh)
		{
			if (this.AuthorizationScopeResourceItemCache == null || refresh)
				this.AuthorizationScopeResourceItemCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemManager.GetItemsAsync().ConfigureAwait(false);
			return this.AuthorizationScopeResourceItemCache;
		}
		public async Task<AuthorizationScopeResourceItemClaimCollection> LoadAuthorizationScopeResourceItemClaimCacheAsync(bool refresh)
		{
			if (this.AuthorizationScopeResourceItemClaimCache == null || refresh)
				this.AuthorizationScopeResourceItemClaimCache = await SystemContext.Current.DataPortal.AuthorizationScopeResourceItemClaimManager.GetItemsAsync().ConfigureAwait(false);
			return this.AuthorizationScopeResourceItemClaimCache;
		}
		public async Task<AuthorizationScopeUserCollection> LoadAuthorizationScopeUserCacheAsync(bool refresh)
		{
			if (this.AuthorizationScopeUserCache == null || refresh)
				this.AuthorizationScopeUserCache = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetItemsAsync().ConfigureAwait(false);
			return this.AuthorizationScopeUserCache;
		}

		#endregion
	}
}
