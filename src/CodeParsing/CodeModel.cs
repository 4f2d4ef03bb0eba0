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
        public List<Model.ParameterModel> ParseParameters(string list_)
        {
            // Each element of the split list becomes zero or more parameters, one for every regex
            // match found in that piece.
            List<Model.ParameterModel> prmlist = new List<Model.ParameterModel>();
            Model.ParameterModel epl = null;

            // Splitting respects nesting, so a comma inside "<...>" or "[...]" never separates two
            // parameters.
            foreach (string line in SplitParameters(list_))
            {
                foreach (Match match in paramRegex.Matches(line))
                {
                    // Only the type and name groups are copied; the modifier and default-value
                    // captures are not stored on the parameter.
                    epl = new Model.ParameterModel();
                    Group type_ = match.Groups["type"];
                    epl.TypeName = type_.Value;
                    Group name_ = match.Groups["name"];
                    epl.ParamName = name_.Value;

                    // Trimming removes the spaces the lazy type group keeps, such as the leading
                    // space left after a split at ", ".
                    if (!string.IsNullOrEmpty(epl.TypeName))
                    {
                        epl.TypeName = epl.TypeName.Trim();
                    }

                    if (!string.IsNullOrEmpty(epl.ParamName))
                    {
                        epl.ParamName = epl.ParamName.Trim();
                    }
                    prmlist.Add(epl);
                }
            }
            return prmlist;
        }
        #region 引数リスト解析

        /// <summary>
        /// 入れ子に入る文字か
        /// </summary>
        bool ContainsOpenBracket(string list_)
        {
            if (list_.IndexOf("<") != -1) { return true; }
            if (list_.IndexOf("[") != -1) { return true; }
            return false;
        }
        /// <summary>
        /// 入れ子から抜ける文字か
        /// </summary>
        bool ContainsCloseBracket(string list_)
        {
            if (list_.IndexOf(">") != -1) { return true; }
            if (list_.IndexOf("]") != -1) { return true; }
            return false;
        }
        /// <summary>
        /// 引数リストを解析して個々の引数を格納した文字列リストにして返す
        /// </summary>
        List<string> SplitParameters(string list_)
        {
            // strt marks where the current parameter begins, and nestCount tracks how deep we are
            // inside angle or square brackets.
            int strt = 0;
            int nestCount = 0;
            int end = 0;

            List<string> lstrting = new List<string>();

            var len = list_.Length;

            for (int i = 0; i < len; i++)
            {
                var m = list_[i];

                string mojiretsu = m.ToString();

                // A comma splits only at nesting depth zero. For example "Dictionary<string, int>
                // a, int b" yields two pieces.
                if (mojiretsu == ",")
                {
                    if (nestCount == 0)
                    {
                        end = i - 1;
                        lstrting.Add(list_.Substring(strt, end - strt + 1));
                        strt = i + 1;
                    }
                }
                //入れ子に入るかチェック
                if (ContainsOpenBracket(mojiretsu))
                {
                    nestCount++;
                }
                //入れ子から抜けられるかチェック
                if (ContainsCloseBracket(mojiretsu))
                {
                    nestCount--;
                }
            }
            // The text after the last top-level comma is always added. An empty input therefore
            // still yields one empty string.
            end = len - 1;
            lstrting.Add(list_.Substring(strt, end - strt + 1));

            return lstrting;
        }

        #endregion

    }
}
