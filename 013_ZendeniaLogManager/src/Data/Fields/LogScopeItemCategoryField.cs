/*
 * Log scope item category fields, used as its managers' criteria field type.
 */
namespace Zendenia.LogManager.Data.Fields
{
	public enum LogScopeItemCategoryField
    {
        Category, 
        LogScopeItemId
    }
}
