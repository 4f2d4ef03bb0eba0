/*
 * A Panel subclass whose constructor turns on double buffering, so that painting is done off
 * screen and then drawn in one step, which reduces flicker. The components container it creates in
 * InitializeComponent is disposed in Dispose.
 */
using System.Windows.Forms;

namespace AttributeEditing
{
    public class DoubleBufferedPanel : System.Windows.Forms.Panel
    { 
        #region プロパティ

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DoubleBufferedPanel()
        {
            this.InitializeComponent();
            // This is set after InitializeComponent, so that designer setup does not undo it.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// リソースを破棄します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容
        /// をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
        #endregion
    }
}
