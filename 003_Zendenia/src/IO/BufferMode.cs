namespace Zendenia.IO
{
	public enum BufferMode
	{
		/// <summary>
		/// Uses the current buffer size, only valid if the underlying file is chunked (e.g. <see cref="Windows.Storage.IStorageFile"/>).
		/// </summary>
		DefaultBufferSize,
		/// <summary>
		/// StreamLength is the option not limited to chunked files.
		/// </summary>
		StreamLength
	}
}
