/*
 * Holds one in-memory collection per configuration entity type and builds a keyed dictionary over
 * each collection on first lookup. Callers fill a collection through its Load method, which keeps
 * an existing collection unless a refresh is asked for. Assigning a collection through its
 * property drops the matching dictionary, so the next Index read or Find call rebuilds it from the
 * new contents. Find methods go through the Index properties and return null both when the key is
 * absent and when no collection is loaded. Clear sets every collection to null, which also drops
 * every dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Collections;
namespace Zendenia.AuthorizationManager.UI.Entities.ConfigModel
{
	/// <summary>Represents an entity cache.</summary>
	public class EntityCache : Zendenia.UI.Entities.EntityCacheBase
	{
		#region Cache Properties

		/// <summary>
		/// Written only through the property setter, so its index field is always reset in the same
		/// step.
		/// </summary>
		private UserConfigurationCollection _UserConfigurationCache;
		/// <summary>Gets the UserConfiguration cache.</summary>
		public UserConfigurationCollection UserConfigurationCache { get { return _UserConfigurationCache; } private set { _UserConfigurationCache = value; _UserConfigurationIndex = null; this.OnPropertyChanged("UserConfigurationCache"); } }

		private ServerConnectionCollection _ServerConnectionCache;
		/// <summary>Gets the ServerConnection cache.</summary>
		public ServerConnectionCollection ServerConnectionCache { get { return _ServerConnectionCache; } private set { _ServerConnectionCache = value; _ServerConnectionIndex = null; this.OnPropertyChanged("ServerConnectionCache"); } }

		/// <summary>
		/// Unlike the id-keyed caches, this collection is indexed by each item's Name (see
		/// ResourceOptionIndex).
		/// </summary>
		private ResourceOptionCollection _ResourceOptionCache;
		/// <summary>Gets the ResourceOption cache.</summary>
		public ResourceOptionCollection ResourceOptionCache { get { return _ResourceOptionCache; } private set { _ResourceOptionCache = value; _ResourceOptionIndex = null; this.OnPropertyChanged("ResourceOptionCache"); } }

		private ActionOptionCollection _ActionOptionCache;
		/// <summary>Gets the ActionOption cache.</summary>
		public ActionOptionCollection ActionOptionCache { get { return _ActionOptionCache; } private set { _ActionOptionCache = value; _ActionOptionIndex = null; this.OnPropertyChanged("ActionOptionCache"); } }

		private AuthorizationContextCollection _AuthorizationContextCache;
		/// <summary>Gets the AuthorizationContext cache.</summary>
		public AuthorizationContextCollection AuthorizationContextCache { get { return _AuthorizationContextCache; } private set { _AuthorizationContextCache = value; _AuthorizationContextIndex = null; this.OnPropertyChanged("AuthorizationContextCache"); } }

		/// <summary>
		/// Claim ids are long, so this cache's index uses long keys while the other id-keyed caches
		/// use int.
		/// </summary>
		private ClaimCollection _ClaimCache;
		/// <summary>Gets the Claim cache.</summary>
		public ClaimCollection ClaimCache { get { return _ClaimCache; } private set { _ClaimCache = value; _ClaimIndex = null; this.OnPropertyChanged("ClaimCache"); } }

		private FilterContextCollection _FilterContextCache;
		/// <summary>Gets the FilterContext cache.</summary>
		public FilterContextCollection FilterContextCache { get { return _FilterContextCache; } private set { _FilterContextCache = value; _FilterContextIndex = null; this.OnPropertyChanged("FilterContextCache"); } }

		#endregion
		#region Index Properties

		/// <summary>
		/// Null until the first read of UserConfigurationIndex after a load, and set back to null
		/// whenever the cache is replaced.
		/// </summary>
		private Dictionary<int, UserConfiguration> _UserConfigurationIndex;
		/// <summary>Gets an index for the UserConfiguration cache.</summary>
		public Dictionary<int, UserConfiguration> UserConfigurationIndex { get { if (_UserConfigurationIndex == null) { if (this.UserConfigurationCache != null) this.UserConfigurationIndex = this.UserConfigurationCache.ToDictionary(o => o.UserConfigurationId.Value, true); } return _UserConfigurationIndex; } private set { _UserConfigurationIndex = value; this.OnPropertyChanged("UserConfigurationIndex"); } }

		private Dictionary<int, ServerConnection> _ServerConnectionIndex;
		/// <summary>Gets an index for the ServerConnection cache.</summary>
		public Dictionary<int, ServerConnection> ServerConnectionIndex { get { if (_ServerConnectionIndex == null) { if (this.ServerConnectionCache != null) this.ServerConnectionIndex = this.ServerConnectionCache.ToDictionary(o => o.ServerConnectionId.Value, true); } return _ServerConnectionIndex; } private set { _ServerConnectionIndex = value; this.OnPropertyChanged("ServerConnectionIndex"); } }

		private Dictionary<string, ResourceOption> _ResourceOptionIndex;
		/// <summary>Gets an index for the ResourceOption cache.</summary>
		public Dictionary<string, ResourceOption> ResourceOptionIndex { get { if (_ResourceOptionIndex == null) { if (this.ResourceOptionCache != null) this.ResourceOptionIndex = this.ResourceOptionCache.ToDictionary(o => o.Name, true); } return _ResourceOptionIndex; } private set { _ResourceOptionIndex = value; this.OnPropertyChanged("ResourceOptionIndex"); } }

		private Dictionary<string, ActionOption> _ActionOptionIndex;
		/// <summary>Gets an index for the ActionOption cache.</summary>
		public Dictionary<string, ActionOption> ActionOptionIndex { get { if (_ActionOptionIndex == null) { if (this.ActionOptionCache != null) this.ActionOptionIndex = this.ActionOptionCache.ToDictionary(o => o.Name, true); } return _ActionOptionIndex; } private set { _ActionOptionIndex = value; this.OnPropertyChanged("ActionOptionIndex"); } }

		private Dictionary<int, AuthorizationContext> _AuthorizationContextIndex;
		/// <summary>Gets an index for the AuthorizationContext cache.</summary>
		public Dictionary<int, AuthorizationContext> AuthorizationContextIndex { get { if (_AuthorizationContextIndex == null) { if (this.AuthorizationContextCache != null) this.AuthorizationContextIndex = this.AuthorizationContextCache.ToDictionary(o => o.AuthorizationContextId.Value, true); } return _AuthorizationContextIndex; } private set { _AuthorizationContextIndex = value; this.OnPropertyChanged("AuthorizationContextIndex"); } }

		private Dictionary<long, Claim> _ClaimIndex;
		/// <summary>Gets an index for the Claim cache.</summary>
		public Dictionary<long, Claim> ClaimIndex { get { if (_ClaimIndex == null) { if (this.ClaimCache != null) this.ClaimIndex = this.ClaimCache.ToDictionary(o => o.ClaimId.Value, true); } return _ClaimIndex; } private set { _ClaimIndex = value; this.OnPropertyChanged("ClaimIndex"); } }

		private Dictionary<int, FilterContext> _FilterContextIndex;
		/// <summary>Gets an index for the FilterContext cache.</summary>
		public Dictionary<int, FilterContext> FilterContextIndex { get { if (_FilterContextIndex == null) { if (this.FilterContextCache != null) this.FilterContextIndex = this.FilterContextCache.ToDictionary(o => o.FilterContextId.Value, true); } return _FilterContextIndex; } private set { _FilterContextIndex = value; this.OnPropertyChanged("FilterContextIndex"); } }

		#endregion
		#region Methods
		
		/// <summary>Clears the cache.</summary>
		public void Clear()
		{
			// Each assignment goes through a cache setter, so each one also drops its index and
			// raises its own change notification, seven in all and in this order.
			this.UserConfigurationCache = null;
			this.ServerConnectionCache = null;
			this.ResourceOptionCache = null;
			this.ActionOptionCache = null;
			this.AuthorizationContextCache = null;
			this.ClaimCache = null;
			this.FilterContextCache = null;
		}

		/// <summary>Loads the UserConfiguration cache with the sepecified data.</summary>
		public void LoadUserConfigurationCache(UserConfigurationCollection item)
		{
			// Passes refresh as false, so a collection loaded earlier is kept and this item is
			// ignored.
			this.LoadUserConfigurationCache(item, false);
		}

		/// <summary>Loads the UserConfiguration cache with the sepecified data.</summary>
		public void LoadUserConfigurationCache(UserConfigurationCollection item, bool refresh)
		{
			// Replaces the cache only when none is loaded yet or refresh is true. The
			// non-short-circuit | evaluates both operands, which has no side effect here. Passing
			// null with refresh true empties this cache and its index, while null without refresh
			// changes nothing once a collection is loaded. Example: load A, then load B without
			// refresh, and the cache stays A. Load B with refresh, and it becomes B, so the next
			// lookup indexes B.
			if (this.UserConfigurationCache == null | refresh) this.UserConfigurationCache = item;
		}

		/// <summary>Loads the ServerConnection cache with the sepecified data.</summary>
		public void LoadServerConnectionCache(ServerConnectionCollection item)
		{
			this.LoadServerConnectionCache(item, false);
		}

		/// <summary>Loads the ServerConnection cache with the sepecified data.</summary>
		public void LoadServerConnectionCache(ServerConnectionCollection item, bool refresh)
		{
			// Same keep-or-replace rule as LoadUserConfigurationCache(item, refresh).
			if (this.ServerConnectionCache == null | refresh) this.ServerConnectionCache = item;
		}

		/// <summary>Loads the ResourceOption cache with the sepecified data.</summary>
		public void LoadResourceOptionCache(ResourceOptionCollection item)
		{
			this.LoadResourceOptionCache(item, false);
		}

		/// <summary>Loads the ResourceOption cache with the sepecified data.</summary>
		public void LoadResourceOptionCache(ResourceOptionCollection item, bool refresh)
		{
			if (this.ResourceOptionCache == null | refresh) this.ResourceOptionCache = item;
		}

		/// <summary>Loads the ActionOption cache with the sepecified data.</summary>
		public void LoadActionOptionCache(ActionOptionCollection item)
		{
			this.LoadActionOptionCache(item, false);
		}

		/// <summary>Loads the ActionOption cache with the sepecified data.</summary>
		public void LoadActionOptionCache(ActionOptionCollection item, bool refresh)
		{
			if (this.ActionOptionCache == null | refresh) this.ActionOptionCache = item;
		}

		/// <summary>Loads the AuthorizationContext cache with the sepecified data.</summary>
		public void LoadAuthorizationContextCache(AuthorizationContextCollection item)
		{
			this.LoadAuthorizationContextCache(item, false);
		}

		/// <summary>Loads the AuthorizationContext cache with the sepecified data.</summary>
		public void LoadAuthorizationContextCache(AuthorizationContextCollection item, bool refresh)
		{
			if (this.AuthorizationContextCache == null | refresh) this.AuthorizationContextCache = item;
		}

		/// <summary>Loads the Claim cache with the sepecified data.</summary>
		public void LoadClaimCache(ClaimCollection item)
		{
			this.LoadClaimCache(item, false);
		}

		/// <summary>Loads the Claim cache with the sepecified data.</summary>
		public void LoadClaimCache(ClaimCollection item, bool refresh)
		{
			// Same rule: the first load wins unless refresh is true.
			if (this.ClaimCache == null | refresh) this.ClaimCache = item;
		}

		/// <summary>Loads the FilterContext cache with the sepecified data.</summary>
		public void LoadFilterContextCache(FilterContextCollection item)
		{
			this.LoadFilterContextCache(item, false);
		}

		/// <summary>Loads the FilterContext cache with the sepecified data.</summary>
		public void LoadFilterContextCache(FilterContextCollection item, bool refresh)
		{
			if (this.FilterContextCache == null | refresh) this.FilterContextCache = item;
		}

		/// <summary>Returns the UserConfiguration with the specified key.</summary>
		public UserConfiguration FindUserConfiguration(int userConfigurationId)
		{
			// Reading the index property here builds the dictionary on the first call after a
			// load. A null index means no collection is loaded, and the caller sees that the same
			// way as a missing key.
			if (this.UserConfigurationIndex == null) return null;
			UserConfiguration item;
			// TryGetValue avoids the KeyNotFoundException that the indexer would throw for an
			// absent id.
			if (this.UserConfigurationIndex.TryGetValue(userConfigurationId, out item)) return item;
			return null;
		}

		/// <summary>Returns the ServerConnection with the specified key.</summary>
		public ServerConnection FindServerConnection(int serverConnectionId)
		{
			if (this.ServerConnectionIndex == null) return null;
			ServerConnection item;
			if (this.ServerConnectionIndex.TryGetValue(serverConnectionId, out item)) return item;
			return null;
		}

		/// <summary>Returns the ResourceOption with the specified key.</summary>
		public ResourceOption FindResourceOption(string name)
		{
			// Works the same as FindUserConfiguration but looks up by name. A null name makes
			// Dictionary.TryGetValue throw ArgumentNullException instead of returning null.
			if (this.ResourceOptionIndex == null) return null;
			ResourceOption item;
			if (this.ResourceOptionIndex.TryGetValue(name, out item)) return item;
			return null;
		}

		/// <summary>Returns the ActionOption with the specified key.</summary>
		public ActionOption FindActionOption(string name)
		{
			// Same name lookup as FindResourceOption, with the same null-name rule.
			if (this.ActionOptionIndex == null) return null;
			ActionOption item;
			if (this.ActionOptionIndex.TryGetValue(name, out item)) return item;
			return null;
		}

		/// <summary>Returns the AuthorizationContext with the specified key.</summary>
		public AuthorizationContext FindAuthorizationContext(int authorizationContextId)
		{
			if (this.AuthorizationContextIndex == null) return null;
			AuthorizationContext item;
			if (this.AuthorizationContextIndex.TryGetValue(authorizationContextId, out item)) return item;
			return null;
		}

		/// <summary>Returns the Claim with the specified key.</summary>
		public Claim FindClaim(long claimId)
		{
			// Same lazy index and null-on-miss behaviour as the other Find methods, with a long
			// key.
			if (this.ClaimIndex == null) return null;
			Claim item;
			if (this.ClaimIndex.TryGetValue(claimId, out item)) return item;
			return null;
		}

		/// <summary>Returns the FilterContext with the specified key.</summary>
		public FilterContext FindFilterContext(int filterContextId)
		{
			if (this.FilterContextIndex == null) return null;
			FilterContext item;
			if (this.FilterContextIndex.TryGetValue(filterContextId, out item)) return item;
			return null;
		}

		#endregion
	}
}
