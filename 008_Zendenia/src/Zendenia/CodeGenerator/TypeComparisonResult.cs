/*
 * Four comparison outcomes with Equal as 0. The two nullable members differ only in order.
 */
namespace Zendenia.CodeGenerator
{
    public enum TypeComparisonResult
    {
        Equal = 0,
        NullableAndNotNullable = 1,
        NotNullableAndNullable = 2,
        NotEqual = 3
    }
}
