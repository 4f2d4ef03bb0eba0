/*
 * Keeps modifier keywords as one comma-separated string and, for a list of keyword names, reports
 * which of them appear in it.
 */
using System;
using System.Collections.Generic;

namespace Model
{
    public class ModifierSet
    {
        /// <summary>文字列型の修飾子</summary>
        protected string modifiers = "";
        /// <summary>文字列型の修飾子</summary>
        public string Modifiers
        {
            get { return modifiers; }
            set
            {
                modifiers = value;
            }
        }

        /// <summary>
        /// チェックリスト表示用の表示データを返す
        /// </summary>
        /// <param name="modifierList"></param>
        /// <returns></returns>
        public List<bool> MatchModifiers(List<string> modifierList)
        {
            // The result has one entry per name in modifierList, in the same order. Parts are
            // compared whole and case-insensitively, without trimming. "Static,Override" against
            // ["static", "virtual", "override"] gives [true, false, true], but "Static, Override"
            // would not match "override".
            List<bool> result = new List<bool>();

            // 修飾子情報がない場合は、初期値をFalseセットして返す
            if (modifiers == null || modifiers == "")
            {
                foreach (string item in modifierList)
                {
                    result.Add(false);
                }
                return result;
            }
            string[] parts = modifiers.Split(',');
            bool found = false;
            string upperItem;
            foreach (string item in modifierList)
            {
                upperItem = item.ToUpper();
                found = false;
                foreach (string str in parts)
                {
                    if (str.ToUpper().Equals(upperItem))
                    {
                        found = true;
                        break;
                    }
                }
                result.Add(found);
            }
            return result;
        }
    }
}
