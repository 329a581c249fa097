/*
 * Relation names usable in log scope fetch and fetch-list criteria.
 */
namespace Zendenia.LogManager.Data.Relations
{
    public enum LogScopeRelation
    {
        LogScopeItems, 
        LogScopeItemsLogScope, 
        LogScopeItemsLogScopeItemCategories, 
        LogScopeItemsLogScopeItemCategoriesLogScopeItem
    }
}
