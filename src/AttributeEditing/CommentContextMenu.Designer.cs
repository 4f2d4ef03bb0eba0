using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace AttributeEditing
{
    partial class CommentContextMenu
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator separator;
        private System.Windows.Forms.ToolStripMenuItem backColorMenuItem;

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
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.separator = new System.Windows.Forms.ToolStripSeparator();
            this.backColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();

            this.deleteMenuItem.Name = "tsmenuコメント削除";
            this.deleteMenuItem.Size = new System.Drawing.Size(193, 22);
            this.deleteMenuItem.Text = "削除";
            this.deleteMenuItem.Click += new System.EventHandler(this.DeleteMenuItem_Click);

            this.separator.Name = "toolStripSeparator1";
            this.separator.Size = new System.Drawing.Size(190, 6);

            this.backColorMenuItem.Name = "背景色toolStripMenuItem";
            this.backColorMenuItem.Size = new System.Drawing.Size(112, 22);
            this.backColorMenuItem.Text = "背景色";
            this.backColorMenuItem.Click += new System.EventHandler(this.BackColorMenuItem_Click);

            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.backColorMenuItem, this.separator, this.deleteMenuItem});
            this.Size = new System.Drawing.Size(113, 54);
            this.ResumeLayout(false);
        }
    }
}
