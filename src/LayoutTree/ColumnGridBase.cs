/*
 * An internal class with no members; it defines nothing yet.
 */
using System.Windows.Forms;
using System.Windows;
using System.Drawing.Printing;

namespace LayoutTree
{
    internal class ColumnGridBase
    {
    }
}
