namespace Zendenia.IO
{
	/// <summary>
	/// Progress of a read, write or copy: Position bytes (or chars) of Length done.
	/// </summary>
	public class FileProgress
	{
		public long Length { get; set; }
		public long Position { get; set; }
	}
}
