/*
 * Creates a single item or a list for a named resource, each returned as object.
 */
namespace Zendenia.Data
{
	public interface IResourceFactory
	{
		#region Public Methods

		object CreateItem(string resource, DataRowState? dataRowState);
		object CreateItems(string resource);

		#endregion
	}
}
