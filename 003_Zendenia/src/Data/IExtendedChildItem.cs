/*
 * A child item with settable Code, Description and GroupName strings.
 */
namespace Zendenia.Data
{
	public interface IExtendedChildItem : IChildItem
	{
		#region Public Properties

		string Code { get; set; }

		string Description { get; set; }

		string GroupName { get; set; }

		#endregion
	}
}
