/*
 * An item that also has a settable ParentId and a settable DisplayPosition.
 */
namespace Zendenia.Data
{
	public interface IChildItem : IItem
	{
		#region Public Properties

		string ParentId { get; set; }
		int DisplayPosition { get; set; }

		#endregion
	}
}
