/*
 * A PropertyGrid with the description pane and the toolbar hidden, so only the property list
 * shows. It disposes its own component container along with itself.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace PropertyEditing
{
    /****************************************************
     * ヘルプ欄とツールバーを非表示にしたPropertyGrid。
     ***************************************************/
    public class CustomPropertyGrid : PropertyGrid
    {
        private System.ComponentModel.IContainer components = null;

        public CustomPropertyGrid()
        {
            InitializeComponent();
            this.HelpVisible = false;
            this.ToolbarVisible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
