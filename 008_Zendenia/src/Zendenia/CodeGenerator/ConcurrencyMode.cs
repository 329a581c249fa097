/*
 * Defines two concurrency settings, and None, at 0, is the default value.
 */
namespace Zendenia.CodeGenerator
{
    public enum ConcurrencyMode
    {
        None = 0,
        Fixed = 1
    }
}
