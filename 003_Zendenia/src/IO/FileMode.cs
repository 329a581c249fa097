/*
 * File open modes with the fixed values 0 through 5.
 */
namespace Zendenia.IO
{
	public enum FileMode
	{
		CreateNew = 0,
		Create = 1,
		Open = 2,
		OpenOrCreate = 3,
		Truncate = 4,
		Append = 5
	}
}
