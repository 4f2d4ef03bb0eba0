/*
 * Main window of a diagram editor. A project tree sits in the left panel of a split container, and
 * a tab control of diagram editors sits in the right panel, with tool strips for zoom, line style
 * and name display and menus for printing, code output, options and version. The field mpanel
 * holds the editor of the current tab. Tab selection, tree node selection and zoom-out reassign
 * it, and most handlers skip their work while it is null. The constructor loads settings, the
 * project list and the window bounds, and FormClosing writes the same three stores back. A zoom
 * change always ends in zoomingToolStrip1.ZoomValue, whose change event pushes the value into the
 * editor and the zoom label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using DiagramEditing;
using Controls;
using UmlEditor.TreeNodes;
using DocumentTabs;
using Preferences;
using AttributeEditing;

namespace TextDemo
{
    /// <summary>
    /// メインフォーム。
    /// </summary>
    public partial class MainForm2 : Form
    {
        /// <summary>
        /// 選択中の図面エディタ。
        /// </summary>
        private DiagramEditor mpanel;

        /// <summary>
        /// コンポーネントコンテナ。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private LineToolStrip lineToolStrip1;
        private MenuStrip menuStrip1;
        private SplitContainer splitContainer1;

        /// <summary>
        /// プロジェクトツリー領域。
        /// </summary>
        private ProjectTree tree;

        /// <summary>
        /// Each page is a DocumentTab whose first control is a DiagramEditor and whose Tag is the
        /// tree node the tab belongs to. The handlers below cast Controls[0] and Tag on that basis.
        /// </summary>
        private DiagramTabs tabControl;
        private ToolStripMenuItem ファイルToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStrip toolStripNormal;
        private ToolStripButton 新規作成NToolStripButton;
        private ToolStripButton 開くOToolStripButton;
        private ToolStripButton 上書き保存SToolStripButton;
        /// <summary>
        /// InitializeComponent wires its ZoomValueChanged event to
        /// zoomingToolStrip1_ZoomingChanged, so setting ZoomValue is how the zoom buttons and tab
        /// changes reach the editor.
        /// </summary>
        private ZoomingStrip zoomingToolStrip1;
        private ToolStripButton toolStripZoomIn;
        private ToolStripButton toolStripZoomOut;
        private ToolStripLabel zoomLabel;
        private ToolStripMenuItem 出力ToolStripMenuItem;
        private ToolStripMenuItem mnuCode;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuOption;
        private ToolStripMenuItem mnuPrint;
        private ToolStripContainer toolStripContainer1;
        private DisplayTypeStrip displayTypeToolStrip1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuClose;
        private PrintPreviewDialog printPreviewDialog1;
        /// <summary>
        /// The constructor replaces the designer's instance with a new PrintDocument whose
        /// PrintPage handler draws the current diagram.
        /// </summary>
        private PrintDocument printDocument1;
        /// <summary>
        /// Made visible only while tabs exist; OnTabCountChanged and tree_ProjectClosed set this.
        /// </summary>
        private Button btnTabPageClose;
        private ToolStripMenuItem ヘルプToolStripMenuItem;
        private ToolStripMenuItem mnuVersion;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public MainForm2()
        {
            // Must run first, because every following line uses controls that InitializeComponent
            // creates.
            this.InitializeComponent();
            this.Visible = false;

            this.lineToolStrip1.InitializeRelationButtons();
            //表示タイプツールストリップは非表示初期表示
            this.displayTypeToolStrip1.InitializeItems();
            // Called before LoadProjects below, so the tree already holds the tab control when
            // projects are loaded into it.
            this.tree.SetTabControl(this.tabControl);
            this.tree.Select();

            //設定ファイルの取得
            try
            {
                // A failure is only reported, and start-up continues with whatever values
                // AppSettings holds.
                AppSettings s = new AppSettings();
                s.LoadSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show("設定ファイルの読み込み中にエラーが発生しました。" + "\n\n" + "【エラー内容】" + ex.Message, "NNUml",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            //プロジェクトリストファイル情報
            int selectedIndex = -1;
            // Stays null if LoadFileList throws, which makes the check below skip LoadProjects.
            List<ProjectData> prjList = null;

            try
            {
                FileListStore p = new FileListStore();
                prjList = p.LoadFileList(out selectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show("プロジェクトリストファイルの読み込み中にエラーが発生しました。" + "\n\n" + "【エラー内容】" + ex.Message, "NNUml",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Skips loading when the list failed to load or holds no projects.
            if (prjList != null && prjList.Count != 0)
            {
                this.tree.LoadProjects(prjList, selectedIndex);
            }

            // These two handlers are called directly so that the tool strip, close button, tab
            // control visibility and mpanel match whatever tabs exist after loading. With no tabs,
            // SelectedIndex is -1, and mpanel is set to null.
            this.OnTabCountChanged(this.tabControl.TabPages.Count);
            // Passes null for the event arguments; the handler does not read them.
            this.tabControl_SelectedIndexChanged(this.tabControl, null);

            //表示タイプ設定
            if (AppSettings.ClassDiagramButuri)
            {
                // ClassDiagramButuri is read after LoadSettings above, so the name mode from the
                // settings file is the one selected.
                this.displayTypeToolStrip1.SelectPhysicalName();
            }
            else
            {
                this.displayTypeToolStrip1.SelectLogicalName();
            }

            //印刷用
            printDocument1 = new PrintDocument();
            // PrintPage is bound to the mnuPrint_Click overload that takes PrintPageEventArgs. The
            // preview dialog renders its pages through this document.
            printDocument1.PrintPage += new PrintPageEventHandler(this.mnuPrint_Click);
            this.printPreviewDialog1.Document = printDocument1;

            //表示位置
            this.RestoreWindowBounds();
        }

        /// <summary>
        /// 表示位置の設定を行う。
        /// </summary>
        private void RestoreWindowBounds()
        {
            // Reads from Application.StartupPath, the same folder that frmMain_FormClosing saves
            // to.
            AppSettings2 u = new AppSettings2();
            u.LoadFromFolder(Application.StartupPath);

            // StartPosition is Manual in InitializeComponent, so these saved Left and Top values
            // decide where the form appears.
            this.Left = AppSettings2.MainLeft;
            this.Top = AppSettings2.MainTop;
            this.Width = AppSettings2.MainWidth;
            this.Height = AppSettings2.MainHeight;

            this.splitContainer1.SplitterDistance = AppSettings2.MainSplitterDistance;

            // Stays hidden until frmMain_Load has arranged the tool strips and shows it again.
            this.splitContainer1.Visible = false;
        }
        /// <summary>
        /// 画面ロードイベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // Packs the three tool strips left to right on row 0 of the top panel, each starting
            // at the sum of the widths before it. With the designer widths 199 and 173,
            // lineToolStrip1 starts at X 199 and displayTypeToolStrip1 at X 372.
            int x = 0;
            // Keeps toolStripNormal's own X and moves it only to Y 0. The strips after it are
            // placed from its width alone.
            this.toolStripNormal.Location = new Point(this.toolStripNormal.Location.X, 0);
            x = this.toolStripNormal.Width;
            this.lineToolStrip1.Location = new Point(x, 0);
            x += this.lineToolStrip1.Width;

            this.displayTypeToolStrip1.Location = new Point(x, 0);

            // Shows the split container that RestoreWindowBounds hid.
            this.splitContainer1.Visible = true;
        }
        /// <summary>
        /// 画面クローズイベント
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.Windows.Forms.FormClosingEventArgs"></see> instance containing the event data. </param>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //ビューで開いているファイルがある時
            if (this.tree.ConfirmSaveAll() == DialogResult.Cancel)
            {
                // Setting Cancel keeps the form open, but the method continues, so the project
                // list, bounds and settings below are still written.
                e.Cancel = true;
            }

            //プロジェクトリストファイルに記録
            List<ProjectData> projectList = this.tree.GetProjectData();

            try
            {
                FileListStore t = new FileListStore();
                // Stores the selected tab index with the list. The constructor gets it back
                // through LoadFileList's out parameter and passes it to LoadProjects.
                t.SaveFileList(projectList, this.tabControl.SelectedIndex);
            }
            catch (Exception ex)
            {
                MessageBox.Show("プロジェクトリストファイルの書き込み時にエラーが発生しました。" + "\n\n" + "【エラー内容】" + ex.Message, "NNUml",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            //表示位置
            AppSettings2.MainLeft = this.Left;
            AppSettings2.MainTop = this.Top;
            AppSettings2.MainWidth = this.Width;
            AppSettings2.MainHeight = this.Height;
            AppSettings2.MainSplitterDistance = this.splitContainer1.SplitterDistance;

            // Saves the bounds and splitter position captured above, which
            // RestoreWindowBounds reads at the next start-up.
            try
            {
                AppSettings2 u = new AppSettings2();
                u.SaveToFolder(Application.StartupPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("表示プロパティファイルの書き込み時にエラーが発生しました。" + "\n\n" + "【エラー内容】" + ex.Message, "NNUml",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            //設定ファイル
            try
            {
                // Each store is written in its own try block, so a failure in one still lets the
                // others run.
                AppSettings s = new AppSettings();
                s.SaveSettings();
            }
            catch (Exception ex)
            {
                MessageBox.Show("設定ファイルの書き込み時にエラーが発生しました。" + "\n\n" + "【エラー内容】" + ex.Message, "NNUml",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// キー押下イベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.Windows.Forms.KeyEventArgs"></see> instance containing the event data. </param>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is true, so the form sees these keys before the focused control.
                // Ctrl+S saves the project selected in the tree even when no diagram tab is open.
                if (e.Control && e.KeyCode == Keys.S)
                {
                    ProjectNode project = this.tree.GetSelectedProject();
                    this.tree.SaveProject(project);
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (this.mpanel != null)
                    {
                        this.mpanel.RemoveSelectedShapes();
                    }
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Opens the inline editor only when the diagram has no editor active, so
                    // pressing Return again does not open a second one.
                    if ((this.mpanel != null) && (!this.mpanel.HasActiveEditor()))
                    {
                        this.mpanel.ShowInlineEditor();
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    if (this.mpanel != null)
                    {
                        this.mpanel.CloseEditors();
                    }
                }
                else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    if (this.mpanel != null)
                    {
                        // Ctrl with Up or Down goes to HandleArrowKey, and plain Up or Down goes
                        // to HandleKeyDown.
                        if (e.Control)
                        {
                            this.mpanel.HandleArrowKey(e);
                        }
                        else
                        {
                            this.mpanel.HandleKeyDown(e);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception raised by these shortcuts is shown in a message box and not
                // passed on.
                MessageBox.Show(ex.Message, "NNUml", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 方向キー処理
        /// </summary>
        /// <param name="msg">The Windows <see cref="System.Windows.Forms.Message"/> to process.</param>
        /// <param name="keyData">One of the <see cref="System.Windows.Forms.Keys"/> values that represents the key to process.</param>
        /// <returns><c>true</c> if the character was processed by the control; otherwise, <c>false</c>. </returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Plain Up and Down are caught here, before the focused control handles them, and are
            // routed to frmMain_KeyDown; returning true marks them as handled. Ctrl+Up arrives as
            // Up plus Control, so it fails this equality, goes to the base class and reaches
            // frmMain_KeyDown through KeyPreview with e.Control true. The synthesized plain Up has
            // Control false, so it goes to HandleKeyDown.
            if (keyData == Keys.Up || keyData == Keys.Down)
            {
                frmMain_KeyDown(null, new KeyEventArgs(keyData));
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 印刷メニュー選択イベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void mnuPrint_Click(object sender, EventArgs e)
        {
            // Without an open diagram there is nothing to preview.
            if (this.mpanel == null)
            {
                return;
            }
            this.printPreviewDialog1.WindowState = FormWindowState.Maximized;
            // Showing the preview makes printDocument1 raise PrintPage, which is handled by the
            // overload below.
            this.printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// 印刷プレビュー対応
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void printPreviewDialog1_Shown(object sender, EventArgs e)
        {
            // Repaints this main form and activates it once the preview dialog has appeared.
            this.Refresh();
            Activate();
        }


        /// <summary>
        /// 印刷ページ選択イベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.Drawing.Printing.PrintPageEventArgs"></see> instance containing the event data. </param>
        private void mnuPrint_Click(object sender, PrintPageEventArgs e)
        {
            //ページの範囲を取得する
            System.Drawing.Rectangle rec = e.PageBounds;

            //描画する図面の最大幅を取得する
            float maxWidth = mpanel.GetMaxElementWidth();

            //描画倍率計算値 ページ幅 / (図面の最大幅 + 余白)
            float scale = Convert.ToSingle(rec.Width) / ((float)(maxWidth + 150));

            // Scale only shrinks the drawing and never enlarges it. With a page width of 850 and a
            // widest element of 1000, the scale is 850 / 1150, about 0.74. With a page width of
            // 1200 and a widest element of 300, the scale is 1200 / 450, about 2.67, which is
            // capped here to 1.
            if (scale >= 1)
            {
                scale = 1;
            }

            // Drawing is done on a clone, so the canvas resize, style and zoom set for printing
            // leave the on-screen editor untouched. The clone is disposed after drawing.
            DiagramEditor copy = (DiagramEditor)this.mpanel.Clone();

            // The clone gets a fixed 2000 by 1500 canvas before the draw style is applied.
            copy.ResizeCanvas(2000, 1500);
            copy.ApplyDrawStyle();


            copy.CanvasGraphics = e.Graphics;
            copy.Zoom = scale;

            // HasMorePages is never set and stays false, so the diagram always prints on one page.
            copy.DrawForPrint(e.Graphics, scale);
            copy.Dispose();
        }


        /// <summary>
        /// 終了メニュー選択イベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void mnuClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// オプションメニュー選択イベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void mnuOption_Click(object sender, EventArgs e)
        {
            frmOption obj = new frmOption();

            // The draw style is reset only when the dialog returns OK and a diagram is open, and
            // only the current editor is redrawn.
            if (obj.ShowDialog() == DialogResult.OK && this.mpanel != null)
            {
                this.mpanel.ResetDrawStyle();
                this.mpanel.RefreshCanvas();
            }
        }

        /// <summary>
        /// バージョンメニュー選択イベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void mnuVersion_Click(object sender, EventArgs e)
        {
            AboutForm obj = new AboutForm();
            obj.ShowDialog();
        }

        /// <summary>
        /// コード出力メニュー選択イベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void mnuCode_Click(object sender, EventArgs e)
        {
            if (this.mpanel == null)
            {
                return;
            }
            UmlEditor.Formatting.CodeOutputForm obj = new UmlEditor.Formatting.CodeOutputForm();
            // The code output form receives the shapes of the current editor only.
            obj.SetFigures(this.mpanel.Shapes);
            obj.ShowDialog();
        }


        /// <summary>
        /// ズームインクリック処理。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void toolStripZoomIn_Click(object sender, EventArgs e)
        {
            // Drops the last character of ZoomText, parses the number, rounds it down to a
            // multiple of 10, adds 10 and divides by 100. For the number 125: 125 / 10 = 12.5,
            // floor 12, 12 * 10 + 10 = 130, giving 1.3. For 100 the result is 1.1.
            float zoom = ((int)Math.Floor((float.Parse(this.mpanel.ZoomText.Substring(0, this.mpanel.ZoomText.Length - 1)) / 10)) * 10 + 10) / 100.00f;

            // The result is 0 only when the parsed number is at least -10 and below 0.
            if (zoom == 0)
            {
                return;
            }
            this.zoomingToolStrip1.ZoomValue = zoom;
        }

        /// <summary>
        /// ズームアウトクリック処理。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void toolStripZoomOut_Click(object sender, EventArgs e)
        {
            // When no editor is current, the editor of the last tab is used.
            if (this.mpanel == null)
            {
                this.mpanel = (DiagramEditor)this.tabControl.TabPages[this.tabControl.TabPages.Count - 1].Controls[0];
            }
            // Same rounding as zoom-in, but steps down by 10. The number 125 gives 120 - 10 = 110,
            // or 1.1, and 100 gives 0.9.
            float zoom = ((int)Math.Floor((float.Parse(this.mpanel.ZoomText.Substring(0, this.mpanel.ZoomText.Length - 1)) / 10)) * 10 - 10) / 100.00f;

            this.zoomingToolStrip1.ZoomValue = zoom;
        }


        /// <summary>
        /// ズームイベント。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void zoomingToolStrip1_ZoomingChanged(object sender, EventArgs e)
        {
            // Writes the strip's value into the editor, then reads ZoomText back, so the label
            // shows the editor's own text for the new zoom.
            this.mpanel.Zoom = this.zoomingToolStrip1.ZoomValue;
            this.zoomLabel.Text = this.mpanel.ZoomText;    //倍率ラベル
        }

        /// <summary>
        /// 線の種類変更処理。
        /// </summary>
        /// <param name="style">The selected line style.</param>
        private void lineToolStrip1_LineStyleChanged(LineToolStrip.LineStyle style)
        {
            // Converts through the integer value, so LineToolStrip.LineStyle and
            // DiagramPanel.LineKind must number matching members alike.
            int kind = Convert.ToInt32(style);

            if (this.mpanel != null)
            {
                this.mpanel.LineType = (DiagramEditing.DiagramPanel.LineKind)kind;
            }
        }

        /// <summary>
        /// 表示タイプ変更処理。
        /// </summary>
        /// <param name="isPhysicalName">物理名で表示するかどうか。</param>
        private void OnNameModeChanged(bool isPhysicalName)
        {
            // Kept in the static AppSettings.ClassDiagramButuri, which the constructor reads after
            // LoadSettings to select the display mode. Only the current editor is redrawn here.
            AppSettings.ClassDiagramButuri = isPhysicalName;
            if (this.mpanel != null)
            {
                this.mpanel.RefreshCanvas();
            }
        }



        /// <summary>
        /// ノード選択イベント。
        /// </summary>
        /// <param name="e">選択されたノード。</param>
        private void tree_NodeSelected(BaseTreeNode e)
        {
            // A node with a null Tag has no tab yet. It is cast to ClassDiagramNode and given a
            // new tab, whose editor becomes current, and the zoom strip then follows that editor's
            // zoom.
            if (e.Tag == null)
            {
                this.mpanel = this.tabControl.AddDiagramTab((ClassDiagramNode)e);
                this.zoomingToolStrip1.ZoomValue = this.mpanel.Zoom;
            }
            else
            {
                // Otherwise the Tag is the node's existing DocumentTab.
                DocumentTab t = (DocumentTab)e.Tag;

                // btnTabPageClose_Click sets IsOpen to false when it removes a tab, so a tab in
                // that state is added back to the tab control.
                if (t.IsOpen == false)
                {
                    this.tabControl.TabPages.Add(t);
                }
                this.mpanel = (DiagramEditor)(t.Controls[0]);

                if (this.mpanel != null)
                {
                    // Restores the zoom kept in the node's Scale, which btnTabPageClose_Click
                    // saves when a tab is closed.
                    this.mpanel.Zoom = e.Scale;
                }
                this.zoomingToolStrip1.ZoomValue = e.Scale;
            }

            // The zoom controls start disabled in InitializeComponent, and nothing in this form
            // disables them again. This block therefore does its work on the first node selection
            // only.
            if (this.zoomingToolStrip1.Enabled == false)
            {
                this.toolStripZoomIn.Enabled = true;

                this.toolStripZoomOut.Enabled = true;

                zoomingToolStrip1.Enabled = true;

                if (this.mpanel != null)
                {
                    this.zoomLabel.Text = this.mpanel.ZoomText;    //倍率ラベル
                }
            }
        }

        /// <summary>
        /// プロジェクト変更時にタブの並び順をクラス番号へ反映する。
        /// </summary>
        private void tree_ProjectModified()
        {
            // Numbers each page's node by its position in the tab control, starting at 0: the
            // first tab gets ClassIndex 0 and the third gets 2. Every page is cast to DocumentTab
            // with a ClassDiagramNode Tag.
            int index = -1;
            foreach (object page in this.tabControl.TabPages)
            {
                ClassDiagramNode node = (ClassDiagramNode)((DocumentTab)page).Tag;
                index++;
                node.ClassIndex = index;
            }
        }

        /// <summary>
        /// プロジェクトクローズ処理。
        /// </summary>
        private void tree_ProjectClosed()
        {
            // Visibility follows whether any tabs remain. Unlike OnTabCountChanged, this method
            // leaves toolStripNormal's Enabled state untouched.
            if (this.tabControl.TabPages.Count != 0)
            {
                this.btnTabPageClose.Visible = true;
                this.tabControl.Visible = true;
                return;
            }
            this.btnTabPageClose.Visible = false;
            this.tabControl.Visible = false;
        }

        /// <summary>
        /// タブ追加・タブ削除処理。
        /// </summary>
        /// <param name="tabPageCount">The tab page count.</param>
        private void OnTabCountChanged(int tabPageCount)
        {
            // With tabs present, the close button is shown. toolStripNormal is enabled only when
            // the tab control was hidden, which happens when the count goes from zero to a
            // positive number.
            if (tabPageCount != 0)
            {
                this.btnTabPageClose.Visible = true;

                if (this.tabControl.Visible == false)
                {
                    this.tabControl.Visible = true;
                    this.toolStripNormal.Enabled = true;
                    return;
                }
            }
            else
            {
                // With no tabs, the close button and tab control are hidden and toolStripNormal,
                // which holds the zoom controls, is disabled.
                this.btnTabPageClose.Visible = false;
                this.tabControl.Visible = false;
                this.toolStripNormal.Enabled = false;
            }
        }

        /// <summary>
        /// 選択タブ変更処理。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tabIndex = this.tabControl.SelectedIndex;

            // An index of -1 means no tab is selected. mpanel is cleared so that handlers checking
            // it for null skip their work.
            if (tabIndex == -1)
            {
                this.mpanel = null;
                return;
            }

            // Ignores an index that lies past the last page.
            if (this.tabControl.TabPages.Count <= tabIndex)
            {
                return;
            }

            this.mpanel = (DiagramEditor)this.tabControl.TabPages[tabIndex].Controls[0];
            //入出力ファイル(プロジェクト)情報
            BaseTreeNode prj = (BaseTreeNode)((DocumentTab)this.tabControl.TabPages[tabIndex]).Tag;

            //ツリーのSelectedノード変更
            if (prj != null)
            {
                // Moves the tree selection to the node that owns the newly selected tab.
                this.tree.SelectedNode = prj;
            }
            //倍率変更処理
            this.zoomingToolStrip1.ZoomValue = (float)this.mpanel.Zoom;
        }

        /// <summary>
        /// タブクローズ。
        /// </summary>
        /// <param name="sender">The source of the event. </param>
        /// <param name="e">The <see cref="T:System.EventArgs"></see> instance containing the event data. </param>
        private void btnTabPageClose_Click(object sender, EventArgs e)
        {
            // The selected tab's Tag is its ClassDiagramNode, and that node's Tag is the same
            // DocumentTab. The tab object stays attached to the node after removal, so
            // tree_NodeSelected can add it back.
            ClassDiagramNode prjFile = (ClassDiagramNode)this.tabControl.SelectedTab.Tag;
            DocumentTab tab = (DocumentTab)prjFile.Tag;

            // IsOpen set to false is what tree_NodeSelected checks before adding the page back to
            // the tab control.
            tab.IsOpen = false;
            DiagramEditor ope = (DiagramEditor)tab.Controls[0];

            // Saves the editor's zoom on the node, so reopening the tab through tree_NodeSelected
            // restores it.
            prjFile.Scale = ope.Zoom;

            ope.ClearSelection();

            this.tabControl.TabPages.Remove(this.tabControl.SelectedTab);
        }

        /// <summary>
        /// 使用中のリソースを解放する。
        /// </summary>
        /// <param name="disposing">マネージリソースを解放する場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; it is disposed only on an explicit
            // Dispose call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面部品の初期化。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
            this.toolStripNormal = new ToolStrip();
            this.新規作成NToolStripButton = new ToolStripButton();
            this.開くOToolStripButton = new ToolStripButton();
            this.上書き保存SToolStripButton = new ToolStripButton();
            this.zoomLabel = new ToolStripLabel();
            this.toolStripZoomOut = new ToolStripButton();
            this.zoomingToolStrip1 = new ZoomingStrip();
            this.toolStripZoomIn = new ToolStripButton();
            this.menuStrip1 = new MenuStrip();
            this.ファイルToolStripMenuItem = new ToolStripMenuItem();
            this.mnuPrint = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mnuClose = new ToolStripMenuItem();
            this.出力ToolStripMenuItem = new ToolStripMenuItem();
            this.mnuCode = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnuOption = new ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new ToolStripMenuItem();
            this.mnuVersion = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.tree = new ProjectTree();
            this.btnTabPageClose = new Button();
            this.tabControl = new DiagramTabs();
            this.toolStrip1 = new ToolStrip();
            this.toolStripContainer1 = new ToolStripContainer();
            this.displayTypeToolStrip1 = new DisplayTypeStrip();
            this.lineToolStrip1 = new LineToolStrip();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.printDocument1 = new PrintDocument();
            this.toolStripNormal.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripNormal
            // 
            this.toolStripNormal.Dock = DockStyle.None;
            this.toolStripNormal.Items.AddRange(new ToolStripItem[] {
                this.新規作成NToolStripButton,
                this.開くOToolStripButton,
                this.上書き保存SToolStripButton,
                this.zoomLabel,
                this.toolStripZoomOut,
                this.zoomingToolStrip1,
                this.toolStripZoomIn});
            this.toolStripNormal.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripNormal.Location = new Point(3, 50);
            this.toolStripNormal.Name = "toolStripNormal";
            this.toolStripNormal.Size = new Size(199, 25);
            this.toolStripNormal.TabIndex = 1;
            // 
            // 新規作成NToolStripButton
            // 
            this.新規作成NToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.新規作成NToolStripButton.Image = ((Image)(resources.GetObject("新規作成NToolStripButton.Image")));
            this.新規作成NToolStripButton.ImageTransparentColor = Color.Magenta;
            this.新規作成NToolStripButton.Name = "新規作成NToolStripButton";
            this.新規作成NToolStripButton.Size = new Size(23, 22);
            this.新規作成NToolStripButton.Text = "新規作成(&N)";
            this.新規作成NToolStripButton.Visible = false;
            // 
            // 開くOToolStripButton
            // 
            this.開くOToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.開くOToolStripButton.Image = ((Image)(resources.GetObject("開くOToolStripButton.Image")));
            this.開くOToolStripButton.ImageTransparentColor = Color.Magenta;
            this.開くOToolStripButton.Name = "開くOToolStripButton";
            this.開くOToolStripButton.Size = new Size(23, 22);
            this.開くOToolStripButton.Text = "開く(&O)";
            this.開くOToolStripButton.Visible = false;
            // 
            // 上書き保存SToolStripButton
            // 
            this.上書き保存SToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.上書き保存SToolStripButton.Image = ((Image)(resources.GetObject("上書き保存SToolStripButton.Image")));
            this.上書き保存SToolStripButton.ImageTransparentColor = Color.Magenta;
            this.上書き保存SToolStripButton.Name = "上書き保存SToolStripButton";
            this.上書き保存SToolStripButton.Size = new Size(23, 22);
            this.上書き保存SToolStripButton.Text = "上書き保存(&S)";
            this.上書き保存SToolStripButton.Visible = false;
            // 
            // zoomLabel
            // 
            this.zoomLabel.AutoSize = false;
            this.zoomLabel.ForeColor = Color.Black;
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new Size(41, 22);
            // 
            // toolStripZoomOut
            // 
            this.toolStripZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripZoomOut.Enabled = false;
            this.toolStripZoomOut.Image = ((Image)(resources.GetObject("toolStripZoomOut.Image")));
            this.toolStripZoomOut.ImageTransparentColor = Color.Magenta;
            this.toolStripZoomOut.Name = "toolStripZoomOut";
            this.toolStripZoomOut.Size = new Size(23, 22);
            this.toolStripZoomOut.Text = "toolStripButton2";
            this.toolStripZoomOut.Click += new EventHandler(this.toolStripZoomOut_Click);
            // 
            // zoomingToolStrip1
            // 
            this.zoomingToolStrip1.Enabled = false;
            this.zoomingToolStrip1.Name = "zoomingToolStrip1";
            this.zoomingToolStrip1.Size = new Size(100, 22);
            this.zoomingToolStrip1.ZoomValue = 1f;
            this.zoomingToolStrip1.ZoomValueChanged += new EventHandler(this.zoomingToolStrip1_ZoomingChanged);
            // 
            // toolStripZoomIn
            // 
            this.toolStripZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripZoomIn.Enabled = false;
            this.toolStripZoomIn.Image = ((Image)(resources.GetObject("toolStripZoomIn.Image")));
            this.toolStripZoomIn.ImageTransparentColor = Color.Magenta;
            this.toolStripZoomIn.Name = "toolStripZoomIn";
            this.toolStripZoomIn.Size = new Size(23, 22);
            this.toolStripZoomIn.Text = "toolStripButton1";
            this.toolStripZoomIn.Click += new EventHandler(this.toolStripZoomIn_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.ファイルToolStripMenuItem,
                this.出力ToolStripMenuItem,
                this.ヘルプToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(562, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuPrint,
                this.toolStripSeparator2,
                this.mnuClose});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.Size = new Size(52, 20);
            this.ファイルToolStripMenuItem.Text = "ファイル";
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Size = new Size(104, 22);
            this.mnuPrint.Text = "印刷";
            this.mnuPrint.Click += new EventHandler(this.mnuPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(101, 6);
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new Size(104, 22);
            this.mnuClose.Text = "閉じる";
            this.mnuClose.Click += new EventHandler(this.mnuClose_Click);
            // 
            // 出力ToolStripMenuItem
            // 
            this.出力ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuCode,
                this.toolStripSeparator1,
                this.mnuOption});
            this.出力ToolStripMenuItem.Name = "出力ToolStripMenuItem";
            this.出力ToolStripMenuItem.Size = new Size(46, 20);
            this.出力ToolStripMenuItem.Text = "ツール";
            // 
            // mnuCode
            // 
            this.mnuCode.Name = "mnuCode";
            this.mnuCode.Size = new Size(152, 22);
            this.mnuCode.Text = "コード出力";
            this.mnuCode.Click += new EventHandler(this.mnuCode_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(149, 6);
            // 
            // mnuOption
            // 
            this.mnuOption.Name = "mnuOption";
            this.mnuOption.Size = new Size(152, 22);
            this.mnuOption.Text = "オプション";
            this.mnuOption.Click += new EventHandler(this.mnuOption_Click);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuVersion});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.Size = new Size(48, 20);
            this.ヘルプToolStripMenuItem.Text = "ヘルプ";
            // 
            // mnuVersion
            // 
            this.mnuVersion.Name = "mnuVersion";
            this.mnuVersion.Size = new Size(118, 22);
            this.mnuVersion.Text = "バージョン";
            this.mnuVersion.Click += new EventHandler(this.mnuVersion_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tree);
            this.splitContainer1.Panel2.BackColor = SystemColors.AppWorkspace;
            this.splitContainer1.Panel2.Controls.Add(this.btnTabPageClose);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl);
            this.splitContainer1.Size = new Size(562, 358);
            this.splitContainer1.SplitterDistance = 187;
            this.splitContainer1.TabIndex = 2;
            // 
            // tree
            // 
            this.tree.Dock = DockStyle.Fill;
            this.tree.HideSelection = false;
            this.tree.LabelEdit = true;
            this.tree.Location = new Point(0, 0);
            this.tree.Name = "treeView1";
            this.tree.Size = new Size(187, 358);
            this.tree.TabIndex = 0;
            this.tree.NodeSelected += new ProjectTree.NodeSelectedHandler(this.tree_NodeSelected);
            this.tree.ProjectModified += new ProjectTree.ProjectModifiedHandler(this.tree_ProjectModified);
            this.tree.ProjectClosed += new ProjectTree.ProjectClosedHandler(this.tree_ProjectClosed);
            // 
            // btnTabPageClose
            // 
            this.btnTabPageClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnTabPageClose.BackColor = SystemColors.Window;
            this.btnTabPageClose.Location = new Point(349, 0);
            this.btnTabPageClose.Name = "btnTabPageClose";
            this.btnTabPageClose.Size = new Size(19, 21);
            this.btnTabPageClose.TabIndex = 1;
            this.btnTabPageClose.Text = "×";
            this.btnTabPageClose.UseVisualStyleBackColor = false;
            this.btnTabPageClose.Click += new EventHandler(this.btnTabPageClose_Click);
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(371, 358);
            this.tabControl.TabIndex = 0;
            this.tabControl.Visible = false;
            this.tabControl.TabCountChanged += new DiagramTabs.TabCountChangedHandler(this.OnTabCountChanged);
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.Location = new Point(78, 138);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(111, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new Size(562, 358);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new Size(562, 433);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.TabStop = false;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.displayTypeToolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.lineToolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripNormal);
            // 
            // displayTypeToolStrip1
            // 
            this.displayTypeToolStrip1.Dock = DockStyle.None;
            this.displayTypeToolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.displayTypeToolStrip1.Location = new Point(92, 0);
            this.displayTypeToolStrip1.Name = "displayTypeToolStrip1";
            this.displayTypeToolStrip1.Size = new Size(58, 25);
            this.displayTypeToolStrip1.TabIndex = 2;
            this.displayTypeToolStrip1.NameModeChanged += new DisplayTypeStrip.DisplayTypeChangedHandler(this.OnNameModeChanged);
            // 
            // lineToolStrip1
            // 
            this.lineToolStrip1.Dock = DockStyle.None;
            this.lineToolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.lineToolStrip1.Location = new Point(3, 25);
            this.lineToolStrip1.Name = "lineToolStrip1";
            this.lineToolStrip1.Size = new Size(173, 25);
            this.lineToolStrip1.TabIndex = 0;
            this.lineToolStrip1.Text = "lineToolStrip1";
            this.lineToolStrip1.LineStyleChanged += new LineToolStrip.LineStyleChangedHandler(this.lineToolStrip1_LineStyleChanged);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            this.printPreviewDialog1.Shown += new EventHandler(this.printPreviewDialog1_Shown);
            // 
            // MainForm2
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(562, 457);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "NNUml";
            this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new EventHandler(this.frmMain_Load);
            this.KeyDown += new KeyEventHandler(this.frmMain_KeyDown);
            this.toolStripNormal.ResumeLayout(false);
            this.toolStripNormal.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
