/*
 * Context menu listing background color, a separator, then delete; each click raises ItemSelected
 * with a fixed Japanese key, "背景色" or "削除", matching the item's text.
 */
using System;
using System.Windows.Forms;
using CodeParsing;

namespace AttributeEditing
{
    public partial class CommentContextMenu : ContextMenuStrip
    {
        public delegate void CommentMenuSelectHandler(string itemName);
        public event CommentMenuSelectHandler ItemSelected;

        public CommentContextMenu() : base()
        {
            // Creates the three items and attaches both click handlers.
            this.InitializeComponent();
        }

        private void DeleteMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is subscribed.
            if (this.ItemSelected != null)
            { this.ItemSelected.Invoke("削除"); }
        }

        private void BackColorMenuItem_Click(object sender, EventArgs e)
        {
            if (this.ItemSelected != null)
            { this.ItemSelected.Invoke("背景色"); }
        }
    }
}
