/*
 * Names the file system operations, from Copy to WriteStream.
 */
namespace Zendenia.IO
{
	public enum FileSystemOperation
	{
		Copy,
		Create,
		Delete,
		Exists,
		Flush,
		GetItem,
		GetItems,
		GetNames,
		GetSize,
		Move,
		Read,
		WriteBuffer,
		WriteStream
	}
}
