using System;
using System.IO;
using System.Threading.Tasks;

namespace Zendenia.IO.Compression
{
	/// <summary>
	/// Provides methods for saving a set of entries to a zip archive.
	/// </summary>
	public interface IZipFile : IDisposable
	{
		#region Public Methods

		/// <summary>
		/// Adds an entry by reading the given stream.
		/// </summary>
		Task<IZipEntry> AddEntryAsync(string entryName, Stream stream);

		/// <summary>
		/// Saves a zip archive.
		/// </summary>
		/// <param name="outputStream"></param>
		/// <returns></returns>
		Task SaveAsync(Stream outputStream);

		/// <summary>
		/// Saves a zip archive to a file.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		Task SaveAsync(string fileName);

		#endregion
	}
}
