/*
 * Adds a long position and a byte buffer to the inherited path.
 */
namespace Zendenia.IO.Data
{
	public class WriteFileContext : ItemContext
	{
		#region WriteFileContext

		public long Position { get; set; }
		public byte[] Buffer { get; set; }

		#endregion
	}
}
