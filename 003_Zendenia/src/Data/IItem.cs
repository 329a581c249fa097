/*
 * The base item, with read-only Id and Name strings.
 */
namespace Zendenia.Data
{
	public interface IItem
	{
		#region Public Properties

		string Id { get; }
		string Name { get; }

		#endregion
	}
}
