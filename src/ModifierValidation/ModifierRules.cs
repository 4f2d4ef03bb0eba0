/*
 * Checks combinations of member modifiers for fields, methods and properties. It returns a
 * Japanese error message when a modifier being added conflicts with one already set. The abstract
 * base defines the three lists of selectable modifier names, and ModifierRules returns a new list
 * on each call. Each Validate method takes the modifier being added and a comma-separated string
 * of the current ones, uppercases both, and tests them against a fixed conflict table. An empty
 * string means no conflict. No state is kept between calls, so the methods may be called in any
 * order.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Resources;
using System.Security.Permissions;
using System.Windows.Forms;

namespace ModifierValidation
{
    /// <summary>
    /// 基底クラス：メンバ修飾子
    /// </summary>
    public abstract class ModifierRulesBase
    {
        /// <summary>
        /// Implementations return the modifier names a caller may choose from for a field.
        /// </summary>
        public abstract List<string> GetFieldModifiers();

        public abstract List<string> GetMethodModifiers();

        public abstract List<string> GetPropertyModifiers();
    }

    /// <summary>
    /// 派生クラス：メンバ修飾子
    /// </summary>
    public class ModifierRules : ModifierRulesBase
    {
        /// <summary>
        /// フィールドメンバ修飾子リスト
        /// </summary>
        /// <returns></returns>
        public override List<string> GetFieldModifiers()
        {
            // Names are capitalized to match the names used in the messages, and the validators
            // compare them after uppercasing, so case does not matter.
            return new List<string> { "Static", "Readonly", "Const", "New", "Volatile" };
        }

        public override List<string> GetMethodModifiers()
        {
            // Methods and properties offer the same four names, and their validators share the
            // same conflict table.
            return new List<string> { "Static", "Virtual", "Abstract", "Override"  };
        }

        public override List<string> GetPropertyModifiers()
        {
            return new List<string> { "Static", "Virtual", "Abstract", "Override" };
        }

        /// <summary>
        /// 静的 Translator Property
        /// </summary>
        public string StaticKeyword
        {
            // Lowercase keyword text, unlike the capitalized list entries.
            get { return "static"; }
        }
        /// <summary>
        /// 定数 Translator Property
        /// </summary>
        public string ConstKeyword
        {
            get { return "const"; }
        }
        /// <summary>
        /// 抽象 Translator Property
        /// </summary>
        public string AbstractKeyword
        {
            get { return "abstract"; }
        }

        /// <summary>
        /// Returns the message for the first conflict found, or an empty string. modifier must not
        /// be null, because calling ToUpper on it would throw a NullReferenceException.
        /// </summary>
        public string ValidateFieldModifiers(string modifier, string modifiers)
        {
            List<string> lst = new List<string>();
            // A null or empty modifiers string leaves the list empty, so nothing can conflict and
            // the result is empty.
            if (!string.IsNullOrEmpty(modifiers))
            {
                // Entries are matched exactly after uppercasing, so the string should have no
                // spaces around commas, e.g. "Static,Const".
                foreach (var ss in modifiers.Split(','))
                {
                    string ssUpper = ss.ToUpper();
                    lst.Add(ssUpper);
                }
            }
            // "New" and any unknown name fall to the default case and never produce a message.
            string enumKey = modifier.ToUpper();
            // {0} is the modifier already set and {1} the one being added.
            string errMsg = "{0}修飾子が設定されている場合、{1}修飾子は設定できません。";
            string Msg = string.Empty;
            #region switch
            switch (enumKey) 
            {
                case "STATIC":
                    // Example: modifier "static" with modifiers "Readonly,Const" gives the list
                    // READONLY, CONST, which yields the message naming Const first and Static
                    // second.
                    if (lst.Contains("CONST")) Msg = string.Format(errMsg, "Const", "Static");
                    break;
                case "READONLY":
                    // Because these are else-if tests, only the first conflict is reported: adding
                    // Readonly when both Const and Volatile are set names only Const.
                    if (lst.Contains("CONST")) Msg = string.Format(errMsg, "Const", "Readonly");
                    else if (lst.Contains("VOLATILE")) Msg = string.Format(errMsg, "Volatile", "Readonly");
                    break;
                case "CONST":
                    // Const excludes all three of Static, Readonly and Volatile, and each of those
                    // excludes Const in turn, so the table is symmetric.
                    if (lst.Contains("STATIC")) Msg = string.Format(errMsg, "Static", "Const");
                    else if (lst.Contains("READONLY")) Msg = string.Format(errMsg, "Readonly", "Const");
                    else if (lst.Contains("VOLATILE")) Msg = string.Format(errMsg, "Volatile", "Const");
                    break;
                case "VOLATILE":
                    // Readonly and Const each block Volatile, as Volatile blocks them, whichever is
                    // chosen first.
                    if (lst.Contains("READONLY")) Msg = string.Format(errMsg, "Readonly", "Volatile");
                    else if (lst.Contains("CONST")) Msg = string.Format(errMsg, "Const", "Volatile");
                    break;
                default:
                    break;
            }
            #endregion
            // Both paths return Msg's value, since Msg is either a message or empty.
            if (!string.IsNullOrEmpty(Msg)) return Msg;
            return string.Empty;
        }

        public string ValidateMethodModifiers(string modifier, string modifiers)
        {
            List<string> lst = new List<string>();
            if (!string.IsNullOrEmpty(modifiers))
            {
                foreach (var ss in modifiers.Split(','))
                {
                    string ssUpper = ss.ToUpper();
                    lst.Add(ssUpper);
                }
            }
            string strErr = "{0}修飾子が設定されている場合、{1}修飾子は設定できません。";
            string strMsg = string.Empty;
            #region switch
            // Static and Virtual each exclude all three other modifiers. Abstract and Override
            // exclude Static and Virtual but not each other.
            switch (modifier.ToUpper())
            {
                case "STATIC":
                    if (lst.Contains("VIRTUAL")) strMsg = string.Format(strErr, "Virtual", "Static");
                    else if (lst.Contains("ABSTRACT")) strMsg = string.Format(strErr, "Abstract", "Static");
                    else if (lst.Contains("OVERRIDE")) strMsg = string.Format(strErr, "Override", "Static");
                    break;
                case "VIRTUAL":
                    if (lst.Contains("STATIC")) strMsg = string.Format(strErr, "Static", "Virtual");
                    else if (lst.Contains("ABSTRACT")) strMsg = string.Format(strErr, "Abstract", "Virtual");
                    else if (lst.Contains("OVERRIDE")) strMsg = string.Format(strErr, "Override", "Virtual");
                    break;
                case "ABSTRACT":
                    if (lst.Contains("STATIC")) strMsg = string.Format(strErr, "Static", "Abstract");
                    else if (lst.Contains("VIRTUAL")) strMsg = string.Format(strErr, "Virtual", "Abstract");
                    break;
                case "OVERRIDE":
                    // Example: modifier "override" with modifiers "Abstract" matches neither test,
                    // so the result is empty.
                    if (lst.Contains("STATIC")) strMsg = string.Format(strErr, "Static", "Override");
                    else if (lst.Contains("VIRTUAL")) strMsg = string.Format(strErr, "Virtual", "Override");
                    break;
                default:
                    break;
            }
            #endregion
            // Both paths return strMsg's value.
            if (strMsg != string.Empty)
                return strMsg;
            return string.Empty;
        }

        /// <summary>
        /// Its conflict table is the same, case by case, as the one in ValidateMethodModifiers.
        /// </summary>
        public string ValidatePropertyModifiers(string modifier, string modifiers)
        {
            List<string> lst = new List<string>();
            if (!string.IsNullOrEmpty(modifiers))
            {
                foreach (var ss in modifiers.Split(','))
                {
                    string ssUpper = ss.ToUpper();
                    lst.Add(ssUpper);
                }
            }
            string strErr = "{0}修飾子が設定されている場合、{1}修飾子は設定できません。";
            string strMsg = string.Empty;
            #region switch
            // Example: modifier "virtual" with modifiers "Static,Override" reports the Static
            // conflict only, because it is tested first.
            switch (modifier.ToUpper())
            {
                case "STATIC":
                    if (lst.Contains("VIRTUAL")) strMsg = string.Format(strErr, "Virtual", "Static");
                    else if (lst.Contains("ABSTRACT")) strMsg = string.Format(strErr, "Abstract", "Static");
                    else if (lst.Contains("OVERRIDE")) strMsg = string.Format(strErr, "Override", "Static");
                    break;
                case "VIRTUAL":
                    if (lst.Contains("STATIC")) strMsg = string.Format(strErr, "Static", "Virtual");
                    else if (lst.Contains("ABSTRACT")) strMsg = string.Format(strErr, "Abstract", "Virtual");
                    else if (lst.Contains("OVERRIDE")) strMsg = string.Format(strErr, "Override", "Virtual");
                    break;
                case "ABSTRACT":
                    if (lst.Contains("STATIC")) strMsg = string.Format(strErr, "Static", "Abstract");
                    else if (lst.Contains("VIRTUAL")) strMsg = string.Format(strErr, "Virtual", "Abstract");
                    break;
                case "OVERRIDE":
                    if (lst.Contains("STATIC")) strMsg = string.Format(strErr, "Static", "Override");
                    else if (lst.Contains("VIRTUAL")) strMsg = string.Format(strErr, "Virtual", "Override");
                    break;
                default:
                    break;
            }
            #endregion
            // As in the other validators, an empty result means the modifier may be added.
            if (strMsg != string.Empty)
                return strMsg;
            return string.Empty;
        }
    }
}
