/*
 * Exposes the reader's current JSON path and the value read there.
 */
namespace Zendenia.Serialization
{
	public interface IJsonReader
	{
		#region Public Properties

		string Path { get; }
		object Value { get; }

		#endregion
	}
}
