/*
 * One sort key: a field name and a settable Ascending flag.
 */
namespace Zendenia.Data
{
	public interface ISortItem
	{
		#region Public Properties

		string FieldName { get; }
		bool Ascending { get; set; }

		#endregion
	}
}
