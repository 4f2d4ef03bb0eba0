/*
 * Base class for turning a class box shape into source text. Subclasses implement Format and can
 * use Indent for nesting.
 */
using System;

namespace UmlEditor.Formatting
{
    public abstract class CodeFormatter
    {
        /// <summary>
        /// クラスデータからJavaで使用可能なソースコードを取得します。
        /// </summary>
        /// <returns>作成されたクラスデータのソースコードを返します。</returns>
        public abstract string Format(Comments.BoxShape shape);

        /// <summary>
        /// インデント用のタブ文字作成処理。
        /// 指定した回数分のタブ文字からなる文字列を返します。
        /// </summary>
        /// <param name="count">インデント文字数</param>
        /// <returns>タブ文字列</returns>
        protected string Indent(Int32 count)
        {
            // A count of zero or less gives an empty string. Indent(2) gives two tab characters.
            var indent = "";

            for (var i = 0; i < count; i++)
            {
                indent += "\t";
            }
            return indent;
        }
    }
}
