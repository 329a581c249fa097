/*
 * Runs all validators in the collection concurrently and combines their results, optionally
 * caching the combined result per identity name. The name from PrincipalManager decides whether
 * the cache is used, and ValidationResultCachePolicy decides what is stored. The lock guards the
 * lazily created dictionary.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	public class IdentityValidatorCollection : Collection<IIdentityValidator>
	{
		#region Public

		public IdentityValidationResultCachePolicy ValidationResultCachePolicy { get; set; }

		/// <summary>
		/// Inserts the items of a collection into the collection.
		/// </summary>
		/// <param name="items">An <see cref="IEnumerable{T}"/> of items to add to the collection.</param>
		public void AddRange(IEnumerable<IIdentityValidator> items)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				// Null validators are dropped here.
				if (item != null)
					Add(item);
			}
		}

		public async Task<IdentityValidationResult> GetValidationResultAsync(IPrincipal principal)
		{
			return await GetValidationResultAsync(principal?.Identity);
		}
		public async Task<IdentityValidationResult> GetValidationResultAsync(IIdentity identity)
		{
			// With no validators the result is Valid with empty claims and parameters. It is built
			// fresh on each call and never cached.
			if (Count == 0)
				return new IdentityValidationResult
				{
					IdentityStatus = IdentityStatus.Valid,
					Claims = new Security.ClaimCollection(),
					ObjectParameters = new Data.ObjectParameterCollection(),
				};

			var key = SystemContext.Current.PrincipalManager.GetIdentityName(identity);
			// A blank name cannot serve as a cache key, so such identities are validated on every
			// call.
			if (String.IsNullOrWhiteSpace(key))
				return await GetValidationResultAsync(identity, this);

			if (ValidationResultCachePolicy == IdentityValidationResultCachePolicy.None)
			{
				var result = await GetValidationResultAsync(identity, this);
				return result;
			}

			// The lookup takes the same lock as writes, but two concurrent misses for the
			// same key both run the validators.
			IdentityValidationResult cachedResult;
			lock (_Mutex)
			{
				if (ValidationResultIndex.TryGetValue(key, out cachedResult))
					return cachedResult;
			}

			var tempResult = await GetValidationResultAsync(identity, this);
			// Under any policy other than None, a Valid result is stored; other statuses are
			// stored only under All.
			if (tempResult.IdentityStatus == IdentityStatus.Valid || ValidationResultCachePolicy == IdentityValidationResultCachePolicy.All)
			{
				lock (_Mutex)
				{
					// Another call may have stored this key since the lookup. The first stored
					// result is kept, and later ones are only returned.
					if (!ValidationResultIndex.ContainsKey(key))
						ValidationResultIndex.Add(key, tempResult);
				}
			}
			return tempResult;
		}

		#endregion

		#region Private

		private readonly object _Mutex = new object();
		private Lazy<Dictionary<string, IdentityValidationResult>> _ValidationResultIndex = new Lazy<Dictionary<string, IdentityValidationResult>>(GetValidationResultIndex);

		private Dictionary<string, IdentityValidationResult> ValidationResultIndex
		{
			get { return _ValidationResultIndex.Value; }
		}
		private static Dictionary<string, IdentityValidationResult> GetValidationResultIndex()
		{
			// Keys compare ordinally and ignore case, so the names Bob and BOB share one entry.
			return new Dictionary<string, IdentityValidationResult>(StringComparer.OrdinalIgnoreCase);
		}

		private static async Task<IdentityValidationResult> GetValidationResultAsync(IIdentity identity, IdentityValidatorCollection userValidators)
		{
			var results = IdentityValidationResultCollection.Create(userValidators.Count);
			var tasks = new List<Task>();
			for (var i = 0; i < userValidators.Count; i++)
			{
				var item = userValidators[i];
				// Each task writes only its own slot, so results keep validator order however the
				// tasks finish. If any ValidateAsync throws, WhenAll rethrows and nothing is
				// cached.
				tasks.Add(ProcessAsync(item, identity, results, i));
			}
			await Task.WhenAll(tasks);
			return results.GetResult();
		}

		private static async Task ProcessAsync(IIdentityValidator item, IIdentity identity, IdentityValidationResultCollection results, int index)
		{
			var result = await item.ValidateAsync(identity);
			results[index] = result;
		}

		#endregion
	}
}
