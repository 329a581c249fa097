/*
 * Declares a writer that emits one value at a time.
 */
namespace Zendenia.Serialization
{
	public interface IJsonWriter
	{
		#region Public Methods

		void WriteValue(object value);

		#endregion
	}
}
