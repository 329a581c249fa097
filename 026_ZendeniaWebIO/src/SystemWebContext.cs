using System;
using System.Threading.Tasks;
using Zendenia.IO;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Runs a store operation that takes its criteria as a JSON document on the store's storage.
	/// </summary>
	public class SystemWebContext
	{
		#region Static properties

		static volatile SystemWebContext _Current;

		public static SystemWebContext Current
		{
			get
			{
				if (SystemWebContext._Current == null)
				{
					lock (_Mutex)
					{
						if (SystemWebContext._Current == null)
							SystemWebContext._Current = new SystemWebContext();
					}
				}
				return SystemWebContext._Current;
			}
			set
			{
				lock (_Mutex)
				{
					SystemWebContext._Current = value;
				}
			}
		}

		#endregion
		#region Methods

		/// <summary>Gets items from the storage of the specified store.</summary>
		/// <param name="storeId">The store identifier.</param>
		/// <param name="context">The criteria as a JSON document.</param>
		/// <param name="getItemsAsync">The operation that gets the items from a storage and the criteria.</param>
		public async Task<T> GetItemsAsync<T>(string storeId, string context, Func<IStorage, string, Task<T>> getItemsAsync)
		{
			var storage = await SystemContext.Current.FileSystemContext.GetStorageAsync(storeId);
			return await getItemsAsync(storage, context);
		}

		#endregion
		#region Private

		static readonly object _Mutex = new object();

		#endregion
	}
}
