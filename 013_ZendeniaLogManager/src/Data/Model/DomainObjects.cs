/*
 * Holds names for the three log domain objects; as const fields their values are compiled into
 * each caller.
 */
namespace Zendenia.LogManager.Data.Model
{
    public static class DomainObjects
    {
        public const string LogScope = "LogScope";
        public const string LogScopeItem = "LogScopeItem";
        public const string LogScopeItemCategory = "LogScopeItemCategory";
    }
}
