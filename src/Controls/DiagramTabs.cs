/*
 * Hosts one diagram editor per class-diagram node, each on its own document tab. AddDiagramTab
 * builds and sizes the editor, wraps it in a DocumentTab bound to the node, adds the page, selects
 * it and makes the control visible. Adding and removing pages report the resulting tab count
 * through TabCountChanged, and a change of selection refreshes the selected page's title. These
 * handlers are attached only in InitializeComponent, so the constructor has to run before any of
 * this behaviour exists.
 */
using System;
using System.Windows.Forms; 
using DiagramEditing;
using UmlEditor.TreeNodes;
using DocumentTabs;

namespace Controls
{
    /// <summary>
    /// EditorAreaPanelを表すクラスです。
    /// </summary>
    public class DiagramTabs : TabControl
    {
        /// <summary>
        /// タブ数変更のデリゲート
        /// </summary>
        /// <param name="tabCount"></param>
        public delegate void TabCountChangedHandler(int tabCount);

        public event TabCountChangedHandler TabCountChanged;
        private System.ComponentModel.IContainer components;

        public DiagramTabs()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the new editor so the caller can keep working with it. The page itself stays
        /// owned by TabPages.
        /// </summary>
        public DiagramEditing.DiagramEditor AddDiagramTab(UmlEditor.TreeNodes.ClassDiagramNode node)
        {
            DiagramEditing.DiagramEditor diagram = new DiagramEditing.DiagramEditor();
            diagram.Dock = DockStyle.Fill;
            diagram.SubscribeMenus();
            diagram.ResizeCanvas(2000, 1500);

            // Starts the editor at the zoom stored on the node, reached through the BaseTreeNode
            // cast.
            diagram.Zoom = ((UmlEditor.TreeNodes.BaseTreeNode)node).Scale;

            DocumentTabs.DocumentTab tabPage = new DocumentTabs.DocumentTab();
            tabPage.Text = node.Text;

            // The page holds its document and its editor before it is added, since adding it may
            // select it at once and raise SelectedIndexChanged.
            tabPage.SetDocument(node);
            tabPage.Controls.Add(diagram);
            this.TabPages.Add(tabPage);
            // The view is attached only after the page has joined TabPages and already contains
            // the editor.
            tabPage.AttachView(diagram);
            // Always selects the page just added, which sits at the last index.
            this.SelectedIndex = this.TabPages.Count - 1;

            this.Refresh();
            // Shows the control if it was hidden, for example when no page was open before.
            if (!this.Visible)
            {
                this.Visible = true;
            }

            return diagram;
        }


        /// <summary>
        /// コントロールが追加されたときの動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DiagramTabs_ControlAdded(object sender, ControlEventArgs e)
        {
            // カウントイベント
            if (this.TabCountChanged != null)
            {
                // Count is read after the page has been added, so opening a first page reports 1.
                this.TabCountChanged(this.TabPages.Count);
            }
        }
     
        /// <summary>
        /// コントロールが削除されたときの動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DiagramTabs_ControlRemoved(object sender, ControlEventArgs e)
        {
            // カウントイベント
            if (this.TabCountChanged != null)
            {
                // Reports one less than TabPages.Count, so the removed page is not counted. With 3
                // pages counted here, listeners receive 2.
                this.TabCountChanged(this.TabPages.Count - 1);
            }
        }

        /// <summary>
        /// タブページ選択状態が変わったときの動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DiagramTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no page is selected, for example once every page has been
            // removed.
            if (this.SelectedIndex == -1)
            {
                return;
            }

            // The cast expects every page to be a DocumentTab. AddDiagramTab adds only that type.
            DocumentTabs.DocumentTab tabPage = (DocumentTabs.DocumentTab)this.TabPages[this.SelectedIndex];
            tabPage.RefreshTitle();
        }

        /// <summary>
        /// コントロールを破棄する
        /// </summary>
        /// <param name="disposing">
        /// アンマネージ リソースと共にマネージ リソースを解放する場合
        /// は true <see langword="を指定する" />。
        /// 解放する場合は false を指定する。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose(); 
            } 
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches the selection and add/remove handlers that keep TabCountChanged and the titles
        /// in step.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.SelectedIndexChanged += new System.EventHandler(this.DiagramTabs_SelectedIndexChanged);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.DiagramTabs_ControlAdded);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.DiagramTabs_ControlRemoved);
            this.ResumeLayout(false);

        }
    }
}
