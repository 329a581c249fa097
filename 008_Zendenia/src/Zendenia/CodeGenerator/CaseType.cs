/*
 * Defines two naming-case choices, with PascalCase as 0 and CamelCase as 1.
 */
namespace Zendenia.CodeGenerator
{
    public enum CaseType
    {
        PascalCase = 0,
        CamelCase = 1
    }
}
