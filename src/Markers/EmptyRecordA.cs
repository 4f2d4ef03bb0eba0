/*
 * A class with no members; none of its imported namespaces are used.
 */
using System.Windows.Forms;

using ScaledControlsExtra;

namespace Markers
{
    class EmptyRecordA
    {
    }
}
