/*
 * Declares int-backed enumerations as nested types of a class whose only other member is an empty
 * constructor. Every member has an explicit value counting up from 0, so the stored integers do
 * not depend on the order in which members are declared.
 */
namespace Preferences
{
    /// <summary>
    /// 各種モードの定義。
    /// </summary>
    public class Modes
    {
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public Modes()
        {
        }

        /// <summary>要素の種類</summary>
        public enum ItemKind : int
        {
            /// <summary>
            /// None is 0, which is also the value of an ItemKind field that has not been assigned.
            /// </summary>
            None = 0,
            Class = 1,
            Interface = 2,
            Enumeration = 3,
            Structure = 4,
            Delegate = 5,
        }

        /// <summary>文字スタイルの種類</summary>
        public enum StyleKind : int
        {
            Plain = 0,
            Bold = 1,
            Italic = 2,
            /// <summary>
            /// BoldItalic is 3, the sum of Bold (1) and Italic (2).
            /// </summary>
            BoldItalic = 3,
        }

        /// <summary>レベル</summary>
        public enum Level : int
        {
            Low = 0,
            Medium = 1,
            High = 2,
            Critical = 3,
        }

        /// <summary>オン・オフ</summary>
        public enum OnOff : int
        {
            Off = 0,
            On = 1,
        }

        /// <summary>有無</summary>
        public enum Flag : int
        {
            No = 0,
            Yes = 1,
        }
    }
}
