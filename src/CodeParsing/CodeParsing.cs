/*
 * Text helpers read C# source given as plain strings or as the lines of a RichTextBox. They check
 * a line for a trailing semicolon or for brackets, gather the /// summary above a definition,
 * collect a brace-balanced block of lines after a row, and turn a one-line field declaration into
 * a member entry. GetDocComment walks upward from the row above currentRow while lines start with
 * ///, then takes the text between the summary tags. GetCodeBlock walks downward, counting lines
 * that hold { or }, until the count returns to zero or the line limit is passed. MemberParser
 * builds both of its field patterns from the same constant fragments, so editing one fragment
 * changes both.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CodeParsing
{
    public class CodeLineParser
    {
        public bool EndsWithSemicolon(string line)
        {
            // Every whitespace character is removed, including the ones inside the line, so only
            // the last non-blank character decides; "x = 1;  " becomes "x=1;" and gives true.
            string trim = Regex.Replace(line, @"\s", "");
            int cnt = trim.Length;
            // An empty or all-whitespace line does not end with a semicolon.
            if (0 < cnt && trim.Substring(cnt - 1) == ";")
            {
                return true;
            }

            return false;
        }
        public bool ContainsOpenParen(string line)
        {
            // Any "(" counts, including one inside a string literal or a trailing comment.
            if (line.IndexOf("(") == -1)
            {
                return false;
            }

            return true;
        }        

        /// <summary>
        /// Returns the summary text of the /// block just above currentRow. It returns "" for row
        /// 0, when no /// line sits directly above, or when the block has no summary pair. Lines
        /// are joined with no separator, so "/// &lt;summary&gt;", "/// Adds one.", "///
        /// &lt;/summary&gt;" become one string, and the capture "/// Adds one./// " is stripped to
        /// "Adds one.".
        /// </summary>
        public string GetDocComment(RichTextBox source, int currentRow)
        {
            // 取得側で、定義行は取得してるので、初動の行は＞０のはず

            // 複数行になっている可能性があるので、コメントがある開始行までさかのぼる。
            string comment = "";
            if(currentRow == 0)
            {
                return "";
            }

            int row = currentRow - 1;
            // currentRow must be a valid row of source.Lines, or this index throws.
            string currentLine = source.Lines[row];
            while (CommentLineRegex.IsMatch(currentLine))
            {
                // 先頭から連結していく
                comment = currentLine + comment;
                // Each earlier line is put in front of the text already collected, so the joined
                // comment keeps its top-to-bottom order while the walk goes upward.
                row--;

                // 先頭の行まで遡った時は終了
                if (row < 0)
                {
                    // Stops at the first line of the box without reading Lines[-1].
                    break;
                }

                currentLine = source.Lines[row];
            }

            if (comment == "")
            {
                return "";
            }


            string commentTxt = "";
            // コメントが見つかったので、コメント内容を取得する。
            Match commentMatch = SummaryRegex.Match(comment);
            // A block that has /// lines but no summary pair, for example only param tags, falls
            // through and returns "".
            if (commentMatch.Success)
            {
                commentTxt = commentMatch.Groups["comment"].Value;

                // 先頭の３つのスラッシュを消す。
                commentTxt = Regex.Replace(commentTxt, @"\s*///\s*", "");
            }
            return commentTxt;
        }

        /// <summary>
        /// A line counts as a doc-comment line when it starts, after any indentation, with three
        /// slashes; four slashes also match.
        /// </summary>
        private static string CommentLinePattern
            = @"^\s*///";

        /// <summary>
        /// Anchored with ^ at the start of the joined text, so the topmost collected /// line must
        /// open with the summary tag. If any other /// line sits above the summary, nothing
        /// matches. The lazy capture stops at the first closing tag.
        /// </summary>
        private static string SummaryPattern
            = @"^\s*///\s*<summary>(?<comment>.*?)</summary>";

        /// <summary>
        /// The static pattern strings are set before any instance exists, so these instance
        /// initializers can read them. ExplicitCapture keeps only the named group.
        /// </summary>
        private Regex CommentLineRegex
            = new Regex(CommentLinePattern, RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        private Regex SummaryRegex
            = new Regex(SummaryPattern, RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        public bool ContainsCloseParen(string line)
        {
            if (line.IndexOf(")") == -1)
            {
                return false;
            }
            return true;
        }

        // 連続使用行数の上限
        private const int MAX_CONTINUOUS_LINE = 50;

        /// <summary>
        /// Returns the target line plus the following lines up to the one where braces balance,
        /// joined with no separator and with every whitespace run reduced to one space. Example:
        /// "void A()", "{", "x();", "}" from row 0 gives "void A(){x();}". The count moves once per
        /// line, not per brace. A line holding both { and } changes nothing.
        /// </summary>
        public string GetCodeBlock(int targetLineNo, RichTextBox textBox)
        {
            // Counts only lines read in the loop. The break happens once it exceeds
            // MAX_CONTINUOUS_LINE, so at most 51 lines after the target are taken.
            int continuousLine = 0; // 連続使用行数（50行越えるならその時はあきらめる）
            int lengthLine = textBox.Lines.Length;

            
            // 編集中コードの戻り値用処理だったら、処理移管する
            int startLine = 0;
            // When targetLineNo equals the line count there is no line to read, so the loop is
            // skipped and the block is empty.
            if (targetLineNo == lengthLine)
            {
                startLine = lengthLine;
            }
            else
            {
                // The target line is read separately below, so the loop starts on the line after
                // it.
                startLine = targetLineNo + 1;
            }

            // void hoge()の処理に合わせて、最初に「{」があるか、ないかで処理考えるようにする
            int counter = 0;
            // When targetLineNo equals the line count there is no line to read, so "" is used
            // instead of indexing past the end.
            string sourceText = targetLineNo < lengthLine ? textBox.Lines[targetLineNo] : "";
            // Only an opening brace is checked on the target line; a closing brace on that line is
            // not counted.
            if (this.ContainsOpenBrace(sourceText))
            {
                counter++;
            }

            // 対象メソッドが、１行ではない場合があることも考慮に入れる。
            for (int i = startLine; i < lengthLine; i++)
            {
                var currentText = textBox.Lines[i];
                continuousLine++;

                // If neither the target line nor the next line has a brace, the count stays 0, and
                // the loop stops after appending that next line.
                if (this.ContainsOpenBrace(currentText))
                {
                    counter++;
                }

                if (this.ContainsCloseBrace(currentText))
                {
                    counter--;
                }
            
                // Lines are appended without a line break, so the text of one line runs straight
                // into the next.
                sourceText += currentText;

                // 終了していれば、ループ抜け出す
                if(counter == 0 || continuousLine > MAX_CONTINUOUS_LINE)
                {
                    break;
                }
            }

            // Collapses spaces, tabs and indentation runs everywhere in the text, not only at the
            // line joins.
            sourceText = Regex.Replace(sourceText, @"\s+", " ");

            return sourceText;
        }

        /// <summary>
        /// Presence test only: "{{" still counts as one.
        /// </summary>
        private bool ContainsOpenBrace(string currentText)
        {
            if (currentText.IndexOf("{") == -1)
            {
                return false;
            }

            return true;
        }

        private bool ContainsCloseBrace(string currentText)
        {
            if (currentText.IndexOf("}") == -1)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Parses field declarations with regular expressions. The access and modifier groups may
    /// repeat and record one capture per word.
    /// </summary>
    public class MemberParser
    {
        // ドキュメントコメント部
        private const string CommentPattern = @"(<summary>\s*\n*\s*///\s*(?<comment>.*?)\s*\n*\s*/// </summary>\s*\n*)*\s*";
        // アクセス修飾子部
        private const string AccessPattern = @"((?<access>public|protected\s+internal|internal\s+protected|internal|protected|private)\s+)*";
        // 修飾子部
        private const string ModifierPattern = @"((?<modifier>static|readonly|const|new|volatile)\s+)*";
        // 初期値部
        private const string InitValuePattern = @"(?<initvalue>[^;]*?)";
        // 行末
        private const string LineEndPattern = @"\s*(;\s*)$";
        // 文末
        private const string StatementEndPattern = @"\s*;\s*(\r\n|\n|$)";

        // フィールド定義（１行）
        private const string FieldLinePattern = @"^\s*" + AccessPattern + ModifierPattern
            + @"(?<type>.*?)\s+(?<name>[^<>,;=\s]*)(\s*=\s*" + InitValuePattern + @")?" + LineEndPattern;

        // フィールド定義（コメント付き）
        private const string FieldBlockPattern = CommentPattern + @"(\s|\n)*" + AccessPattern + ModifierPattern
            + @"(?<type>.*?)\s+(?<name>[^<>,;=\s]*)(\s*=\s*" + InitValuePattern + @")?" + StatementEndPattern;

        /// <summary>
        /// Matches a whole single line. Example: "private static int count = 0;" gives access
        /// "private", modifier "static", type "int", name "count" and initvalue "0". The type is
        /// matched lazily, as few characters as possible before the whitespace and name.
        /// </summary>
        private Regex fieldLineRegex
            = new Regex(FieldLinePattern, RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        /// <summary>
        /// Multiline lets the end-of-statement part match at each line end of a multi-line text.
        /// The leading summary block is optional.
        /// </summary>
        private Regex fieldBlockRegex
            = new Regex(FieldBlockPattern, RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        /// <summary>
        /// １行のフィールド定義を解析する
        /// </summary>
        public global::Model.MemberEntry ParseField(string line)
        {
            // Returns null when the line does not match the single-line pattern.
            Match match = this.fieldLineRegex.Match(line);
            global::Model.MemberEntry member = null;
            if (match.Success)
            {
                member = new global::Model.MemberEntry();

                // 名前
                member.PhysicalName = match.Groups["name"].Value;

                // 型（return 文は対象外）
                member.DataType = match.Groups["type"].Value;
                // "return x;" has the same shape as a declaration, with type "return", so it is
                // rejected here.
                if (member.DataType == "return")
                {
                    return null;
                }

                // アクセス修飾子
                member.AccessSymbol = global::ShiftJisUtil.VisibilityConverter.ToSymbol(match.Groups["access"].Value);

                // 修飾子
                member.Modifiers = this.JoinModifiers(match.Groups["modifier"]);

                // 初期値（プロパティの value 代入は対象外）
                member.InitialValue = match.Groups["initvalue"].Value;
                // A setter line such as "m_x = value;" also matches, with type "m_x", an empty
                // name and initvalue "value", and is rejected here.
                if (member.InitialValue == "value")
                {
                    return null;
                }
            }
            return member;
        }

        /// <summary>
        /// 修飾子を先頭大文字にしてカンマ区切りで連結する
        /// </summary>
        private string JoinModifiers(Group group)
        {
            // Joins every capture of the repeated modifier group in source order, in proper case
            // and separated by commas. "static readonly" gives "Static,Readonly", and no modifiers
            // give "".
            string result = string.Empty;
            foreach (Capture capture in group.Captures)
            {
                // ProperCase upper-cases the first letter of each word and lower-cases the rest.
                string modifier = Microsoft.VisualBasic.Strings.StrConv(capture.Value, Microsoft.VisualBasic.VbStrConv.ProperCase, 0);
                if (string.IsNullOrEmpty(result))
                {
                    result = modifier;
                }
                else
                {
                    result = result + "," + modifier;
                }
            }
            return result;
        }
    }
}
