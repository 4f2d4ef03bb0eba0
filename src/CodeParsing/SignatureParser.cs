/*
 * Parses one line of C# method declaration text into a MethodSignature using a single regular
 * expression. Parse matches the text and reads the name, return type, access keyword, modifiers
 * and parameter text from named groups. It converts the access keyword to a symbol through
 * VisibilityConverter.ToSymbol, joins the modifiers into a comma-separated string and hands the
 * parameter text to a CodeModel. Text that does not match, or any exception while the result is
 * filled in, yields null.
 */
using System.Text.RegularExpressions;
using Model;
using ShiftJisUtil;

namespace CodeParsing
{
    public class SignatureParser
    {
        // C#のメソッド文字列　
        private static Regex MethodRegex = new Regex(@"^\s*((?<access>public|protected\s+internal|internal\s+protected|internal|protected|private)\s+)*((?<modifier>static|virtual|abstract|override|sealed|new)\s+)*(?<type>.*)\s+(?<name>[^\(\s]*)\s*\((?<args>[^\)]*?)\)", RegexOptions.ExplicitCapture);

        //訳)アクセス修飾子
        /// <summary>アクセス修飾子</summary>
        private const string AccessPattern = @"((?<access>public|protected\s+internal|internal\s+protected|internal|protected|private)\s+)*";
        //訳)その他の修飾子
        /// <summary>その他の修飾子</summary>
        private const string ModifierPattern = @"((?<modifier>static|virtual|abstract|override|sealed|new)\s+)*";
        //訳);は必須、改行は任意
        /// <summary>;は必須、改行は任意</summary>
        private const string TerminatorPattern = @"\s*(;\s*)?$";
        //訳)引数を持たない演算子
        /// <summary>引数を持たない演算子</summary>
        private const string OperatorSymbols = @"(\+|-|\*|/|%|&|\||\^|!|~|\+\+|--|<<|>>|==|!=|>|<|>=|<=| true| false)";
        //訳)引数を持つ演算子
        /// <summary>引数を持つ演算子</summary>
        private const string OperatorPattern = @"operator\s*(?<operator>" + OperatorSymbols + @")";
        //訳)士キャスト演算子
        /// <summary>士キャスト演算子</summary>
        private const string ConversionOperatorPattern =
            @"(?<convop>implicit|explicit)\s+operator\s+(?<operator>" +
            @"[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}]" + //訳)注!! こっちは最後に\wをつけない
            @"(\w|\.[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}])*" +
            @"(\s*<\s*[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}](\w|\.[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}])*" +
            @"(\s*<\s*[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}](\w|\.[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}])*" +
            @"(\s*\[\s*(,\s*)*\])*" +
            @"(\s*,\s*[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}](\w|\.[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}])*" +
            @"(\s*\[\s*(,\s*)*\])*)*\s*>)?" +
            @"(\s*\[\s*(,\s*)*\])*" +
            @"(\s*,\s*[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}](\w|\.[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}])*" +
            @"(\s*<\s*[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}](\w|\.[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}])*" +
            @"(\s*\[\s*(,\s*)*\])*" +
            @"(\s*,\s*[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}](\w|\.[@\p{Ll}\p{Lu}\p{Lt}\p{Lo}\p{Pc}\p{Lm}])*" +
            @"(\s*\[\s*(,\s*)*\])*)*\s*>)?(\s*\[\s*(,\s*)*\])*" +
            @")*\s*>)?" +
            @"\??" +
            @"(\s*\[\s*(,\s*)*\])*)";

        //訳)メソッド宣言
        /// <summary>メソッド宣言</summary>
        private const string MethodPattern =
            @"^\s*" +
            @"((?<access>public|protected\s+internal|internal\s+protected|internal|protected|private)\s+)*" +
            @"((?<modifier>static|virtual|abstract|override|sealed|new)\s+)*" +
            @"(?<type>.*)" +
            @"\s+" +
            @"(?<name>[^\(\s]*)" +
            @"\s*\(" +
            @"(?<args>[^\)]*?)" +
            @"\)";

        /// <summary>
        /// Parses the parameter text inside Parse; exceptions it throws are caught there and turn
        /// the whole result into null.
        /// </summary>
        private CodeModel codeModel = new CodeModel();

        public MethodSignature Parse(string declaration)
        {
            MethodSignature signature = null;
            // Matching runs before the try, so a null declaration raises ArgumentNullException
            // from Regex.Match instead of returning null.
            Match match = MethodRegex.Match(declaration);
            try
            {
                if (match.Success == false)
                {
                    // signature is still null at this point, so text that is not a declaration
                    // returns null.
                    return signature;
                }
                signature = new MethodSignature();
                Group nameGroup = match.Groups["name"];
                signature.PhysicalName = nameGroup.Value;
                Group typeGroup = match.Groups["type"];
                string typeText = typeGroup.Value;
                // Because the type group is greedy, a declaration such as "public Foo()" with no
                // return type puts "public" into the type group ("protected internal Foo()" puts
                // "internal" there after "protected"). The code treats it as an access keyword and
                // leaves the return type as a single space.
                if (typeText == "public" || typeText == "private" || typeText == "protected" || typeText == "internal")
                {
                    signature.ReturnType = " ";
                    // In the "public Foo()" case the access group is empty, so the joined text "
                    // public" is trimmed to "public" and becomes "+". For "protected internal
                    // Foo()" it becomes "protected internal" and then "# ~".
                    signature.AccessLevel = VisibilityConverter.ToSymbol((match.Groups["access"].Value + " " + typeText).Trim());
                }
                else
                {
                    signature.ReturnType = typeGroup.Value;
                    Group accessGroup = match.Groups["access"];
                    // Group.Value is the last capture. The alternation tries
                    // "protected\s+internal" before "protected", so "protected internal void F()"
                    // yields a single capture and "# ~". With no access keyword the value is empty
                    // and ToSymbol returns an empty string.
                    signature.AccessLevel = VisibilityConverter.ToSymbol(accessGroup.Value);
                }
                Group modifierGroup = match.Groups["modifier"];
                // Modifiers is left untouched when no modifier keyword matched.
                if (string.IsNullOrEmpty(modifierGroup.Value) == false)
                {
                    signature.Modifiers = JoinModifiers(modifierGroup);
                }
                Group argsGroup = match.Groups["args"];
                signature.ParameterText = argsGroup.Value;
                // An exception raised while filling in the fields makes the result null, as for
                // text that is not a declaration.
                signature.Parameters = codeModel.ParseParameters(signature.ParameterText);
            }
            catch
            {
                signature = null;
            }
            return signature;
        }

        /// <summary>
        /// Builds the modifier string from every capture in declaration order, not only the last
        /// one that Group.Value shows. StrConv with ProperCase capitalises each word, so "static
        /// override" becomes "Static,Override". That is the comma-separated form that
        /// ModifierSet.MatchModifiers splits and compares case-insensitively.
        /// </summary>
        private string JoinModifiers(Group modifierGroup)
        {
            string result = string.Empty;
            foreach (Capture capture in modifierGroup.Captures)
            {
                string word = Microsoft.VisualBasic.Strings.StrConv(capture.Value, Microsoft.VisualBasic.VbStrConv.ProperCase, 0);
                if (string.IsNullOrEmpty(result))
                {
                    result = word;
                }
                else
                {
                    result += "," + word;
                }
            }
            return result;
        }
    }
}
