using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace AttributeEditing
{
    partial class ClassCommentMenu
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem classMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commentMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.classMenuItem = new ToolStripMenuItem();
            this.commentMenuItem = new ToolStripMenuItem();

            this.SuspendLayout();

            this.classMenuItem.Name = "toolStripClass";
            this.classMenuItem.Size = new System.Drawing.Size(124, 22);
            this.classMenuItem.Text = "クラス";
            this.classMenuItem.Click += new System.EventHandler(ClassMenuItem_Click);

            this.commentMenuItem.Name = "toolStripComment";
            this.commentMenuItem.Size = new System.Drawing.Size(124, 22);
            this.commentMenuItem.Text = "コメント";
            this.commentMenuItem.Click += new System.EventHandler(this.CommentMenuItem_Click);

            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.classMenuItem, this.commentMenuItem });
            this.Size = new System.Drawing.Size(125, 48);
            this.ResumeLayout(false);
        }
    }
}
