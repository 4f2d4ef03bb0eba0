/*
 * Context menu whose two item clicks are reported only through ItemSelected, as the fixed keys
 * "Class" or "Comment" rather than the menu items themselves.
 */
using System;
using System.Windows.Forms;
using CodeParsing;

namespace AttributeEditing
{
    public partial class ClassCommentMenu : ContextMenuStrip
    {
        public delegate void MenuSelectHandler(string itemName);
        public event MenuSelectHandler ItemSelected;

        public ClassCommentMenu() : base()
        {
            // Creates both items and attaches their click handlers; without this call the menu is
            // empty and no click is reported.
            this.InitializeComponent();
        }

        private void ClassMenuItem_Click(object sender, EventArgs e)
        {
            // With no subscriber the click is ignored.
            if (this.ItemSelected != null)
            { this.ItemSelected.Invoke("Class"); }
        }

        private void CommentMenuItem_Click(object sender, EventArgs e)
        {
            if (this.ItemSelected != null)
            { this.ItemSelected.Invoke("Comment"); }
        }
    }
}
