/*
 * Adds a long position and an int length to the inherited path.
 */
namespace Zendenia.IO.Data
{
	public class ReadFileContext : ItemContext
	{
		#region ReadFileContext

		public long Position { get; set; }
		public int Length { get; set; }

		#endregion
	}
}
