/*
 * Provides the diagram editing panel. It routes selection events from the base panel to one of
 * four context menus and keeps the current selection for the menu actions. Those actions edit an
 * item, delete shapes, set a fill color, delete a line or start placing a new shape. Shapes live
 * in the Painter's Items list, which the Shapes property exposes directly. InitializeComponent
 * wires the selection events at construction, but the menu actions take effect only after
 * SubscribeMenus has been called. The panel also copies the diagram with fresh render settings and
 * forwards key presses to a selected box shape.
 */
namespace DiagramEditing {
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Comments;
    using Abstractions;

    /// <summary>
    /// 図のパネルをを管理するクラスです。
    /// </summary>
    public class DiagramEditor : DiagramPanel {

        #region フィールド

        /// <summary>
        /// Set by OnElementsSelected and reset to null by the line and background handlers; the
        /// object and comment menu handlers act on whatever the last shape selection stored here.
        /// </summary>
        List<Comments.ScaledShape> selectedShapes;
        Connectors.Connector selectedConnector;

        // コンポーネント
        System.ComponentModel.IContainer components;

        // コンテキストメニュー
        readonly AttributeEditing.DiagramContextMenu objectMenu = new AttributeEditing.DiagramContextMenu();  // 図形編集クラス
        /// <summary>
        /// Each menu is created once and reused; the selection handlers only swap which one is
        /// assigned to ContextMenuStrip.
        /// </summary>
        readonly AttributeEditing.SimpleContextMenu lineMenu = new AttributeEditing.SimpleContextMenu();  // 線編集クラス
        readonly AttributeEditing.CommentContextMenu commentMenu = new AttributeEditing.CommentContextMenu();  // 小枠編集クラス
        readonly AttributeEditing.ClassCommentMenu canvasMenu = new AttributeEditing.ClassCommentMenu();  // 描画枠編集クラス

        #endregion

        #region プロパティ

        /// <summary>
        /// 図形
        /// </summary>
        public List<Comments.ShapeBase> Shapes {
            get {
                // Reads and replaces the Painter's list itself, so adding to Shapes adds to what
                // is painted.
                return this.Painter.Items;
            }
            set {
                this.Painter.Items = value;
            }
        }

