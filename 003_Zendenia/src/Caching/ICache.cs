/*
 * Cache contract built on the System.Runtime.Caching CacheItem and CacheItemPolicy types. Lookups,
 * counts and removal all take a region name, and every call except GetCount also takes a key.
 */
using System.Runtime.Caching;

namespace Zendenia.Caching
{
	public interface ICache
	{
		#region Public Methods

		bool Contains(string key, string regionName);
		bool Add(CacheItem item, CacheItemPolicy policy);
		CacheItem AddOrGetExisting(CacheItem item, CacheItemPolicy policy);
		void AddOrUpdate(CacheItem item, CacheItemPolicy policy);
		CacheItem GetCacheItem(string key, string regionName);
		object GetCacheItemValue(string key, string regionName);
		long GetCount(string regionName);
		object Remove(string key, string regionName);

		#endregion
	}
}
