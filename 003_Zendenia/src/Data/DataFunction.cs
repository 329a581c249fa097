/*
 * The four basic data operations: create, read, update and delete.
 */
namespace Zendenia.Data
{
	public enum DataFunction
	{
		Create,

		Read,

		Update,

		Delete
	}
}