        /// <summary>
        /// デバイスコンテキストへのアクセス用オブジェクト
        /// </summary>
        public Graphics CanvasGraphics {
            set {
                // Write-only: it passes the graphics object to the base panel's Canvas.
                this.Canvas = value;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DiagramEditor() {
            // Designer setup also subscribes the three selection events, so menu routing works
            // from construction.
            this.InitializeComponent();
        }

        #endregion

        #region publicメソッド

        /// <summary>
        /// メニューのイベントを登録する
        /// </summary>
        public void SubscribeMenus() {

            // Reset runs before subscribing. Each call adds another handler to every menu, so
            // calling this twice makes each action run twice.
            this.objectMenu.Reset();
            this.objectMenu.ActionRequested += new AttributeEditing.DiagramContextMenu.MenuActionHandler(this.OnObjectMenuSelected);

            this.lineMenu.ActionRequested += new AttributeEditing.SimpleContextMenu.SimpleMenuActionHandler(this.OnLineMenuSelected);

            this.canvasMenu.ItemSelected += new AttributeEditing.ClassCommentMenu.MenuSelectHandler(this.OnCanvasMenuSelected);

            this.commentMenu.ItemSelected += new AttributeEditing.CommentContextMenu.CommentMenuSelectHandler(this.OnCommentMenuSelected);

        }

        /// <summary>
        /// 選択図形を削除する
        /// </summary>
        public void RemoveSelectedShapes() {

            // 選択図形に削除の印を付ける
            foreach (Comments.ScaledShape shape in Shapes) {
                // Selected shapes are only marked hidden here. The Painter's DeleteSelected does
                // the removal, and then the canvas is refreshed and the diagram is flagged as
                // changed.
                if (shape.IsSelected == true) {
                    shape.IsHidden = true;
                }
            }

            // 図形を破棄する
            this.Painter.DeleteSelected();

            // 再描画する
            this.RefreshCanvas();

            // 変更ありにする
            this.Dirty = true;

        }

        #endregion

        #region privateメソッド

        /// <summary>
        /// オブジェクトメニューから選択時に実行される処理
        /// </summary>
        /// <param name="item">選択したアイテムの値</param>
        private void OnObjectMenuSelected(string item) {

            // The item strings are matched exactly, so they must equal the texts the menu raises.
            if (item == "項目編集") { // 項目編集

                ItemSettings.ItemEditorForm editor = new ItemSettings.ItemEditorForm();
                // Only the first selected shape is edited, and only when it is a BoxShape; any
                // other selection does nothing.
                if (this.selectedShapes[0] is Comments.BoxShape) {
                    Comments.BoxShape box = (Comments.BoxShape)this.selectedShapes[0];
                    editor.LoadState(box);
                    // The result is read before the dialog is disposed. Cancel leaves Dirty
                    // untouched and skips the redraw.
                    System.Windows.Forms.DialogResult result = editor.ShowDialog();
                    editor.Dispose();
                    if (result == System.Windows.Forms.DialogResult.Cancel) {
                        return;
                    }
                    this.Dirty = true;

                    // 再描画する
                    this.RenderBackdrop();
                }

            } else if (item == "削除") { // 図形削除

                // Each selected shape is marked hidden, and DeleteSelected is called once for each
                // shape rather than once after the loop.
                foreach (Comments.ScaledShape shape in this.selectedShapes) {

                    // 図形を削除する
                    shape.IsHidden = true;

                    // 図形を破棄する
                    this.Painter.DeleteSelected();
                }

                // 再描画する
                this.RefreshCanvas();

                // 変更ありにする
                this.Dirty = true;

            } else if (item == "背景色") { // 背景色

                // White is the starting color. PickColor can change it through ref, and the shapes
                // are filled only when the dialog returns OK.
                Color color = Color.White;

                if (this.PickColor(ref color) == System.Windows.Forms.DialogResult.OK) {

                    foreach (Comments.ScaledShape shape in this.selectedShapes) {
                        shape.FillColor = color;
                    }

                    // 再描画する
                    this.RefreshCanvas();

                    // 変更ありにする
                    this.Dirty = true;

                }

            }
        }

        /// <summary>
        /// コメント枠メニューから選択時に実行される処理
        /// </summary>
        /// <param name="item">選択したアイテムの値</param>
        private void OnCommentMenuSelected(string item) {

            // Runs the same color and delete steps as the object menu, without item editing.
            if (item == "背景色") { // 背景色

                Color color = Color.White;

                if (this.PickColor(ref color) == System.Windows.Forms.DialogResult.OK) {

                    foreach (Comments.ScaledShape shape in this.selectedShapes) {
                        shape.FillColor = color;
                    }

                    // 再描画する
                    this.RefreshCanvas();

                    // 変更ありにする
                    this.Dirty = true;

                }

            } else if (item == "削除") { // 図形削除

                foreach (Comments.ScaledShape shape in this.selectedShapes) {

                    // 図形を削除する
                    shape.IsHidden = true;

                    // 図形を破棄する
                    this.Painter.DeleteSelected();
                }

                // 再描画する
                this.RefreshCanvas();

                // 変更ありにする
                this.Dirty = true;

            }
        }

        /// <summary>
        /// 線メニューから選択時に実行される処理
        /// </summary>
        /// <param name="item">選択したアイテムの値</param>
        private void OnLineMenuSelected(string item) {

            // The line to remove comes from the base panel's own selection; selectedConnector is
            // not passed.
            if (item == "削除") { // 削除

                // 選択した線を削除する
                base.RemoveSelectedLine();

            }
        }

        /// <summary>
        /// 描画枠メニューから選択時に実行される処理
        /// </summary>
        /// <param name="item">選択したアイテムの値</param>
        private void OnCanvasMenuSelected(string item) {

            // カーソル位置を取得する
            System.Drawing.Point position = Cursor.Position;
            // Cursor.Position is in screen coordinates and is read once for each axis.
            int x = position.X;
            position = Cursor.Position;
            int y = position.Y;

            // Class starts rectangle placement and Comment starts ellipse placement, each drawing
            // a preview at the cursor.
            if (item == "Class") { // クラス図

                this.CurrentMode = DiagramPanel.PanelMode.PlacingRectangle;
                this.DrawRectanglePreview(x, y);

            } else if (item == "Comment") { // コメント

                this.CurrentMode = DiagramPanel.PanelMode.PlacingEllipse;
                this.DrawWidePreview(x, y);

            }
        }

        /// <summary>複数選択状態で右クリックのポップアップメニューを表示する</summary>
        private void OnElementsSelected(List<Comments.ScaledShape> shapes) {

            // Keeping the list lets the menu handlers act on these shapes later, and clearing the
            // connector keeps only one kind of selection.
            this.selectedShapes = shapes;
            this.selectedConnector = null;

            // The menu follows the last shape whose type matches, so a mixed selection ending in a
            // comment shows the comment menu. If no shape matches, the previous menu stays.
            foreach (Comments.ScaledShape shape in shapes) {

                if (shape is Comments.BoxShape) {
                    this.ContextMenuStrip = this.objectMenu;
                } else if (shape is Comments.CommentItem) {
                    this.ContextMenuStrip = this.commentMenu;
                }
            }
        }

        /// <summary>線の始点・終点位置右クリック時のみ実行する</summary>
        private void OnLineSelected(Connectors.Connector connector) {
            this.ContextMenuStrip = this.lineMenu;
            // Shape and line selections exclude each other, so the shape list is dropped here.
            this.selectedShapes = null;
            this.selectedConnector = connector;
        }

        /// <summary>図の上で右クリック時のみ実行する</summary>
        void OnBackgroundSelected() {
            // A right-click on empty canvas clears both selections and offers the placement menu.
            this.ContextMenuStrip = this.canvasMenu;
            this.selectedShapes = null;
            this.selectedConnector = null;
        }

        #endregion

        /// <summary>
        /// 図の情報をコピーする
        /// </summary>
        /// <returns>図の情報のコピー</returns>
        public object Clone() {

            // The copy gets a new RenderSettings, which every duplicated shape shares.
            DiagramEditor copy = new DiagramEditor();

            Rendering.RenderSettings settings = new Rendering.RenderSettings();
            copy.DrawStyle = settings;

            Comments.BoxShape box = null;

            Comments.CommentItem comment = null;

            foreach (Comments.ShapeBase shape in this.Shapes) {

                // Only BoxShape and CommentItem shapes are copied, in their original order; shapes
                // of any other type are left out of the copy.
                if (shape is Comments.BoxShape) { // クラス図

                    box = (Comments.BoxShape)((Comments.BoxShape)shape).Duplicate(settings);
                    copy.Shapes.Add(box);


                } else if (shape is Comments.CommentItem) { // コメント

                    comment = (Comments.CommentItem)((Comments.CommentItem)shape).CloneWithSettings(settings);
                    copy.Shapes.Add(comment);

                }
            }

            return copy;
        }

        /// <summary>
        /// キーダウンイベント、選択項目のカーソル移動
        /// </summary>
        /// <param name="e">キー情報</param>
        public void HandleKeyDown(KeyEventArgs e) {

            // Keys are ignored when nothing is selected. Only the first selected element is
            // considered, and only when it is a BoxShape.
            if (this.SelectedElements.Count == 0) {
                return;
            }

            if (this.SelectedElements[0] is Comments.BoxShape) { // クラス図

                // 移動先の位置を取得する
                Comments.BoxShape box = (Comments.BoxShape)this.SelectedElements[0];
                // The box handles the key itself; afterwards its selected row, if there is one,
                // positions the inline editor.
                box.HandleKeyDown(e);
                Rendering.DiagramItem item = box.GetSelectedItem();

                // 表示用の枠を移動する
                if (this.ActiveInlineEditor != null && item != null) {

                    // 縦位置が指定した場所から異なる場合は描画位置を変えておく
                    this.ActiveInlineEditor.Top = (int)item.Top;

                    // The editor moves to the row's top and shows that row's text, so it stays
                    // over the row the key moved to.
                    this.ActiveInlineEditor.SetText(item.Text);
                }

                // 移動したので再描画する
                this.RenderAll();
            }
        }

        /// <summary>
        /// キーアップイベント、選択項目のカーソル移動
        /// </summary>
        /// <param name="e">キー情報</param>
        public void HandleArrowKey(KeyEventArgs e) {

            if (this.SelectedElements.Count == 0) {
                return;
            }

            if (this.SelectedElements[0] is Comments.BoxShape) { // クラス図

                Comments.BoxShape box = (Comments.BoxShape)this.SelectedElements[0];

                // Up moves the selected row up; any other key moves it down.
                if (e.KeyCode == System.Windows.Forms.Keys.Up) {
                    // This path marks the diagram as changed; HandleKeyDown does not.
                    box.MoveUp();
                } else {
                    box.MoveDown();
                }
                this.Dirty = true;

                // 移動先の位置を取得する
                Rendering.DiagramItem item = box.GetSelectedItem();

                // 表示用の枠を移動する
                if (this.ActiveInlineEditor != null && item != null) {
                    this.ActiveInlineEditor.Top = (int)item.Top;
                    this.ActiveInlineEditor.SetText(item.Text);
                }

                // 移動したので再描画する
                this.RenderAll();
            }
        }

        /// <summary>
        /// メモリの開放
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the designer container is disposed here, before the base panel disposes its own
            // resources.
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントを初期化する
        /// </summary>
        void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ClassDiagramEditor";
            this.ElementsSelected += new DiagramPanel.ElementsSelectedHandler(this.OnElementsSelected);
            this.LineSelected += new DiagramPanel.LineSelectedHandler(this.OnLineSelected);
            this.ContextMenuRequested += new DiagramPanel.ActionHandler(this.OnBackgroundSelected);
            this.ResumeLayout(false);
        }
    }

}
