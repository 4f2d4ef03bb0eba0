/*
 * A one-item right-click menu whose only entry, delete, raises ActionRequested with the string 削除.
 * If nothing subscribes, the click is ignored. The constructor builds the item through
 * InitializeComponent. Dispose releases components, which the shown code leaves null, and then the
 * base menu.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AttributeEditing
{
    #region    クラス  SimpleContextMenu
    /// <summary>
    /// 接続線を右クリックすると表示される
    /// ContextMenuStrip を表すクラス
    /// </summary>
    public class SimpleContextMenu : System.Windows.Forms.ContextMenuStrip
    {
        #region          メンバ変数
        private IContainer components = null;
        private ToolStripMenuItem deleteMenuItem;
        #endregion

        #region          メソッド
        public SimpleContextMenu()
        {
            this.InitializeComponent();
        }

        #region           メソッド
        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (this.ActionRequested != null)
            {
                // This is the same string DiagramContextMenu sends for delete, so a method taking
                // one string can handle delete from either menu.
                this.ActionRequested("削除");
            }
        }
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
            //ToolStripMenuItemインスタンス生成
            deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            //レイアウト処理開始
            this.SuspendLayout();

            //プロパティ変更
            // 
            // 削除StripMenuItem1
            // 
            this.deleteMenuItem.Name = "削除StripMenuItem1";
            this.deleteMenuItem.Size = new System.Drawing.Size(100, 22);
            this.deleteMenuItem.Text = "削除";
            this.deleteMenuItem.Click += new System.EventHandler(this.OnDeleteClick);
            //新規追加項目追加
            // 
            // contextMenuStrip1
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                {
                                    this.deleteMenuItem
                                });
            this.Size = new System.Drawing.Size(101, 26);

            //レイアウト処理の終了
            this.ResumeLayout(false);
        }
        #endregion

        #region          イベント
        public event SimpleContextMenu.SimpleMenuActionHandler ActionRequested;
        #endregion

        #region          デリゲート
        public delegate void SimpleMenuActionHandler(string itemName);
        #endregion

    }
    #endregion

}
