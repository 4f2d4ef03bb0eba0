/*
 * Builds tab indents, and defines four Renderer subclasses whose Render each returns an empty
 * string for any shape.
 */
using System.Windows.Forms;

namespace Rendering
{
    public class Indenter
    {
        /// <summary>
        /// インデント用のタブ文字列を生成する
        /// </summary>
        public static string BuildIndent(int depth)
        {
            string indent = "";
            // Adds one tab per level: depth 3 gives three tabs, and zero or a negative depth gives
            // an empty string.
            for (int i = 0; i < depth; i++)
            {
                indent += "\t";
            }

            return indent;
        }
    }

    public class SkipRenderer : Renderer
    {
        public override string Render(Comments.BoxShape shape)
        {
            return "";
        }
    }

    public class HiddenRenderer : Renderer
    {
        public override string Render(Comments.BoxShape shape)
        {
            return "";
        }
    }

    public class IgnoredRenderer : Renderer
    {
        public override string Render(Comments.BoxShape shape)
        {
            return "";
        }
    }

    public class EmptyRenderer : Renderer
    {
        public override string Render(Comments.BoxShape shape)
        {
            return "";
        }
    }
}
