/*
 * Creates a zip file asynchronously; IZipFile is disposable, so callers should dispose it.
 */
using System.Threading.Tasks;

namespace Zendenia.IO.Compression
{
	public interface IZipFileFactory
	{
		#region Public Methods

		Task<IZipFile> CreateZipFileAsync();

		#endregion
	}
}
