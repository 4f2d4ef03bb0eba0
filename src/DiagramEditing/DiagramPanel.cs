/*
 * Hosts an autoscrolling inner panel on which the shapes and connector lines held by Painter are
 * drawn, zoomed, selected, dragged, resized, connected and edited in place. Mouse events from the
 * inner panel drive a state machine kept in CurrentMode. A press picks the next mode from the
 * armed tool (ActiveLineType or a placement mode) and from what lies under the cursor, a move
 * draws the matching preview, and a release commits the drag and returns to Idle. Interactive
 * redraws follow the pattern BeginPaint, one Painter draw call, then EndPaint, drawing into a
 * BufferedGraphics buffer shifted by the scroll position; ResizeCanvas must run first to create
 * that buffer and the drawing resources. Mouse positions become content coordinates by adding the
 * scroll bar values, and the view's logical centre is tracked across scrolls so a zoom change
 * keeps it in the middle. Edits raise DirtyFlagChanged through Dirty, and right clicks raise the
 * selection and context-menu events for the host.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Rendering;
using Comments;
using Connectors;
using Markers;
using Preferences;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Microsoft.VisualBasic;
namespace DiagramEditing
{
    /// <summary>
    /// 基本図面を表示するクラス(UserControl)
    /// </summary>
    public partial class DiagramPanel : UserControl
    {
        /// <summary>
        /// Created in ResizeCanvas, disposed there on a repeat call and in Dispose; the buffer it
        /// allocates is what BeginPaint draws into.
        /// </summary>
        private BufferedGraphicsContext graphicsContext; // ダブルバッファリング用
        /// <summary>
        /// Replaced by ReallocateBuffer on each size change; while it is null, BeginPaint keeps
        /// drawing on whatever Graphics Canvas already holds.
        /// </summary>
        private BufferedGraphics graphicsBuffer; // ダブルバッファリング用
        /// <summary>
        /// テキスト表示コールバック
        /// </summary>
        /// <param name="textData">テキスト情報文字列</param>
        public delegate void TextDataHandler(string textData);

        /// <summary>
        /// テキスト表示コールバック
        /// </summary>
        public TextDataHandler TextDataCallback;

        #region 基本図面コントローラ側のイベントデリゲート定義

        /// <summary>
        /// 要素選択イベントデリゲート
        /// </summary>
        /// <param name="element"></param>
        public delegate void ElementsSelectedHandler(List<Comments.ScaledShape> element);

        /// <summary>
        /// 線選択イベントデリゲート
        /// </summary>
        /// <param name="lineInfo"></param>
        public delegate void LineSelectedHandler(Connectors.Connector lineInfo);

        /// <summary>
        /// 図更新フラグイベントデリゲート
        /// </summary>
        /// <param name="dirtyFlag"></param>
        public delegate void DirtyChangedHandler(bool dirtyFlag);

        /// <summary>
        /// コンテキストメニューイベント
        /// </summary>
        public delegate void RefreshHandler();

        /// <summary>
        /// コンテキストメニュー(図面背景クリック時)イベント
        /// </summary>
        public delegate void ActionHandler();

        #endregion

        #region 基本図面コントローラ側のイベント定義

        /// <summary>
        /// 要素選択イベント
        /// </summary>
        public event ElementsSelectedHandler ElementsSelected;

        /// <summary>
        /// 線選択イベント
        /// </summary>
        public event LineSelectedHandler LineSelected;

        /// <summary>
        /// 図更新フラグイベント
        /// </summary>
        public event DirtyChangedHandler DirtyFlagChanged;

        /// <summary>
        /// コンテキストメニューイベント
        /// </summary>
        public event RefreshHandler RefreshRequested;

        /// <summary>
        /// コンテキストメニュー(図面背景クリック時)イベント
        /// </summary>
        public event ActionHandler ContextMenuRequested;

        #endregion
        
        /// <summary>
        /// 動作モード
        /// </summary>
        public enum PanelMode
        {
            /// <summary>
            /// 初期
            /// </summary>
            Idle,
            /// <summary>
            /// クラス図面ボタン押下状態
            /// </summary>
            PlacingRectangle,
            /// <summary>
            /// クラス図編集中(編集フォーム表示中)
            /// </summary>
            Editing,
            /// <summary>
            /// データクラス図面ボタン押下状態
            /// </summary>
            Relocating,
            /// <summary>
            /// データクラス図面ドラッグ中
            /// </summary>
            MovingShape,
            /// <summary>
            /// 要素選択状態
            /// </summary>
            Selecting,
            /// <summary>
            /// 線接続中
            /// </summary>
            Connecting,
            /// <summary>
            /// 線操作中
            /// </summary>
            Interacting,
            /// <summary>
            /// 範囲選択中
            /// </summary>
            RubberBand,
            /// <summary>
            /// IFクラス図面ボタン押下状態
            /// </summary>
            PlacingEllipse
        };

        /// <summary>
        /// 線描画ステータス
        /// </summary>
        public enum LineKind
        {
            /// <summary>
            /// None means no line tool is armed, so a left press is handled by CurrentMode; any
            /// other value makes the next left press on a shape start a connection instead.
            /// </summary>
            None,
            Association,
            Generalization,
            Aggregation,
            Composition,
            Dependency,
            Realization,
            Inheritance
        };

        /// <summary>
        /// Scale from logical diagram units to pixels, where 1.0 is 100%; AdjustZoom moves it in
        /// steps of 0.1.
        /// </summary>
        protected float ZoomFactor = 1.0F; // 描画倍率
        /// <summary>
        /// Holds the shapes and does hit testing, selection state and drawing; this panel only
        /// routes input and chooses which Painter drawing call to make.
        /// </summary>
        protected Comments.CommentList Painter = new Comments.CommentList(); // エディットコントローラークラスのインスタンス
        /// <summary>
        /// Unscaled canvas size stored by ResizeCanvas; GetScrollSize multiplies it by the zoom.
        /// </summary>
        private int scrollWidth = 200; // オートスクロールサイズ横幅
        private int scrollHeight = 200; // オートスクロールサイズ縦幅
        /// <summary>
        /// Logical (unzoomed) coordinates of the point in the middle of the view, -1 until
        /// ResizeCanvas sets them; OnScroll moves them and CenterScroll scrolls back to them after
        /// a zoom change.
        /// </summary>
        private double scrollCenterX = -1.0; // スクロールサイズ計算用の横幅初期値
        private double scrollCenterY = -1.0; // スクロールサイズ計算用の縦幅初期値
        /// <summary>
        /// Shapes picked by click, Ctrl+click or rubber band; dragging, handle hovering and
        /// multi-line editing all act on this list.
        /// </summary>
        protected List<Comments.ScaledShape> SelectedElements = new List<Comments.ScaledShape>(); // 選択要素を格納するリスト
        /// <summary>
        /// Filled together with SelectedElements by SelectInRectangle and emptied by
        /// ClearSelection.
        /// </summary>
        private List<Connectors.Connector> selectedLines = new List<Connectors.Connector>(); // 選択線を格納するリスト
        /// <summary>
        /// Zoom text such as " 90%" or "110%", rebuilt by the Zoom setter.
        /// </summary>
        private string zoomText = "100%"; // 倍率
        /// <summary>
        /// Content coordinates (scroll included) of the press that starts a rubber band or a handle
        /// drag; the rubber band uses it as its fixed corner and OnMouseUp compares it with the
        /// release point.
        /// </summary>
        private Point dragStart = new Point(0, 0); // マウス座標
        private Point dragOrigin = new Point(0, 0); // ドラッグ開始座標
        private Rendering.RenderSettings renderSettings = new Rendering.RenderSettings(); // 描画設定

        /// <summary>
        /// 動作モード
        /// </summary>
        protected PanelMode CurrentMode;
        /// <summary>
        /// 線描画ステータス
        /// </summary>
        protected LineKind ActiveLineType;
        /// <summary>
        /// Graphicsクラス
        /// </summary>
        protected Graphics Canvas;
        /// <summary>
        /// Half the panel's client size in pixels at the last ResizeCanvas call; CenterScroll uses
        /// these to turn the tracked centre back into a scroll position.
        /// </summary>
        private double halfViewWidth; // 画面サイズ横幅
        private double halfViewHeight; // 画面サイズ縦幅
        /// <summary>
        /// Centre of the source shape captured by BeginConnection, used as the fixed end of the
        /// rubber line.
        /// </summary>
        private double lineStartX; // 線の始点X座標
        private double lineStartY; // 線の始点Y座標
        /// <summary>
        /// Shape under a line-tool press, or under a selected shape's handle while hovering; the
        /// connection, resize and move steps all act on it.
        /// </summary>
        private Comments.ShapeBase activeShape; // クラス情報
        private System.Drawing.Point drawOffset = new System.Drawing.Point(0, 0); // 図の左上からのオフセット
        /// <summary>
        /// Connector picked by a left or right click; MoveSelectedLine and RemoveSelectedLine need
        /// it set.
        /// </summary>
        private Connectors.Connector activeConnector; // 線情報
        /// <summary>
        /// Shape a connection starts from, kept so DrawConnectionLine does not highlight it as a
        /// target.
        /// </summary>
        private Comments.ShapeBase sourceShape; // 移動元クラス情報
        /// <summary>
        /// Single-line editor for a box's class name, opened by a double click; its text reaches
        /// the box only through its Submitted event.
        /// </summary>
        private TitleEditor titleEditor; // テキスト入力フォーム
        /// <summary>
        /// Multi-line editor over a comment item; its lines are copied into the item while resizing
        /// and into selected comment items when CloseEditors disposes it.
        /// </summary>
        private MultiLineInput multiLineInput; // 多行テキストコントロール
        /// <summary>
        /// Inline editor beside a box for the box's selected item; opened by ShowInlineEditor and
        /// dropped by OnInlineEditorSubmitted or CloseEditors.
        /// </summary>
        protected ColumnInput ActiveInlineEditor; // 単語リストコントロール
        /// <summary>
        /// Changed through Dirty, which reports the change, or SilentDirty, which does not.
        /// </summary>
        protected bool IsDirty; // 図編集フラグ

        /// <summary>
        /// Created by InitializeComponent; the panel is the surface for all drawing and mouse
        /// input, and the dialogs and print document are disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Panel scrollPanel;
        private PrintDialog printDialog;
        private PrintDocument printDocument;
        private ColorDialog colorDialog;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DiagramPanel()
        {
            // Only builds and wires the inner panel; ResizeCanvas must be called before any
            // drawing, since it creates the drawing buffer and resources.
            this.InitializeComponent();
        }

        #region プロパティ定義

        /// <summary>
        /// Rebuilt only by the Zoom setter, so it reads "100%" until the zoom is first set.
        /// </summary>
        public string ZoomText
        {
            get { return zoomText; }
        }

        /// <summary>
        /// 倍率
        /// </summary>
        public float Zoom
        {
            get { return ZoomFactor; }
            set
            {
                // The order matters: settings and shapes are rescaled first, then the scroll
                // extent is resized for the new zoom, and only then can CenterScroll put the same
                // logical centre back in the middle of the view.
                ZoomFactor = value;
                renderSettings.ApplyScale(ZoomFactor);
                Painter.Rescale(Canvas, ZoomFactor);
                scrollPanel.Invalidate();
                scrollPanel.AutoScrollMinSize = GetScrollSize();
                CenterScroll();
                // "#00" keeps at least two digits and "{0, 3}" right-aligns to three characters:
                // zoom 0.9 gives "90" and then " 90%", zoom 1.1 gives "110%".
                float zoom = ZoomFactor * 100;
                string zoomFormat = zoom.ToString("#00");
                zoomText = string.Format("{0, 3}", zoomFormat) + "%";
                // Closing the editors also copies any multi-line text into selected comment items,
                // and redraws if an editor was open.
                this.CloseEditors();
            }
        }

        /// <summary>
        /// オートスクロールがない場合の、パネルの横幅
        /// </summary>
        public int ViewWidth
        {
            get { return scrollPanel.ClientSize.Width; }
        }

        /// <summary>
        /// オートスクロールがない場合の、パネルの縦幅
        /// </summary>
        public int ViewHeight
        {
            get { return scrollPanel.ClientSize.Height; }
        }

        /// <summary>
        /// 描画コントロールステータス
        /// </summary>
        public LineKind LineType
        {
            set { ActiveLineType = value; }
            get { return ActiveLineType; }
        }

        /// <summary>
        /// プロパティプロバイダー
        /// </summary>
        public Rendering.RenderSettings DrawStyle
        {
            // Set it before ResizeCanvas, which creates this object's drawing resources; Painter
            // sees it only after ApplyDrawStyle, while shapes placed later receive it when
            // created.
            set { renderSettings = value; }
        }

        /// <summary>
        /// 図面編集フラグ取得
        /// </summary>
        public bool Dirty
        {
            get { return IsDirty; }
            set
            {
                // Only a real change is stored and reported, so setting Dirty to true on every
                // drag step raises DirtyFlagChanged just once.
                if (IsDirty != value)
                {
                    // 図面編集フラグが異なる場合にフラグを更新してイベントを発行
                    IsDirty = value;
                    if (DirtyFlagChanged != null)
                    {
                        DirtyFlagChanged(IsDirty);
                    }
                }
            }
        }

        /// <summary>
        /// 図面編集フラグ設定
        /// </summary>
        public bool SilentDirty
        {
            // Same comparison as Dirty, but DirtyFlagChanged is not raised.
            set
            {
                if (IsDirty != value)
                {
                    // 図面編集フラグのみ更新(イベントは発行しない)
                    IsDirty = value;
                }
            }
        }

        /// <summary>
        /// フォームが開かれているか
        /// </summary>
        /// <returns></returns>
        public bool HasActiveEditor()
        {
            // Only the class-name editor is checked; the multi-line and inline editors do not
            // count.
            return (titleEditor != null && !titleEditor.IsDisposed);
        }

        #endregion

        #region publicメソッド
        /// <summary>
        /// 基本図面に関わる変数初期化
        /// (※子供クラス専用　親クラスからしか呼ばない様に)
        /// </summary>
        public void ResizeCanvas(int width, int height)
        {
            // クラス図面横幅、クラス図面縦幅初期化
            scrollWidth = width;
            // The extent is stored unscaled here; GetScrollSize applies the zoom later.
            scrollHeight = height;

            // スクロールバーサイズをクラス図面横幅、クラス図面縦幅に設定
            scrollPanel.AutoScrollMinSize = new Size(scrollWidth, scrollHeight);

            // 画面サイズを取得して、スクロールステータス初期化
            halfViewWidth = scrollPanel.ClientSize.Width / 2.0;
            // CenterScroll works from the view size recorded by the last call to this method.
            halfViewHeight = scrollPanel.ClientSize.Height / 2.0;
            // The centre is the scroll offset plus half the view, divided by the zoom: scrolled
            // 100 px with a 600 px wide view at zoom 2 gives (100 + 300) / 2 = 200.
            scrollCenterX = (scrollPanel.HorizontalScroll.Value + halfViewWidth) / ZoomFactor;
            scrollCenterY = (scrollPanel.VerticalScroll.Value + halfViewHeight) / ZoomFactor;

            // 描画リソースの初期化
            renderSettings.CreateResources();

            // The buffer covers the panel's display rectangle at this moment; ReallocateBuffer
            // must be called when that rectangle changes. A previous buffer is released first.
            if (graphicsContext != null)
            {
                graphicsContext.Dispose();
            }
            graphicsContext = new BufferedGraphicsContext();
            graphicsBuffer = graphicsContext.Allocate(scrollPanel.CreateGraphics(), scrollPanel.DisplayRectangle);
        }

        /// <summary>
        /// プロパティプロバイダーの初期化
        /// </summary>
        public void ApplyDrawStyle()
        {
            // Hands the current settings to Painter; call it again after DrawStyle is replaced.
            Painter.ApplyRenderSettings(renderSettings);
        }

        /// <summary>
        /// クラス図面リストの設定
        /// </summary>
        /// <param name="elements"></param>
        public void SetElements(List<Comments.ShapeBase> elements)
        {
            // Replaces the shapes Painter draws; nothing is redrawn until a render call.
            Painter.SetItems(elements);
        }

        /// <summary>
        /// 基本図面の再描画
        /// </summary>
        public void RefreshCanvas()
        {
            // Delegates to RenderAll.
            RenderAll();
        }

        /// <summary>
        /// 図面の再描画
        /// </summary>
        public void RenderAll()
        {
            // BeginPaint clears and shifts the buffer, Painter draws the whole diagram, and
            // EndPaint presents the frame and resets the shift.
            System.Drawing.Image img = BeginPaint();
            Painter.DrawAll(Canvas, ZoomFactor);
            EndPaint(img);
        }

        /// <summary>
        /// Same as RenderAll but drawn through Painter.DrawInOrder; used after an inline edit is
        /// submitted.
        /// </summary>
        protected void RenderBackdrop()
        {
            System.Drawing.Image img = BeginPaint();
            Painter.DrawInOrder(Canvas, ZoomFactor);
            EndPaint(img);
        }

        /// <summary>
        /// Dashed outline of the box that a press in PlacingRectangle mode will create, at the same
        /// scaled 100 by 130 size, with its top-left corner at the cursor.
        /// </summary>
        protected void DrawRectanglePreview(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            Painter.DrawAll(Canvas, ZoomFactor);
            Pen pen = new Pen(Brushes.DarkGray, 1);//点線で表示する
            pen.DashStyle = DashStyle.Dash;
            SizeF size = ToLogicalSize(100, 130);
            Canvas.DrawRectangle(pen, x, y, size.Width, size.Height);
            pen.Dispose();
            EndPaint(img);
        }

        /// <summary>
        /// Dashed outline for PlacingEllipse mode, matching the scaled 160 by 80 comment item that
        /// a press creates.
        /// </summary>
        protected void DrawWidePreview(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            Painter.DrawAll(Canvas, ZoomFactor);
            Pen pen = new Pen(Brushes.DarkGray, 1);//点線で表示する
            pen.DashStyle = DashStyle.Dash;
            SizeF size = ToLogicalSize(160, 80);
            Canvas.DrawRectangle(pen, x, y, size.Width, size.Height);
            pen.Dispose();
            EndPaint(img);
        }

        /// <summary>
        /// Starts a drag of the selection: the selected shapes are raised in Painter's order, the
        /// visible shapes drawn, and each selected shape is given the press point through
        /// BeginMove.
        /// </summary>
        private void BeginDragPreview(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            foreach (Comments.ShapeBase el in SelectedElements)
            {
                Painter.BringToFront(el);
            }
            Painter.DrawVisible(Canvas, ZoomFactor);
            foreach (Comments.ShapeBase el in SelectedElements)
            {
                el.BeginMove(Canvas, x, y, ZoomFactor);
            }
            EndPaint(img);
        }

        /// <summary>
        /// Runs on each move in Selecting mode: the shapes are raised, moved to the new point, the
        /// rest drawn, and the selected shapes painted last so they stay on top.
        /// </summary>
        public void RenderDragPreview(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            foreach (Comments.ShapeBase el in SelectedElements)
            {
                Painter.BringToFront(el);
            }
            foreach (Comments.ShapeBase el in SelectedElements)
            {
                el.MoveBy(Canvas, x, y);
            }
            Painter.DrawVisible(Canvas, ZoomFactor);
            foreach (Comments.ShapeBase el in SelectedElements)
            {
                el.Paint(Canvas, ZoomFactor);
            }
            EndPaint(img);
        }

        /// <summary>
        /// Final frame drawn on release after a click or drag in Selecting or Editing mode; the
        /// selected shapes are redrawn over the rest.
        /// </summary>
        public void RenderSelection()
        {
            System.Drawing.Image img = BeginPaint();
            Painter.DrawVisible(Canvas, ZoomFactor);
            foreach (Comments.ShapeBase el in SelectedElements)
            {
                el.Redraw(Canvas, ZoomFactor);
            }
            EndPaint(img);
        }

        /// <summary>
        /// Runs on the press that starts a handle drag from Relocating mode; raises activeShape and
        /// passes it the press point through EndMove.
        /// </summary>
        public void RenderActiveElement(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            Painter.BringToFront(activeShape);
            Painter.DrawAll(Canvas, ZoomFactor);
            activeShape.EndMove(Canvas, x, y, ZoomFactor);
            EndPaint(img);
        }

        /// <summary>
        /// Runs on each move in MovingShape mode. For a comment item, the multi-line editor is
        /// created on the first move; on every move it is then hidden, placed over the item's
        /// bounds, and its lines copied into the item before the resize.
        /// </summary>
        public void ResizeActiveShape(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            if (activeShape is Comments.CommentItem)
            {
                // インターフェース(クラス図面モード)
                if (multiLineInput == null)
                {
                    ShowMultiLineInput((Comments.CommentItem)activeShape);
                }
                UpdateMultiLineInput((Comments.CommentItem)activeShape);
            }
            // Needs activeShape, which hovering over a handle set.
            activeShape.ResizeTo(Canvas, x, y);
            Painter.DrawSelectedLast(Canvas, ZoomFactor);
            EndPaint(img);
        }

        /// <summary>
        /// Uses the shape found by the line-tool press; the rubber line starts at its centre.
        /// </summary>
        public void BeginConnection()
        {
            lineStartX = activeShape.CenterX;
            lineStartY = activeShape.CenterY;
            sourceShape = activeShape;
        }
        
        /// <summary>
        /// Redrawn on each move while Connecting; highlights are cleared first so only the shape
        /// now under the cursor lights up, and never the source shape.
        /// </summary>
        public void DrawConnectionLine(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            Painter.ClearHighlights();
            Comments.ShapeBase el = Painter.HitTest(x, y);
            if (el != null)
            {
                if (!el.Equals(sourceShape))
                {
                    el.IsHighlighted = true;
                }
            }
            Painter.DrawAll(Canvas, ZoomFactor);
            Canvas.DrawLine(renderSettings.BlackPen, (float)lineStartX, (float)lineStartY, (float)x, (float)y);
            EndPaint(img);
        }

        /// <summary>
        /// Runs on release while Connecting. If a shape is under the cursor, a connector of the
        /// kind chosen by ActiveLineType is routed between the two shapes' bounds, anchored to
        /// both, scaled and registered with both controllers; releasing over empty space only
        /// clears highlights and redraws.
        /// </summary>
        public void CreateConnection(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            Comments.ShapeBase el = Painter.HitTest(x, y);

            if (el != null)
            {
                Connectors.Connector li = null;
                // Each LineKind in this chain maps to one Connector subclass.
                if (ActiveLineType == LineKind.Aggregation)
                {
                    li = new Connectors.FilledArrow();
                }
                else if (ActiveLineType == LineKind.Association)
                {
                    li = new Connectors.OpenArrow();
                }
                else if (ActiveLineType == LineKind.Generalization)
                {
                    li = new Connectors.DiamondEnd();
                }
                else if (ActiveLineType == LineKind.Dependency)
                {
                    li = new Connectors.WhiteArrowEnd();
                }
                else if (ActiveLineType == LineKind.Composition)
                {
                    li = new Connectors.TriangleEnd();
                }
                else if (ActiveLineType == LineKind.Realization)
                {
                    li = new Connectors.OpenArrowEnd();
                }
                else if (ActiveLineType == LineKind.Inheritance)
                {
                    li = new Connectors.NoneEnd();
                }

                li.UpdateRoute(activeShape.GetBounds(), el.GetBounds());
                li.StartAnchor = activeShape;
                li.EndAnchor = el;
                li.IsLocked = false;
                li.ApplyScale(ZoomFactor);

                // The source records the connector as outgoing and the target as a line, so both
                // ends hold it; RemoveSelectedLine goes through both controllers.
                activeShape.Controller.AddOutgoing(li);
                el.Controller.AddLine(li);

                // Only a completed connection disarms the line tool; releasing over empty space
                // leaves it armed for another try.
                ActiveLineType = LineKind.None;
                Dirty = true;
            }
            Painter.ClearHighlights();
            Painter.DrawSelectedLast(Canvas, ZoomFactor);
            EndPaint(img);
        }

        /// <summary>
        /// Moves the grabbed handle of activeConnector to the cursor and redraws everything;
        /// activeConnector comes from the press in OnMouseDown.
        /// </summary>
        public void MoveSelectedLine(int x, int y)
        {
            activeConnector.DragHandle(x, y);
            RenderAll();
        }

        /// <summary>
        /// Rubber-band frame from dragStart to the cursor, redrawn on each move.
        /// </summary>
        public void DrawSelectionRectangle(int x, int y)
        {
            System.Drawing.Image img = BeginPaint();
            Painter.DrawAll(Canvas, ZoomFactor);
            Pen pen = new Pen(Brushes.DarkGray, 1);//点線で表示する
            pen.DashStyle = DashStyle.Dash;
            Canvas.DrawRectangle(pen, GetSelectionRectangle(x, y));
            pen.Dispose();
            EndPaint(img);
        }

        /// <summary>
        /// ドラッグ開始点から(x, y)までの範囲。角を並べ替えるので、上や左へのドラッグでも大きさは正になる
        /// </summary>
        private Rectangle GetSelectionRectangle(int x, int y)
        {
            return Rectangle.FromLTRB(Math.Min(dragStart.X, x), Math.Min(dragStart.Y, y), Math.Max(dragStart.X, x), Math.Max(dragStart.Y, y));
        }

        /// <summary>
        /// On release the rectangle goes to Painter, which fills both selection lists; they are
        /// passed by ref, so Painter may replace them.
        /// </summary>
        public void SelectInRectangle(int x, int y)
        {
            Rectangle rect = GetSelectionRectangle(x, y);
            Painter.SelectInRect(rect, ref SelectedElements, ref selectedLines);
            RenderAll();
        }

        /// <summary>
        /// オートスクロール時のサイズ取得
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Size GetScrollSize()
        {
            // Example: a 2000 px canvas at zoom 0.5 gives 1000; if the control is 1200 wide the
            // width becomes 1200, so the extent never falls below the control size.
            float chgWidth = scrollWidth * ZoomFactor;
            if (chgWidth < Width)
            {
                chgWidth = Width;
            }
            float chgHeight = scrollHeight * ZoomFactor;
            if (chgHeight < Height)
            {
                chgHeight = Height;
            }
            return new System.Drawing.Size((int)chgWidth, (int)chgHeight);
        }

        /// <summary>
        /// オートスクロールポジションの移動
        /// </summary>
        public void CenterScroll()
        {
            // Turns the tracked logical centre into a scroll position: centre 400 with a half view
            // of 300 px at zoom 2 gives (400 - 150) * 2 = 500 px.
            double realHCenter = halfViewWidth / ZoomFactor;
            double realVCenter = halfViewHeight / ZoomFactor;
            double realHScroll = scrollCenterX - realHCenter;
            double realVScroll = scrollCenterY - realVCenter;

            double zoomHScroll = realHScroll * ZoomFactor;
            double zoomVScroll = realVScroll * ZoomFactor;

            // AutoScrollPosition is set with positive offsets, although it reads back as negative
            // values.
            scrollPanel.AutoScrollPosition = new Point((int)zoomHScroll, (int)zoomVScroll);
        }

        /// <summary>
        /// Largest ScaledWidth among Painter's shapes, 0 when there are none.
        /// </summary>
        public float GetMaxElementWidth()
        {
            float maxWidth = 0;
            foreach (Comments.ShapeBase el in Painter.Items)
            {
                float width = el.ScaledWidth;
                if (maxWidth <= width)
                {
                    maxWidth = width;
                }
            }
            return maxWidth;
        }

        /// <summary>
        /// イメージ(下地)取得
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image BeginPaint()
        {
            // Canvas takes the buffer's Graphics and is wiped white, so every frame is drawn in
            // full.
            if (graphicsBuffer != null)
            {
                Canvas = graphicsBuffer.Graphics;
                graphicsBuffer.Graphics.FillRectangle(Brushes.White, scrollPanel.DisplayRectangle);
            }
            // AutoScrollPosition is zero or negative, so shapes stored in content coordinates land
            // where they show on screen: a shape at x 500 with the view scrolled by 200 is drawn
            // at 300.
            Canvas.TranslateTransform(scrollPanel.AutoScrollPosition.X, scrollPanel.AutoScrollPosition.Y);
            System.Drawing.Image img = null;
            return img;
        }

        /// <summary>
        /// 図面コントロール上にイメージ(下地)を配置
        /// </summary>
        /// <param name="image">イメージ(下地)</param>
        public void EndPaint(System.Drawing.Image image)
        {
            if (graphicsBuffer != null)
            {
                // Render copies the finished frame to the panel in one step, so the clearing and
                // drawing are never shown half done.
                graphicsBuffer.Render();
            }
            // TranslateTransform adds to the current transform, so without this reset each frame
            // would be shifted by the scroll offset once more.
            Canvas.ResetTransform();
        }

        #endregion

        #region イベント呼び出し時処理
        
        /// <summary>
        /// 図面コントロールスクロールイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnScroll(object sender, ScrollEventArgs e)
        {
            // The centre moves by the pixel change divided by the zoom: scrolling 100 px at zoom 2
            // moves it 50 logical units. Keeping it current lets the next zoom change stay centred
            // on what is on screen.
            double adjust = (e.NewValue - e.OldValue) / ZoomFactor;

            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                scrollCenterX += adjust;
            }
            else if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                scrollCenterY += adjust;
            }
        }

        /// <summary>
        /// 図面コントロールマウスボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Adding the scroll bar values turns client coordinates into content coordinates, the
            // space that shapes and hit tests use.
            Point point = new Point(0, 0);
            point.X = e.X + scrollPanel.HorizontalScroll.Value;
            point.Y = e.Y + scrollPanel.VerticalScroll.Value;

            if (e.Button == MouseButtons.Left)
            {
                // An armed line tool is checked before any mode; a press on empty space is ignored
                // and leaves the tool armed.
                if (ActiveLineType != LineKind.None)
                {
                    // 線描画ボタン押下状態で図面コントロールにマウスボタンが押下された
                    // 開いている入力用テキストフォーム、入力用テキストコントロールを閉じる
                    CloseEditors();

                    // 描画位置にオブジェクトが存在するか確認
                    activeShape = Painter.SelectAt(point.X, point.Y, ZoomFactor);
                    if (activeShape == null)
                    {
                        // 描画位置にオブジェクトが存在しない場合
                        return;
                    }

                    // 描画位置にオブジェクトが存在する場合
                    BeginConnection();
                    CurrentMode = PanelMode.Connecting;
                    return;
                }

                // Ctrl+click adds to the selection without clearing it; a plain click replaces the
                // selection with the shape or connector under the cursor, or starts a rubber band
                // on empty space.
                if (CurrentMode == PanelMode.Idle)
                {
                    // 初期状態で図面コントロールにマウスボタンが押下された
                    if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                    {
                        // CTRLキー押下状態の場合
                        // 開いている入力用テキストフォーム、入力用テキストコントロールを閉じて、クラス図面を選択
                        CloseEditors();

                        // 描画位置にオブジェクトが存在するか確認
                        Comments.ShapeBase box = Painter.SelectAt(point.X, point.Y, ZoomFactor);
                        if (box == null)
                        {
                            // 描画位置にオブジェクトが存在しない場合
                            ClearSelection();
                            return;
                        }

                        // 描画位置にオブジェクトが存在する場合
                        // オブジェクトを選択状態に設定して、要素リストに設定
                        box.IsSelected = true;
                        // The existing selection is kept, so repeated Ctrl+clicks build a
                        // multi-selection.
                        SelectedElements.Add(box);
                        CurrentMode = PanelMode.Selecting;
                        RenderAll();
                        return;
                    }

                    // CTRLキー押下状態以外の場合
                    // 描画位置にクラス情報が存在するか、線情報が存在するか、何も存在しないか確認
                    Comments.ShapeBase el = Painter.SelectAt(point.X, point.Y, ZoomFactor);
                    // Both lookups are made before ClearSelection resets anything.
                    Connectors.Connector li = Painter.FindHandleAt(point.X, point.Y);
                    bool selectingFlag = false;
                    // Open editors stay open only when the press lands on a shape already in the
                    // selection, so clicking the shape being edited does not close its editor.
                    foreach (Comments.ScaledShape selected in SelectedElements)
                    {
                        if (selected == el)
                        {
                            selectingFlag = true;
                            break;
                        }
                    }
                    if (!selectingFlag)
                    {
                        // 選択要素にクラス図面または線が存在していない場合
                        // 開いている入力用テキストフォーム、入力用テキストコントロールを閉じる
                        CloseEditors();
                    }
                    // The selection is rebuilt from this click even when the shape was already
                    // selected.
                    ClearSelection();

                    // 要素選択状態に設定
                    if (el != null)
                    {
                        // クラス図面が存在する場合
                        CurrentMode = PanelMode.Selecting;
                        if (el.IsSelected == false)
                        {
                            el.IsSelected = true;
                            SelectedElements.Add(el);
                        }
                        // For a box, the row under the press becomes its selected item, and an
                        // open inline editor follows it, showing that item's text at the item's
                        // top.
                        if (el is Comments.BoxShape)
                        {
                            ((Comments.BoxShape)el).SelectAt(Canvas, el.BaseTop, point.Y);
                            if (ActiveInlineEditor != null)
                            {
                                Rendering.DiagramItem item = ((Comments.BoxShape)el).GetSelectedItem();
                                if (item != null)
                                {
                                    ActiveInlineEditor.SetText(item.Text);
                                    ActiveInlineEditor.Top = (int)item.Top;
                                }
                            }
                        }
                        // Records the press point so later moves in Selecting mode drag the shape
                        // from here.
                        BeginDragPreview(point.X, point.Y);
                    }
                    else
                    {
                        // クラス図面が存在しない場合
                        // 開いている入力用テキストフォーム、入力用テキストコントロールを閉じる
                        CloseEditors();
                        activeConnector = li;
                        if (li != null)
                        {
                            // 線が存在する場合
                            li.IsSelected = true;
                            // A press on the line body only selects it; only a press on one of its
                            // handles starts Interacting, in which mouse moves drag that handle.
                            if (li.HitTestHandle(point.X, point.Y) != DiagramEnums.HitKind.None)
                            {
                                CurrentMode = PanelMode.Interacting;
                            }
                            RenderAll();
                        }
                        else
                        {
                            // 線が存在しない場合
                            // 範囲選択状態に設定
                            dragStart = new Point(point.X, point.Y);
                            // dragStart is the rubber band's fixed corner.
                            BeginDragPreview(point.X, point.Y);
                            CurrentMode = PanelMode.RubberBand;
                        }
                    }
                    return;
                } 

                // A placement mode creates one shape at the press point and returns to Idle, so
                // each placement needs the mode chosen again.
                if (CurrentMode == PanelMode.PlacingRectangle)
                {
                    // クラス図面ボタン押下状態で図面コントロールにマウスボタンが押下された
                    // クラス図面描画状態に設定
                    CurrentMode = PanelMode.Idle;
                    SizeF size = ToLogicalSize(100, 130);
                    Comments.BoxShape el = new Comments.BoxShape(point.X, point.Y,
                        size.Width, size.Height, ZoomFactor, renderSettings);
                    Painter.Add(el);
                    Dirty = true;
                    RenderAll();
                    return;
                } 

                if (CurrentMode == PanelMode.PlacingEllipse)
                {
                    // IFクラス図面ボタン押下状態で図面コントロールにマウスボタンが押下された
                    // クラス図面描画状態に設定
                    CurrentMode = PanelMode.Idle;
                    SizeF size = ToLogicalSize(160, 80);
                    Comments.CommentItem el = new Comments.CommentItem(point.X, point.Y,
                        size.Width, size.Height, ZoomFactor, renderSettings);
                    Painter.Add(el);
                    Dirty = true;
                    RenderAll();
                    return;
                } 
                
                // Relocating is entered by hovering over a selected shape's handle; the press
                // turns it into MovingShape for activeShape.
                if (CurrentMode == PanelMode.Relocating)
                {
                    // データクラス図面ボタン押下状態で図面コントロールにマウスボタンが押下された
                    // ドラッグ開始点の座標を記録（マウスアップと同じくスクロール分を含む）
                    dragStart = new Point(point.X, point.Y);
                    RenderActiveElement(point.X, point.Y);
                    CurrentMode = PanelMode.MovingShape;
                    return;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // 右クリックの場合
                // 描画位置にクラス情報が存在するか、線情報が存在するか、何も存在しないか確認
                Comments.ShapeBase el = Painter.SelectAt(point.X, point.Y, ZoomFactor);
                Connectors.Connector li = Painter.FindHandleAt(point.X, point.Y);

                // A shape under a right click raises ElementsSelected with the current selection,
                // which the right click itself does not change.
                if (el != null)
                {
                    if (ElementsSelected != null)
                    {
                        ElementsSelected(SelectedElements);
                    }
                    RenderAll();
                }
                else if (li != null)
                {
                    // The right-clicked line becomes the selected line, as a left click makes it,
                    // so the line menu acts on it.
                    ClearSelection();
                    activeConnector = li;
                    li.IsSelected = true;
                    if (LineSelected != null)
                    {
                        LineSelected(li);
                    }
                }
                else
                {
                    // Only a right click on empty space requests the background context menu.
                    if (ContextMenuRequested != null)
                    { 
                        ContextMenuRequested();
                    }
                }
            }
        }

        /// <summary>
        /// 図面コントロールのマウスボタン解除イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Same content-coordinate conversion as OnMouseDown, so dragStart and the release
            // point compare directly.
            Point point = new Point(0, 0);
            point.X = e.X + scrollPanel.HorizontalScroll.Value;
            point.Y = e.Y + scrollPanel.VerticalScroll.Value;

            // Each drag mode commits and returns to Idle; Idle, the placement modes and Relocating
            // need nothing on release.
            if (CurrentMode == PanelMode.Editing ||
                CurrentMode == PanelMode.Selecting)
            {
                // 移動状態、複数要素選択状態の場合
                // ドラッグ図面を再描画してステータスを初期に戻す
                RenderSelection();
                CurrentMode = PanelMode.Idle;
            }
            else if (CurrentMode == PanelMode.MovingShape)
            {
                // データクラス図面ドラッグ中の場合
                // 初期状態に戻して、クラス図面を配置
                CurrentMode = PanelMode.Idle;
                int dragX = dragStart.X - point.X;
                int dragY = dragStart.Y - point.Y;
                // A press and release at the same point leaves the shape as it was and skips
                // EndResize.
                if (dragX == 0 && dragY == 0)
                {
                    return;
                }
                activeShape.EndResize(Canvas, ZoomFactor);
            }
            else if (CurrentMode == PanelMode.Connecting)
            {
                // 格納されたクラス間を結ぶ線を描画中の場合
                CreateConnection(point.X, point.Y);
                CurrentMode = PanelMode.Idle;
            }
            else if (CurrentMode == PanelMode.Interacting)
            {
                // 線を描画中の場合
                // 初期状態に戻す
                CurrentMode = PanelMode.Idle;
            }
            else if (CurrentMode == PanelMode.RubberBand)
            {
                // 複数クラス選択開始時の場合
                // 範囲選択クラス図面を再描画してステータスを初期に戻す
                SelectInRectangle(point.X, point.Y);
                CurrentMode = PanelMode.Idle;
            }
        }

        /// <summary>
        /// 図面コントロールのマウス移動イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnPanelMouseMove(object sender, MouseEventArgs e)
        {
            // Moves are dispatched by CurrentMode; only Selecting checks the button, because the
            // other drag modes are entered by a press and left by the release.
            Point point = new Point(e.X + scrollPanel.HorizontalScroll.Value, e.Y + scrollPanel.VerticalScroll.Value);

            switch (CurrentMode)
            {
                case PanelMode.Connecting:
                    DrawConnectionLine(point.X, point.Y);
                    break;
                case PanelMode.Selecting:
                    if (e.Button == MouseButtons.Left)
                    {
                        RenderDragPreview(point.X, point.Y);
                        // Set on every drag step; Dirty raises its event only on the first.
                        Dirty = true;
                    }
                    break;
                case PanelMode.MovingShape:
                    ResizeActiveShape(point.X, point.Y);
                    Dirty = true;
                    break;
                case PanelMode.Interacting:
                    MoveSelectedLine(point.X, point.Y);
                    Dirty = true;
                    break;
                case PanelMode.RubberBand:
                    DrawSelectionRectangle(point.X, point.Y);
                    break;
                case PanelMode.PlacingRectangle:
                    DrawRectanglePreview(point.X, point.Y);
                    break;
                case PanelMode.PlacingEllipse:
                    DrawWidePreview(point.X, point.Y);
                    break;
                case PanelMode.Idle:
                case PanelMode.Relocating:
                    // 選択図形のハンドル上ならサイズ変更待ちにする
                    PanelMode hoverMode = PanelMode.Idle;
                    // CurrentMode flips between Idle and Relocating as the cursor enters or leaves
                    // a handle of any selected shape; the first selected shape with a handle under
                    // the cursor becomes activeShape.
                    foreach (Comments.ShapeBase el in SelectedElements)
                    {
                        DiagramEnums.LineType handle = el.HitTestHandle(point.X, point.Y, ZoomFactor);
                        // The code treats Solid as no handle; every other result counts as one.
                        if (handle != DiagramEnums.LineType.Solid)
                        {
                            activeShape = el;
                            hoverMode = PanelMode.Relocating;
                            break;
                        }
                    }
                    CurrentMode = hoverMode;
                    scrollPanel.Cursor = hoverMode == PanelMode.Relocating ? Cursors.SizeAll : Cursors.Default;
                    break;
            }
        }

        /// <summary>
        /// 図面コントロールのダブルクリックイベント
        /// クラス名の上は名前の入力、コメントは本文の入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnPanelDoubleClick(object sender, EventArgs e)
        {
            // A double click carries no coordinates, so the current mouse position is converted to
            // panel client and then content coordinates.
            Point client = scrollPanel.PointToClient(Control.MousePosition);
            Point point = new Point(client.X + scrollPanel.HorizontalScroll.Value, client.Y + scrollPanel.VerticalScroll.Value);

            Comments.ShapeBase shape = Painter.HitTest(point.X, point.Y);
            if (shape is Comments.BoxShape)
            {
                Comments.BoxShape box = (Comments.BoxShape)shape;
                // The title editor opens only when the box's hit test returns Vertical; a double
                // click elsewhere on the box does nothing.
                if (box.HitTest(point.X, point.Y, ZoomFactor) != DiagramEnums.Orientation2.Vertical)
                {
                    return;
                }
                CloseEditors();
                titleEditor = new TitleEditor();
                titleEditor.Parent = scrollPanel;
                titleEditor.Font = renderSettings.MainFont;
                // Adding AutoScrollPosition, which is zero or negative, turns the box's content
                // position into panel client coordinates.
                titleEditor.Left = (int)box.BaseLeft + scrollPanel.AutoScrollPosition.X;
                titleEditor.Top = (int)box.BaseTop + scrollPanel.AutoScrollPosition.Y;
                titleEditor.Width = (int)box.BaseRight;
                titleEditor.Text = box.ClassName;
                // The new name is applied only on Submitted; if CloseEditors disposes the editor
                // first, the typed text is dropped.
                titleEditor.Submitted += delegate (string text)
                {
                    box.ClassName = text;
                    CloseEditors();
                    Dirty = true;
                    RenderAll();
                };
                titleEditor.BringToFront();
                titleEditor.Show();
                titleEditor.Focus();
                titleEditor.SelectAll();
            }
            else if (shape is Comments.CommentItem)
            {
                // The typed lines reach the item when the editor is closed through CloseEditors.
                CloseEditors();
                ShowMultiLineInput((Comments.CommentItem)shape);
            }
        }
        #endregion

        /// <summary>
        /// 図面コントロール上に単語リストを表示する(Instance未設定時)
        /// </summary>
        public void ShowInlineEditor()
        {
            // Does nothing with an empty selection or with an editor already open; otherwise the
            // first selected element must be a box, since it is cast to BoxShape.
            if (SelectedElements.Count == 0)
            {
                // 要素が存在しない場合は処理不要
                return;
            }
            if (ActiveInlineEditor != null)
            {
                // 既に表示している場合は処理不要
                return;
            }

            Comments.BoxShape box = (Comments.BoxShape)SelectedElements[0];
            int hScroll = scrollPanel.HorizontalScroll.Value;
            int vScroll = scrollPanel.VerticalScroll.Value;

            // 表示可能かチェック
            Rendering.DiagramItem el = box.GetSelectedItem();
            // Any other open editor is closed first, and the inline editor is created only when
            // the box has a selected item.
            this.CloseEditors();
            if (el != null)
            {
                // 単語リストコントロールの設定
                ActiveInlineEditor = new ColumnInput();
                ActiveInlineEditor.SetValidator(box);
                ActiveInlineEditor.Parent = this;
                // Placed at BaseLeft + BaseRight + 10, shifted left by the horizontal scroll into
                // client coordinates.
                ActiveInlineEditor.Left = (int)(box.BaseLeft + box.BaseRight + 10 - hScroll);
                ActiveInlineEditor.Top = (int)el.Top;
                ActiveInlineEditor.SetText(el.Text);
                ActiveInlineEditor.BringToFront();
                ActiveInlineEditor.Visible = true;
                ActiveInlineEditor.Show();
                ActiveInlineEditor.FocusText();
                ActiveInlineEditor.Submitted += new ColumnInput.SubmitHandler(OnInlineEditorSubmitted);

            }
        }

        /// <summary>
        /// 図面コントロール上に単語リストを表示する(Instance未設定時からのコールバック)
        /// </summary>
        /// <param name="text"></param>
        public void OnInlineEditorSubmitted(string text)
        {
            // Removing the handler with a new delegate works because delegates compare equal by
            // target and method; the editor is then disposed, the diagram marked changed and
            // redrawn through DrawInOrder.
            ActiveInlineEditor.Submitted -= new ColumnInput.SubmitHandler(OnInlineEditorSubmitted);
            ActiveInlineEditor.Dispose();
            ActiveInlineEditor = null;
            Dirty = true;
            this.RenderBackdrop();
        }

        /// <summary>
        /// 図面コントロール上にクラス図面属性値、メソッド値表示テキストフォーム表示
        /// </summary>
        /// <param name="item">クラス図面</param>
        private void ShowMultiLineInput(Comments.CommentItem item)
        {
            // The editor is inset from the item by 5 units scaled by the zoom and DefaultScale,
            // and narrowed by the item's LineHeight; with both scales at 1 and no scroll, an item
            // at BaseLeft 40 gets the editor at left 45.
            float resolutionScale = Preferences.LayoutConstants.DefaultScale;
            float hScroll = scrollPanel.HorizontalScroll.Value;
            float vScroll = scrollPanel.VerticalScroll.Value;
            List<string> strList = item.Lines;
            float attrSize = item.LineHeight;
            multiLineInput = new MultiLineInput();
            multiLineInput.Parent = this;
            multiLineInput.Left = (int)(item.BaseLeft + 5 * (ZoomFactor) * resolutionScale - hScroll);
            multiLineInput.Top = (int)(item.BaseTop + 5 * (ZoomFactor) * resolutionScale - vScroll);
            multiLineInput.Width = (int)(item.BaseRight - 5 * (ZoomFactor) * resolutionScale - attrSize);
            multiLineInput.Height = (int)(item.BaseBottom - 10 * ZoomFactor * resolutionScale);
            // Shows the item's lines in the bold font over the item's fill colour.
            multiLineInput.SetTextAndStyle(strList, renderSettings.BoldFont, item.FillColor);
            multiLineInput.BringToFront();
            multiLineInput.Show();
        }

        /// <summary>
        /// 図面コントロール上のクラス図面属性値、メソッド値表示テキストフォームを非表示にして値を反映
        /// </summary>
        /// <param name="item">クラス図面</param>
        private void UpdateMultiLineInput(Comments.CommentItem item)
        {
            // Uses the same geometry as ShowMultiLineInput, so the editor tracks the item while it
            // is resized.
            float resolutionScale = Preferences.LayoutConstants.DefaultScale;
            float hScroll = scrollPanel.HorizontalScroll.Value;
            float vScroll = scrollPanel.VerticalScroll.Value;
            float attrSize = item.LineHeight;
            multiLineInput.Visible = false;
            multiLineInput.Left = (int)(item.BaseLeft + 5 * (ZoomFactor) * resolutionScale - hScroll);
            multiLineInput.Top = (int)(item.BaseTop + 5 * (ZoomFactor) * resolutionScale - vScroll);
            multiLineInput.Width = (int)(item.BaseRight - 5 * (ZoomFactor) * resolutionScale - attrSize);
            multiLineInput.Height = (int)(item.BaseBottom - 10 * ZoomFactor * resolutionScale);

            // The editor's current lines are written back into the item on every call.
            List<string> strList = multiLineInput.GetLines();
            item.Lines = strList;
        }

        /// <summary>
        /// 図面コントロール上に描かれる図面の描画
        /// </summary>
        /// <param name="sender">未使用</param>
        /// <param name="e">PaintEventArgsイベント引数</param>
        public void OnPaint(object sender, PaintEventArgs e)
        {
            // Repaints requested by the system, such as after the Invalidate in the Zoom setter,
            // draw straight onto the panel's Graphics with the same scroll shift BeginPaint uses.
            e.Graphics.TranslateTransform(scrollPanel.AutoScrollPosition.X, scrollPanel.AutoScrollPosition.Y);
            Painter.DrawAll(e.Graphics, ZoomFactor);
        }

        /// <summary>
        /// オートスクロール時の垂直スクロール位置
        /// </summary>
        /// <param name="offset">移動位置</param>
        public void ScrollByOffset(int offset)
        {
            // AutoScrollPosition reads as negative values but is set with positive ones, hence the
            // sign flips: a position of (-40, -200) with an offset of 50 is set to (40, 150),
            // scrolling up.
            int changeX = -1 * scrollPanel.AutoScrollPosition.X;
            int changeY = -1 * scrollPanel.AutoScrollPosition.Y;
            changeY -= offset;
            scrollPanel.AutoScrollPosition = new Point(changeX, changeY);
        }

        /// <summary>
        /// 図面コントロール──倍率の変更
        /// </summary>
        /// <param name="delta">マウスホイール位置</param>
        public void AdjustZoom(int delta)
        {
            // Each wheel step changes the zoom by 0.1: downward steps zoom in while the zoom is at
            // most 4.0, so it can reach about 4.1; upward steps zoom out while it is at least 0.8,
            // so it stops near 0.7.
            float zoom = ZoomFactor;
            if (delta < 0)
            {
                // 負の値は、マウスホイールダウン
                if (zoom <= 4.0)
                {
                    zoom = ZoomFactor + 0.1f;
                }
            }
            else
            {
                // 正の値は、マウスホイールアップ
                if (0.8 <= zoom)
                {
                    zoom = ZoomFactor - 0.1f;
                }
            }
            // Through Zoom, so settings, scroll size, centre and zoom text follow.
            Zoom = zoom;
        }

        /// <summary>
        /// 実座標を基本図面上の座標に変換
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns></returns>
        public PointF ToLogicalPoint(int x, int y)
        {
            // Divides by the zoom: pixel 300 at zoom 1.5 is logical 200.
            float locationX = (float)(x / ZoomFactor);
            float locationY = (float)(y / ZoomFactor);
            return new PointF(locationX, locationY);
        }

        /// <summary>
        /// 実座標を基本図面上のクラス図面の大きさに変換
        /// </summary>
        /// <param name="width">クラス図面横幅</param>
        /// <param name="height">クラス図面縦幅</param>
        /// <returns></returns>
        public SizeF ToLogicalSize(int width, int height)
        {
            // Multiplies by the zoom, the reverse of ToLogicalPoint: 100 by 130 at zoom 1.5 gives
            // 150 by 195.
            float clWidth = (float)(width * ZoomFactor);
            float clHeight = (float)(height * ZoomFactor);
            return new SizeF(clWidth, clHeight);
        }

        /// <summary>
        /// 入力用テキストフォームが開いているかチェックして、開いている場合は閉じる
        /// </summary>
        public void CloseEditors()
        {
            // Records whether a title or multi-line editor was closed; only those trigger a
            // redraw.
            bool closeFlag = false;
            // 図面コントロール上に表示している入力用テキストフォーム、入力用テキストコントロールを削除
            if (titleEditor != null && !titleEditor.IsDisposed)
            {
                closeFlag = true;
                // Disposing drops any name text that was not submitted.
                titleEditor.Dispose();
                titleEditor = null;
            }
            if (multiLineInput != null && !multiLineInput.IsDisposed)
            {
                closeFlag = true;
                // The lines are read before Dispose and then copied into every selected comment
                // item, each copy marking the diagram changed.
                List<string> strList = multiLineInput.GetLines();
                multiLineInput.Dispose();
                multiLineInput = null;

                foreach (Comments.ShapeBase el in SelectedElements)
                {
                    if (el is Comments.CommentItem)
                    {
                        ((Comments.CommentItem)el).Lines = strList;
                        Dirty = true;
                    }
                }
            }
            if (ActiveInlineEditor != null && !ActiveInlineEditor.IsDisposed)
            {
                ActiveInlineEditor.Dispose();
                ActiveInlineEditor = null;
            }
            if (closeFlag)
            {
                RenderAll();
            }
        }

        /// <summary>
        /// 移動中、選択中のステータス(移動中のドラッグ図面(中はClassFiguremouseUpで再描画する)、クラスリストはEditControllerで、class_listの描画をキャンセルしている)&
        /// 図面に描かれたクラス図面を元に戻す
        /// </summary>
        public void ClearSelection()
        {
            // activeShape is unselected and refreshed but still referenced, while activeConnector
            // is released; Painter then resets the selection state it holds.
            if (activeShape != null)
            {
                activeShape.IsSelected = false;
                activeShape.Refresh();
            }

            if (activeConnector != null)
            {
                activeConnector.IsSelected = false;
                activeConnector = null;
            }

            SelectedElements.Clear();
            selectedLines.Clear();
            // 図面に描かれたクラス図面を元に戻す
            Painter.ResetSelection();
        }

        /// <summary>
        /// 図面コントロールに格納されたクラス図面、線を全て再描画
        /// </summary>
        public void RemoveSelectedLine()
        {
            // Needs activeConnector from an earlier click; each anchor shape's controller removes
            // its selected lines, then the diagram is marked changed and redrawn.
            activeConnector.StartAnchor.Controller.DeleteSelected();
            activeConnector.EndAnchor.Controller.DeleteSelected();
            Dirty = true;
            RefreshCanvas();
        }

        /// <summary>
        /// リソースマネージャの開放
        /// </summary>
        public void ReallocateBuffer()
        {
            // Does nothing until ResizeCanvas has created the context.
            if (graphicsContext != null)
            {
                if (graphicsBuffer != null)
                {
                    graphicsBuffer.Dispose();
                }
                System.Drawing.Rectangle newRect = scrollPanel.DisplayRectangle;
                int w = 0;
                int h = 0;
                // When the panel is scrolled, DisplayRectangle starts at a negative offset, and
                // the corner is clamped to 0: scrolled 120 px right gives Left -120, which is used
                // as 0.
                if (newRect.Left < 0)
                {
                    w = 0;
                }
                else
                {
                    w = newRect.Left;
                }
                if (newRect.Top < 0)
                {
                    h = 0;
                }
                else
                {
                    h = newRect.Top;
                }

                System.Drawing.Rectangle changeRect = new Rectangle(w, h, newRect.Width, newRect.Height);

                graphicsBuffer = graphicsContext.Allocate(scrollPanel.CreateGraphics(), changeRect);
            }
        }

        /// <summary>
        /// サイズ変更時に描画バッファを取り直す
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The buffer is reallocated so it covers the new display rectangle.
            ReallocateBuffer();
        }

        /// <summary>
        /// イメージに対して補間
        /// (※子供クラス専用　親クラスからしか呼ばない様に)
        /// </summary>
        public void DrawForPrint(Graphics graphics, float scale)
        {
            try
            {
                // The global view mode is switched for this drawing and restored in finally, even
                // if drawing throws; the scale argument is used in place of ZoomFactor.
                ViewSettings.CurrentMode = ViewSettings.Mode.Secondary;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                Painter.PrepareAndDraw(graphics, scale);
            }
            finally
            {
                ViewSettings.CurrentMode = ViewSettings.Mode.Primary;
            }
        }

        /// <summary>
        /// ステータスの初期化
        /// (※子供クラス専用　親クラスからしか呼ばない様に)
        /// </summary>
        public void ResetDrawStyle()
        {
            renderSettings.RefreshFonts();
        }

        protected DialogResult PickColor(ref Color color)
        {
            // color is left unchanged unless the dialog returns OK, so callers can pass their
            // current colour.
            DialogResult ret = colorDialog.ShowDialog();
            if (ret == DialogResult.OK)
            {
                color = colorDialog.Color;
            }
            return ret;
        }
        
        /// <summary>
        /// リソースを解放する
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The dialogs, print document and drawing buffer are not in components.
                printDialog.Dispose();
                printDocument.Dispose();
                colorDialog.Dispose();
                if (graphicsContext != null)
                {
                    graphicsContext.Dispose();
                    graphicsContext = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inner panel fills the control and autoscrolls; all mouse, scroll, paint and
        /// double-click input arrives through the handlers wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.scrollPanel = new Panel();
            this.printDialog = new PrintDialog();
            this.printDocument = new PrintDocument();
            this.colorDialog = new ColorDialog();
            this.SuspendLayout();
            // 
            // scrollPanel
            // 
            this.scrollPanel.AutoScroll = true;
            this.scrollPanel.Dock = DockStyle.Fill;
            this.scrollPanel.Location = new Point(0, 0);
            this.scrollPanel.Name = "panel1";
            this.scrollPanel.Size = new Size(150, 150);
            this.scrollPanel.TabIndex = 0;
            this.scrollPanel.Scroll += new ScrollEventHandler(this.OnScroll);
            this.scrollPanel.Paint += new PaintEventHandler(this.OnPaint);
            this.scrollPanel.DoubleClick += new EventHandler(this.OnPanelDoubleClick);
            this.scrollPanel.MouseDown += new MouseEventHandler(this.OnMouseDown);
            this.scrollPanel.MouseMove += new MouseEventHandler(this.OnPanelMouseMove);
            this.scrollPanel.MouseUp += new MouseEventHandler(this.OnMouseUp);
            // 
            // DiagramPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.scrollPanel);
            this.Name = "BaseDiagramPanel";
            this.ResumeLayout(false);
        }
    }
}
