namespace Zendenia.IO.Compression
{
	/// <summary>
	/// Only the uncompressed size is exposed.
	/// </summary>
	public interface IZipEntry
	{
		#region Public Properties

		/// <summary>Returns the uncompressed size of the entry archive.
		/// </summary>
		/// <remarks>
		/// This is valid only after the zip entry has been read.
		/// </remarks>
		long UncompressedSize { get; }

		#endregion
	}
}
