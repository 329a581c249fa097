/*
 * Lists three spatial modes with explicit values, and Binary, at 0, is the default.
 */
namespace Zendenia.CodeGenerator
{
    public enum SpatialMode
    {
        Binary = 0,
        Gml = 1,
        Text = 2
    }
}
