/*
 * An otherwise empty user control that creates a component container with font-based scaling, and
 * disposes that container when it is disposed.
 */
using System.Windows.Forms;

namespace Controls
{
    public class DiagramPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public DiagramPanel()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// When disposing is false, only the base cleanup runs.
        /// </summary>
        protected override void Dispose(
            bool disposing)
        {
            // リソースの解放
            if (disposing && (components != null)) // リソースの解放か？
            {
                components.Dispose();     // ツールの標準形リソースクリア
            }
            base.Dispose(disposing);
        }
    }
}
