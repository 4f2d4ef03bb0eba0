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
           
            // Any symbol other than +, - and #, including the UML package mark ~, yields an empty
            // string, which leaves Java's default package access.
            if (visibility == "+") return "public";


            else if (visibility == "-") return "private";


            else if (visibility == "#") return "protected";


            else return "";
        }
    }
}
