/*
 * A UserControl that sets AutoScaleMode to Font when it is constructed, so child controls scale
 * with the font. It frees its components container in Dispose only when disposing is true, and
 * then lets the base class release the control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ScaledControlsExtra
{
    /// <summary>
    /// フォントに合わせて自動スケーリングする UserControl です。
    /// </summary>
    public class ScaledUserControlD : System.Windows.Forms.UserControl
    {
        #region デフォルト コンストラクタ

        public ScaledUserControlD()
        {
            InitializeComponent();
        }

        #endregion

        #region 非ビジュアル コンポーネントの参照

        private System.ComponentModel.IContainer components;

        #endregion

        #region プライベートメソッド

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and turns on font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
