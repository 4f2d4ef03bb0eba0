/*
 * Produces a class declaration from a box shape. The output is a "public class" header, then one
 * line per member, property and method, each indented with one tab. Each method gets an empty
 * brace pair on its own lines, and a closing brace ends the text. GetAccessModifier maps the UML
 * marks +, - and # to keywords.
 */
namespace UmlEditor.Formatting
{
    /// <summary>
    /// Class型クラスの実装クラスです。
    /// </summary>
    public partial class VisibilityFormatter : CodeFormatter
    {
        // 形態
        private Comments.BoxShape shape;

        /// <summary>
        /// JavaのAccessレベル文字列の取得
        /// </summary>
        /// <param name="visibility">UMLのAccessレベル文字列</param>
        /// <returns>Javaのアクセスレベル</returns>
        private string GetAccessModifier(string visibility)
        {
           
            // Any other mark, including an empty string, maps to "".
            if (visibility == "+") return "public";


            else if (visibility == "-") return "private";


            else if (visibility == "#") return "protected";


            else return "";
        }

        /// <summary>
        /// クラス図形からソースコードを作成します。
        /// </summary>
        /// <param name="shape">クラス図形</param>
        /// <returns>ソースコード</returns>
        public override string Format(Comments.BoxShape shape)
        {
            // Keeps the shape in a field, so one instance formats one shape at a time.
            this.shape = shape;
            System.Text.StringBuilder code = new System.Text.StringBuilder();
            // The header always passes "+", so every class is emitted as public.
            code.AppendLine(this.GetAccessModifier("+") + " class " + this.shape.ClassName);
            code.AppendLine("{");
            foreach (Model.MemberEntry member in this.shape.Members)
            {
                // Trimming removes the declaration's own surrounding whitespace, so Indent alone
                // sets the nesting.
                code.AppendLine(this.Indent(1) + member.ToDeclaration().Trim());
            }
            foreach (Model.PropertyModel property in this.shape.Properties)
            {
                code.AppendLine(this.Indent(1) + property.BuildDeclaration().Trim());
            }
            foreach (Model.MethodSignature method in this.shape.Methods)
            {
                code.AppendLine(this.Indent(1) + method.BuildSignature().Trim());
                code.AppendLine(this.Indent(1) + "{");
                // The braces sit at the same tab as the signature, leaving each method with an
                // empty body.
                code.AppendLine(this.Indent(1) + "}");
            }
            // Append rather than AppendLine, so the text ends without a trailing newline.
            code.Append("}");
            return code.ToString();
        }
    }
}
