/*
 * Lists four relation kinds, and ParentChild, at 0, is the default.
 */
namespace Zendenia.CodeGenerator
{
    public enum RelationType
    {
        ParentChild = 0,
        ChildParent = 1,
        ManyToMany = 2,
        OneToOne = 3
    }
}
