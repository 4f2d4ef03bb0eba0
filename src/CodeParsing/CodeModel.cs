/*
 * Turns a method's parameter-list text into ParameterModel objects. SplitParameters first cuts the
 * text at commas that lie outside angle and square brackets, so commas inside generic or array
 * types stay in their piece. ParseParameters then runs paramRegex over each piece and keeps the
 * trimmed type and name of every match. Empty text yields one empty piece, which the regex cannot
 * match, so the result is an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace CodeParsing
{
    /// <summary>
    /// 引数属性解釈クラス
    /// </summary>
    class CodeModel
    {
        /// <summary>
        /// 並び情報解読
        /// </summary>
        readonly static Regex paramRegex = new Regex(
            @"(?<modifier>out|ref|params)*(?<type>.*?)\s+(?<name>[^<>,\s]*)(\s*$|\s*=\s*(?<defval>.*))",

            RegexOptions.ExplicitCapture);

        /// <summary>
        /// 引数設定
        /// </summary>
        public List<Model.ParameterModel> ParseParameters(string text)
        {
            List<Model.ParameterModel> parameters = new List<Model.ParameterModel>();
            Model.ParameterModel parameter = null;

            foreach (string line in SplitParameters(text))
            {
                // The type is matched lazily and must be followed by whitespace and a name that
                // either ends the piece or comes before "= default". For " int second", the piece
                // left after a comma, the type captures " int" and the name "second".
                foreach (Match match in paramRegex.Matches(line))
                {
                    parameter = new Model.ParameterModel();
                    Group typeGroup = match.Groups["type"];
                    parameter.TypeName = typeGroup.Value;
                    Group nameGroup = match.Groups["name"];
                    parameter.ParamName = nameGroup.Value;

                    // Trimming removes the space that the lazy type capture keeps. With a leading
                    // modifier, "ref int x" also gives the type " int" and the name "x".
                    if (!string.IsNullOrEmpty(parameter.TypeName))
                    {
                        parameter.TypeName = parameter.TypeName.Trim();
                    }

                    if (!string.IsNullOrEmpty(parameter.ParamName))
                    {
                        parameter.ParamName = parameter.ParamName.Trim();
                    }
                    parameters.Add(parameter);
                }
            }
            return parameters;
        }
        #region 引数リスト解析

        /// <summary>
        /// 入れ子に入る文字か
        /// </summary>
        bool ContainsOpenBracket(string text)
        {
            if (text.IndexOf("<") != -1) { return true; }
            if (text.IndexOf("[") != -1) { return true; }
            return false;
        }
        /// <summary>
        /// 入れ子から抜ける文字か
        /// </summary>
        bool ContainsCloseBracket(string text)
        {
            if (text.IndexOf(">") != -1) { return true; }
            if (text.IndexOf("]") != -1) { return true; }
            return false;
        }
        /// <summary>
        /// 引数リストを解析して個々の引数を格納した文字列リストにして返す
        /// </summary>
        List<string> SplitParameters(string text)
        {
            // start marks where the current parameter begins, and nestCount tracks how deep we are
            // inside angle or square brackets.
            int start = 0;
            int nestCount = 0;
            int end = 0;

            List<string> pieces = new List<string>();

            var len = text.Length;

            for (int i = 0; i < len; i++)
            {
                var m = text[i];

                string character = m.ToString();

                // A comma splits only at depth zero. In "Dictionary<string, string> map, int
                // count" the first comma is at depth one and stays, and the second gives the
                // pieces "Dictionary<string, string> map" and " int count".
                if (character == ",")
                {
                    if (nestCount == 0)
                    {
                        end = i - 1;
                        pieces.Add(text.Substring(start, end - start + 1));
                        start = i + 1;
                    }
                }
                //入れ子に入るかチェック
                if (ContainsOpenBracket(character))
                {
                    nestCount++;
                }
                //入れ子から抜けられるかチェック
                if (ContainsCloseBracket(character))
                {
                    nestCount--;
                }
            }
            // The text after the last top-level comma is always added, so "int a," ends with an
            // empty piece and empty input gives a single empty piece.
            end = len - 1;
            pieces.Add(text.Substring(start, end - start + 1));

            return pieces;
        }

        #endregion

    }
}
