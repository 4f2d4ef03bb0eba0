/*
 * A class with no members; none of its imported namespaces are used.
 */
using System.Windows.Forms;

using Rendering;

namespace Markers
{
    class EmptyRecordB
    {
    }
}
