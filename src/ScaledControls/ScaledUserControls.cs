/*
 * Three UserControl classes with identical bodies. Each one's constructor calls
 * InitializeComponent, which creates a components container and sets AutoScaleMode to Font, so
 * that child controls resize with the font rather than with screen DPI. Each Dispose frees the
 * container only when disposing is true, and then lets the base class release the control itself.
 * The classes differ only in name, so a change made to one has to be repeated in the other two to
 * keep them the same.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ScaledControls
{
    /// <summary>
    /// フォントに合わせて自動スケーリングする UserControl です。
    /// </summary>
    public class ScaledUserControlA : System.Windows.Forms.UserControl
    {
        #region デフォルト コンストラクタ

        /// <summary>
        /// Designer setup runs here, so the font scaling mode is in place before a caller adds
        /// children or sets properties.
        /// </summary>
        public ScaledUserControlA()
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
        /// AutoScaleMode is set to Font, so sizes scale by the ratio of the current font to the
        /// font used at design time.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }

    /// <summary>
    /// フォントに合わせて自動スケーリングする UserControl です。
    /// </summary>
    public class ScaledUserControlB : System.Windows.Forms.UserControl
    {
        #region デフォルト コンストラクタ

        /// <summary>
        /// Runs the same setup as ScaledUserControlA.
        /// </summary>
        public ScaledUserControlB()
        {
            this.InitializeComponent();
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
        /// The setup here is the same as in ScaledUserControlA, so an edit to one should be copied
        /// to the other.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

    /// <summary>
    /// フォントに合わせて自動スケーリングする UserControl です。
    /// </summary>
    public class ScaledUserControlC : System.Windows.Forms.UserControl
    {
        #region デフォルト コンストラクタ

        /// <summary>
        /// Runs the same setup as ScaledUserControlA and ScaledUserControlB.
        /// </summary>
        public ScaledUserControlC()
        {
            this.InitializeComponent();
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
