/*
 * Measures strings with Graphics.MeasureString and shortens text to fit a width.
 */
namespace GraphicsHelpers {
    using System.Drawing;

    /// <summary>
    /// 文字列の描画サイズを測る
    /// </summary>
    public static class TextMeasurer {

        private const string Ellipsis = "...";

        public static float MeasureWidth(Graphics g, string text, Font font) {
            return MeasureSize(g, text, font).Width;
        }

        public static SizeF MeasureSize(Graphics g, string text, Font font) {
            return g.MeasureString(text, font);
        }

        public static float MeasureEllipsisWidth(Graphics g, Font font) {
            return MeasureWidth(g, Ellipsis, font);
        }

        /// <summary>
        /// 幅に収まらない文字列を末尾から削り、省略記号を付けて返す
        /// </summary>
        public static string TruncateToWidth(Graphics g, string text, Font font, float width, float scale) {
            // Text that already fits comes back unchanged, with no ellipsis.
            if (MeasureWidth(g, text, font) <= width) {
                return text;
            }
            // Drops one character at a time from the end and measures again each time, so the cost
            // grows with the text length. If not even one character plus "..." fits, "..." alone
            // is returned, whatever its width.
            for (int length = text.Length - 1; 0 < length; length--) {
                string shown = text.Substring(0, length) + Ellipsis;
                if (MeasureWidth(g, shown, font) <= width) {
                    return shown;
                }
            }
            return Ellipsis;
        }
    }
}
