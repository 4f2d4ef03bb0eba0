/*
 * A right-click menu with three actions (edit items, background colour and delete), with a divider
 * before delete. Each click raises ActionRequested once, passing the clicked item's visible text,
 * so a subscriber tells the actions apart by that string. With no subscriber, a click does
 * nothing. The constructor builds and wires all items once through InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AttributeEditing
{
    #region    クラス  DiagramContextMenu
    /// <summary>
    /// 境界図形を右クリックすると表示される
    /// ContextMenuStrip を表すクラス
    /// </summary>
    public class DiagramContextMenu : System.Windows.Forms.ContextMenuStrip
    {
        #region          メンバ変数
        /// <summary>
        /// This stays null in the shown code, so Dispose only passes through to the base menu.
        /// </summary>
        private IContainer components = null;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem editMenuItem;
        private ToolStripSeparator separator;
        private ToolStripMenuItem backColorMenuItem;
        #endregion

        #region          メソッド
        public DiagramContextMenu()
        {
            this.InitializeComponent();
        }

        public void Reset()
        {
        }

        #region           メソッド
        private void OnDeleteClick(object sender, EventArgs e)
        {
            if (ActionRequested != null)
            {
                // The string equals deleteMenuItem.Text. A subscriber must compare against exactly
                // this value to recognise the delete action.
                ActionRequested("削除");
            }
        }
        #endregion

        #region           メソッド
        private void OnEditClick(object sender, EventArgs e)
        {
            if (ActionRequested != null)
            {
                ActionRequested("項目編集");
            }
        }
        #endregion

        #region           メソッド
        private void OnBackColorClick(object sender, EventArgs e)
        {
            if (ActionRequested != null)
            {
                ActionRequested("背景色");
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
            editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            separator = new System.Windows.Forms.ToolStripSeparator();
            backColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            //レイアウト処理開始
            this.SuspendLayout();

            //プロパティ変更
            // 
            // 削除toolStripMenuItem1
            // 
            this.deleteMenuItem.Name = "削除toolStripMenuItem";
            this.deleteMenuItem.Size = new System.Drawing.Size(193, 22);
            this.deleteMenuItem.Text = "削除";
            this.deleteMenuItem.Click += new System.EventHandler(OnDeleteClick);
            // 
            // 設定toolStripMenuItem2
            // 
            this.editMenuItem.Name = "設定toolStripMenuItem";
            this.editMenuItem.Size = new System.Drawing.Size(193, 22);
            this.editMenuItem.Text = "項目編集";
            this.editMenuItem.Click += new System.EventHandler(OnEditClick);
            // 
            // toolStripSeparator1
            // 
            this.separator.Name = "toolStripSeparator1";
            this.separator.Size = new System.Drawing.Size(190, 6);
            // 
            // 背景色toolStripMenuItem
            // 
            this.backColorMenuItem.Name = "背景色toolStripMenuItem";
            this.backColorMenuItem.Size = new System.Drawing.Size(124, 22);
            this.backColorMenuItem.Text = "背景色";
            this.backColorMenuItem.Click += new System.EventHandler(this.OnBackColorClick);
            //新規追加項目追加
            // 
            // contextMenuStrip1
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                {
                                    this.editMenuItem,
                                    this.backColorMenuItem,
                                    this.separator,
                                    this.deleteMenuItem
                                 });
            this.Size = new System.Drawing.Size(125, 76);

            //レイアウト処理の終了
            this.ResumeLayout(false);
        }
        #endregion

        #region          イベント
        public event DiagramContextMenu.MenuActionHandler ActionRequested;
        #endregion

        #region          デリゲート
        /// <summary>
        /// The argument is the label of the clicked item: 削除, 項目編集 or 背景色.
        /// </summary>
        public delegate void MenuActionHandler(string itemName);
        #endregion

    }
    #endregion

}
