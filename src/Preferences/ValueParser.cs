/*
 * Converts between settings text and values: numbers, colours, fonts and booleans. An empty string
 * gives a default of zero, white or false; any other text goes to Convert, which throws on text it
 * cannot read. LayoutConstants supplies a scale factor that is set on first read, and ViewSettings
 * keeps a process-wide display mode.
 */
using System;
using System.Xml.Schema;

using System.Drawing;
using System.Globalization;

namespace Preferences
{
    /// <summary>
    /// 倍数と解像度
    /// </summary>
    public class LayoutConstants
    {
        private static float scale = 0;
        //倍率
        public static float DefaultScale
        {
            get
            {
                // Zero marks the value as not yet set, so the first read assigns it.
                if (scale == 0)
                {
                    scale = 1.0416666F;
                }
                return scale;
            }
        }
    }
    public class ValueParser
    {
        /// <summary>
        /// 文字列を整数に変換
        /// </summary>
        public static int ParseInt(string text)
        {
            // Only "" is caught here; null goes to Convert.ToInt32, which returns 0 for a null
            // string.
            if (text == "") { return 0; }
            return Convert.ToInt32(text);
        }
        public static int ParseInt(string text, int fromBase)
        {
            if (text == "") { return 0; }
            // fromBase must be 2, 8, 10 or 16; "ff" with 16 gives 255.
            return Convert.ToInt32(text, fromBase);
        }
        /// <summary>
        /// 文字列を浮動小数点数に変換
        /// </summary>
        public static float ParseFloat(string text)
        {
            if (text == "") { return 0; }
            // Convert reads with the current culture, unlike ParseFont, which uses the invariant
            // culture.
            return Convert.ToSingle(text);
        }
        /// <summary>
        /// 文字列を浮動小数点数に変換
        /// </summary>
        public static double ParseDouble(string text)
        {
            if (text == "") { return 0; }
            return Convert.ToDouble(text);
        }
        /// <summary>
        /// 文字列を10進数に変換
        /// </summary>
        public static decimal ParseDecimal(string text)
        {
            if (text == "") { return new decimal(0); }
            return Convert.ToDecimal(text);
        }

        /// <summary>
        /// 文字列を色に
        /// </summary>
        public static Color ParseColor(string text)
        {
            if (text == "") { return Color.White; }

            string[] parts = text.Split(new char[] { ',' });

            // "255,128,0" gives an opaque colour with those three channels; FormatColor writes the
            // same form and drops alpha. Fewer than three parts throw IndexOutOfRangeException,
            // and a part above 255 throws OverflowException.
            return Color.FromArgb(Convert.ToByte(parts[0]), Convert.ToByte(parts[1]), Convert.ToByte(parts[2]));
        }
        /// <summary>
        /// 文字列を真偽値に
        /// </summary>
        public static bool ParseBool(string text)
        {
            if (text == "") { return false; }

            return Convert.ToBoolean(text);
        }
        /// <summary>
        /// 色を文字列に
        /// </summary>
        public static string FormatColor(Color color)
        {
            return color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString();
        }

        /// <summary>
        /// 文字列をフォントに
        /// </summary>
        public static Font ParseFont(string text)
        {
            // The font is expected as "name,size,style", matching FormatFont. The size has a dot
            // as its decimal mark whatever the culture, so it never adds a comma to the split.
            string[] parts = text.Split(new char[] { ',' });

            return new Font(parts[0], Single.Parse(parts[1], CultureInfo.InvariantCulture), (System.Drawing.FontStyle)Int32.Parse(parts[2]));
        }
        /// <summary>
        /// 整数型を４文字の１６進数の文字列に
        /// </summary>
        public static string ToHex4(int number)
        {
            // Produces lowercase hex padded with zeros to four digits, so 255 gives "00ff". A
            // longer result is not cut, so 70000 gives "11170".
            string str = Convert.ToString(number, 16);
            int strLength = str.Length;

            int space = 4 - strLength;
            if (space > 0)
            {
                str = (new String('0', space)) + str;
            }
            return str;
        }
        /// <summary>
        /// フォントを文字列に
        /// </summary>
        public static string FormatFont(Font font)
        {
            string name = font.Name;
            float size = font.Size;
            int style = (int)font.Style;


            // Bold, for example, is written as 1, its FontStyle flag value, which ParseFont casts
            // back.
            return name + "," + size.ToString(CultureInfo.InvariantCulture) + "," + style.ToString();
        }
    }
    #region 列挙
    public static class ViewSettings
    {
        #region 列挙
        /// <summary>
        /// 画面表示（Primary）か印刷（Secondary）か
        /// </summary>
        public enum Mode
        {
          Primary,
          Secondary,
        }
        #endregion

        /// <summary>
        /// Static field shared by the whole process. It starts as Primary, the enum's zero value.
        /// </summary>
        public static Mode CurrentMode;
    }
    #endregion
}
