/*
 * Relation names usable in log scope item fetch criteria.
 */
namespace Zendenia.LogManager.Data.Relations
{
    public enum LogScopeItemRelation
    {
        LogScope, 
        LogScopeItemCategories, 
        LogScopeLogScopeItems, 
        LogScopeItemCategoriesLogScopeItem
    }
}
