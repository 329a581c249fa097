/*
 * Lists three multiplicity values, and ZeroOrOne, at 0, is the default.
 */
namespace Zendenia.CodeGenerator
{
    public enum Multiplicity
    {
        ZeroOrOne = 0,
        One = 1,
        Many = 2
    }
}
