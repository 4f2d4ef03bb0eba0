/*
 * Renderer whose Render returns an empty string for every shape.
 */
using System.Windows.Forms;

namespace Rendering
{
    public class NullRenderer : Renderer
    {
        public override string Render(Comments.BoxShape shape)
        {
            return "";
        }
    }
}
