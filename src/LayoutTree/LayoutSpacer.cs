/*
 * An internal class with no members; it holds no spacing data yet.
 */
namespace LayoutTree
{
    internal class LayoutSpacer
    {
    }
}
