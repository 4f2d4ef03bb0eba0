/*
 * A text box that raises Submitted with the trimmed text on Enter and disposes itself on Escape.
 */
using System.Windows.Forms;

namespace DiagramEditing
{
    /// <summary>
    /// クラス名を入力するテキストボックス。Enterで確定、Escで取り消す
    /// </summary>
    public class TitleEditor : TextBox
    {
        public delegate void SubmitHandler(string text);

        public event SubmitHandler Submitted;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Enter on blank text, or with no handler attached, does nothing.
            if (e.KeyCode == Keys.Return && Submitted != null && Text.Trim().Length != 0)
            {
                // Keeps the Enter key press from going on to the text box.
                e.SuppressKeyPress = true;
                Submitted(Text.Trim());
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Dispose();
            }
        }
    }
}
