/*
 * Three comparison choices, for domain, data-store or both properties, valued 0 to 2.
 */
namespace Zendenia.CodeGenerator
{
    public enum TypeComparison
    {
        CompareDomainProperty = 0,
        CompareDataStoreProperty = 1,
        CompareDomainAndDataStoreProperty = 2
    }
}
