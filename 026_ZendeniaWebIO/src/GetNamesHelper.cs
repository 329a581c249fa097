using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zendenia.IO;
using Zendenia.IO.Data;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Gets the names of the files and folders that a GetNamesContext in JSON asks for.
	/// </summary>
	public static class GetNamesHelper
	{
		#region Static methods

		/// <summary>Gets the storage paths of the file system entries.</summary>
		/// <param name="storage">The storage of the store.</param>
		/// <param name="context">A <see cref="GetNamesContext"/> as a JSON document.</param>
		public static async Task<IEnumerable<string>> GetNamesAsync(IStorage storage, string context)
		{
			var criteria = Zendenia.Serialization.SerializerManager.Current.Deserialize<GetNamesContext>(context);
			var names = await storage.GetFileSystemEntryNamesAsync(criteria.Path, criteria.SearchPattern, criteria.SearchOption, CancellationToken.None);
			return names.Select(o => storage.GetStoragePath(o)).ToList();
		}

		#endregion
	}
}
