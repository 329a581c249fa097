using System.Threading.Tasks;
using Zendenia.IO;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Creates a storage over the local file system, rooted at the store's RootPath.
	/// </summary>
	public class FileSystemStorageFactory : IStorageFactory
	{
		#region IStorageFactory

		public Task<IStorage> CreateAsync(Store store)
		{
			return Task.FromResult<IStorage>(new FileSystemStorage(store.RootPath));
		}

		#endregion
	}
}
