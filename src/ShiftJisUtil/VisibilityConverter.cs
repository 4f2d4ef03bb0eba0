/*
 * Maps C# access keywords to the class-diagram symbols "+", "-", "#", "~" and "# ~", and back
 * again. Both directions upper-case the input first, so matching ignores case, and any
 * unrecognised text maps to an empty string.
 */
using System;
using System.Collections.Generic;

namespace ShiftJisUtil
{
    /// <summary>
    /// コードとして良く利用する処理を集約するクラス。
    /// </summary>
    public class VisibilityConverter
    {
        /// <summary>
        /// アクセスコードを記号へ変換する。
        /// </summary>
        /// <param name="access">アクセスコード</param>
        /// <returns>アクセス指定記号</returns>
        public static string ToSymbol(string access)
        {
            // Example: "Private" becomes "PRIVATE" and returns "-". A null access throws
            // NullReferenceException at ToUpper.
            access = access.ToUpper();
            if (access == "PUBLIC") return "+";
            if (access == "PRIVATE") return "-";
            if (access == "PROTECTED") return "#";
            if (access == "INTERNAL") return "~";
            if (access == "PROTECTED INTERNAL") return "# ~";
            return "";
        }

        /// <summary>
        /// アクセス記号をアクセスコードへ変換する。
        /// </summary>
        /// <param name="access">アクセス指定記号</param>
        /// <returns>アクセスコード</returns>
        public static string ToKeyword(string access)
        {
            // Reverses ToSymbol for its five results, so ToKeyword(ToSymbol("protected")) returns
            // "protected". Upper-casing leaves the symbols themselves unchanged.
            access = access.ToUpper();
            if (access == "+") return "public";
            if (access == "-") return "private";
            if (access == "#") return "protected";
            if (access == "~") return "internal";
            if (access == "# ~") return "protected internal";
            return "";
        }

        /// 訳)引数の解析
        /// <summary>
        /// 引数の解析
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public static List<Model.ParameterModel> ParseParameters(string arg)
        {
            return null;
        }

        /// 訳)引数の型を返す
        /// <summary>
        /// 引数の型を返す
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetDefaultValue(string str)
        {
            return "";
        }
    }
}
