/*
 * Relation names usable in log scope item category fetch criteria.
 */
namespace Zendenia.LogManager.Data.Relations
{
    public enum LogScopeItemCategoryRelation
    {
        LogScopeItem, 
        LogScopeItemLogScope, 
        LogScopeItemLogScopeItemCategories, 
        LogScopeItemLogScopeLogScopeItems
    }
}
