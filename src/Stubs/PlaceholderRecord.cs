/*
 * A class with no members; its import is not used.
 */
using System.Windows.Forms;

namespace Stubs
{
    class PlaceholderRecord
    {
    }
}
