/*
 * A UserControl that sets AutoScaleMode to Font in InitializeComponent, so child controls scale
 * with the font. Dispose frees the components container only when disposing is true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ScaledControlsExtra
{
    /// <summary>
    /// フォントに合わせて自動スケーリングする UserControl です。
    /// </summary>
    public class ScaledUserControlE : System.Windows.Forms.UserControl
    {
        #region デフォルト コンストラクタ

        public ScaledUserControlE()
        {
            this.InitializeComponent();
        }
        #endregion
        #region プロパティ

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    } 
}
