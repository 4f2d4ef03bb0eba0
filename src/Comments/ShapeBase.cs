/*
 * Defines the abstract base for diagram shapes. It keeps a shape's position and size in baseLeft
 * and baseTop, with baseRight and baseBottom holding the width and height. It paints the shape
 * with a shadow, background, body, connecting lines and selection handles, and applies pointer
 * drags and handle resizes. A drag runs BeginMove, then MoveBy for each pointer step. A resize
 * runs HitTestHandle, which stores the active handle, then ResizeTo for each step and finally
 * EndResize. Paint records the zoom in scale, which EndResize and SaveOriginalBounds divide by to
 * store unzoomed bounds.
 */
namespace Comments {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// 図形の情報を定義し、選択図形を操作できるようにするインターフェイス
    /// </summary>
    public abstract class ShapeBase : ScaledShape {

        #region プロパティ

        /// <summary>縦の描画誤差</summary>
        public int TopOffset {
            // There is only a setter. DrawBackground, the shadow and the body area in DrawShape
            // all start this many pixels below the given top.
            set {
                this.topOffset = value;
            }
        }

        /// <summary>図形中央X位置（論理）</summary>
        public float CenterX {
            get {
                // baseRight holds the width, not the right edge, so this is the horizontal
                // midpoint: left 10 with width 100 gives 60.
                return this.baseLeft + this.baseRight / 2;
            }
        }

        /// <summary>図形中央Y位置（論理）</summary>
        public float CenterY {
            get {
                // baseBottom holds the height, so a top of 20 with a height of 40 gives 40.
                return this.baseTop + this.baseBottom / 2;
            }
        }

        /// <summary>接続線の管理</summary>
        public Connectors.LineCollection Controller {
            get {
                return this.controller;
            }
            set {
                this.controller = value;
            }
        }

        /// <summary>Z順</summary>
        public int ZOrder {
            get {
                // Starts at -1 until a value is assigned.
                return this.zOrder;
            }
            set {
                this.zOrder = value;
            }
        }

        /// <summary>描画幅変更の有無</summary>
        public bool CanResizeWidth {
            get {
                // While true, SetResizeHandle and UpdateWidth refit the width from content through
                // CalculateWidth; ResizeTo clears it when a handle changes the width.
                return this.canResizeWidth;
            }
            set {
                this.canResizeWidth = value;
            }
        }

        /// <summary>描画高さ変更の有無</summary>
        public bool CanResizeHeight {
            get {
                // While true, SetResizeHandle and UpdateHeight refit the height through
                // CalculateHeight; ResizeTo clears it when a handle changes the height.
                return this.canResizeHeight;
            }
            set {
                this.canResizeHeight = value;
            }
        }

        #endregion

        #region フィールド

        /// <summary>ドラッグ中のX座標</summary>
        private double dragX;

        /// <summary>ドラッグ中のY座標</summary>
        private double dragY;

        /// <summary>サイズ変更中かどうか</summary>
        private bool resizing;

        /// <summary>押しているハンドル</summary>
        private Rendering.DiagramEnums.LineType activeHandle;

        /// <summary>描画用のペン</summary>
        protected Rendering.RenderSettings style;

        /// <summary>縦の描画誤差</summary>
        protected int topOffset;

        /// <summary>接続線の管理</summary>
        private Connectors.LineCollection controller;

        /// <summary>描画幅変更の有無</summary>
        protected bool canResizeWidth;

        /// <summary>描画高さ変更の有無</summary>
        protected bool canResizeHeight;

        /// <summary>画面解像度による倍率情報</summary>
        protected float resolutionScale = 1;

        /// <summary>Z順</summary>
        private int zOrder = -1;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ShapeBase() {
            // Each shape gets its own line collection here, and every draw, update and detach call
            // below goes through it.
            this.controller = new Connectors.LineCollection();
        }

        #endregion

        #region publicメソッド

        /// <summary>
        /// 図形の外郭線を返します
        /// </summary>
        /// <returns>図形の外郭線</returns>
        public Connectors.ElementBounds GetBounds() {
            // The four stored values are passed as they are, so the third and fourth are the width
            // and height.
            return new Connectors.ElementBounds(this.baseLeft, this.baseTop, this.baseRight, this.baseBottom);
        }

        /// <summary>
        /// 図形の位置、サイズに画面解像度による倍率を適用する
        /// </summary>
        public void ApplyScale() {

            // The factor is kept because DrawShape multiplies the shadow width by it.
            this.resolutionScale = Preferences.LayoutConstants.DefaultScale;

            // The values are multiplied in place, so each call scales them again: two calls with
            // 1.25 leave them at 1.5625 times the first values.
            this.baseLeft *= this.resolutionScale;
            this.baseTop *= this.resolutionScale;
            this.baseRight *= this.resolutionScale;
            this.baseBottom *= this.resolutionScale;
        }

        /// <summary>
        /// 図形とハンドルを描きます
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        /// <param name="zoom">ダイアグラムの倍率</param>
        public void Paint(System.Drawing.Graphics g, float zoom) {

            // Storing the zoom matters beyond this paint: the shadow width uses it, and EndResize
            // and SaveOriginalBounds divide by it.
            this.scale = zoom;

            // The stored coordinates are drawn as they are; the zoom is not applied to them here.
            this.DrawShape(g, this.baseLeft, this.baseTop, this.baseRight, this.baseBottom);
        }

        /// <summary>
        /// 図形の背景を描きます
        /// </summary>
        public virtual void DrawBackground(Graphics g, float x, float y, float width, float height) {

            // The brush is disposed right after filling. The border uses the shared Pens.Black,
            // which is not disposed here.
            System.Drawing.SolidBrush brush = new SolidBrush(this.fillColor);

            // The fill and the border both start topOffset below y and lose that much height. With
            // y 50, height 80 and topOffset 10, they cover 60 to 130.
            g.FillRectangle(brush, x, y + this.topOffset, width, height - this.topOffset);
            brush.Dispose();

            g.DrawRectangle(Pens.Black, x, y + this.topOffset, width, height - this.topOffset);

        }

        /// <summary>
        /// 図形とハンドルを描きます
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        /// <param name="x">描画領域の左上X軸座標</param>
        /// <param name="y">描画領域の左上Y軸座標</param>
        /// <param name="width">描画領域の幅</param>
        /// <param name="height">描画領域の高さ</param>
        public void DrawShape(Graphics g, float x, float y, float width, float height) {

            // シャドー幅
            float shadow = (float)(4 * this.scale * this.resolutionScale);

            // シャドー
            if (this.isSelected == false && this.isHighlighted == false) {
                // The shadow is drawn only when the shape is neither selected nor highlighted. Its
                // width is 4 * scale * resolutionScale, so zoom 1.5 with resolutionScale 1 gives 6.
                g.FillRectangle(Brushes.LightGray,
                                (float)(x + shadow), (float)(y + this.topOffset) + shadow, (float)width, (float)(height - this.topOffset));
            }

            // The background is drawn after the shadow, so it covers the overlap and leaves gray
            // only along the right and bottom edges.
            this.DrawBackground(g, x, y, width, height);

            // 描画エリア
            this.DrawBody(g, x, y + this.topOffset, width, height - this.topOffset);

            // 接続線を描画する
            this.DrawController(g);

            // Handles appear on screen (Primary; printing switches to Secondary) on a selected
            // shape. A highlighted shape gets only the red frame. Both frames sit 6 outside the
            // bounds, which matches where GetHandleRect places the handles.
            if (Preferences.ViewSettings.CurrentMode == Preferences.ViewSettings.Mode.Primary && this.isSelected == true) {

                // 選択枠を描画する
                g.DrawRectangle(this.style.DashedBlackPen, x - 6, y - 6, width + 12, height + 12);
                // Handles are drawn last, so they sit on top of the body and the connecting lines.
                this.DrawHandles(g, x, y, width, height);

            } else if (this.isHighlighted == true) { // 選択図形

                // 選択枠を描画する
                g.DrawRectangle(this.style.DashedRedPen, x - 6, y - 6, width + 12, height + 12);
            }
        }

        /// <summary>
        /// 接続線を描きます
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        public void DrawController(Graphics g) {
            // Drawing of the lines is delegated entirely to this shape's line collection.
            this.Controller.DrawAll(g);
        }

        /// <summary>
        /// 接続線を更新します
        /// </summary>
        public void RefreshController() {
            // MoveBy and ResizeTo make this same call themselves after they change the bounds.
            this.Controller.UpdateAll();
        }

        /// <summary>
        /// 接続線を切り離します
        /// </summary>
        public void DetachLines() {
            // The shape is detached from the connectors before the list is cleared.
            this.Controller.DetachConnector(this);
            this.Controller.ClearLines();
        }

        /// <summary>
        /// 指定した図形との接続線を削除します
        /// </summary>
        public void RemoveLinesFrom(ShapeBase shape) {
            this.Controller.RemoveLinesFrom(shape);
        }

        /// <summary>
        /// リサイズの場合、位置はそのままで、描画エリアのサイズを変更します
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        /// <param name="zoom">拡大率</param>
        /// <param name="handle">押しているハンドル</param>

        public void SetResizeHandle(System.Drawing.Graphics g, float zoom, Rendering.DiagramEnums.LineType handle) {

            // 幅の再計算
            this.canResizeWidth = false;

            // 高さの再計算
            this.canResizeHeight = false;

            // Both flags were cleared above, so a handle not listed here, such as Solid, leaves
            // both false and nothing is refitted. The corner handles Dashed, DashDot, Zigzag and
            // Curved enable both axes. Dotted and Bracket enable only the height, and Double and
            // Wavy only the width.
            if (handle == Rendering.DiagramEnums.LineType.Dashed) {

                this.canResizeWidth = true;
                this.canResizeHeight = true;

            } else if (handle == Rendering.DiagramEnums.LineType.Dotted) {

                this.canResizeHeight = true;

            } else if (handle == Rendering.DiagramEnums.LineType.DashDot) {

                this.canResizeWidth = true;
                this.canResizeHeight = true;

            } else if (handle == Rendering.DiagramEnums.LineType.Double) {


                this.canResizeWidth = true;

            } else if (handle == Rendering.DiagramEnums.LineType.Wavy) {

                this.canResizeWidth = true;

            } else if (handle == Rendering.DiagramEnums.LineType.Zigzag) {


                this.canResizeWidth = true;
                this.canResizeHeight = true;

            } else if (handle == Rendering.DiagramEnums.LineType.Bracket) {

                this.canResizeHeight = true;

            } else if (handle == Rendering.DiagramEnums.LineType.Curved) {


                this.canResizeWidth = true;
                this.canResizeHeight = true;

            }

            if (this.canResizeWidth == true) {
                // baseRight holds the width, so the left edge stays where it is and only the right
                // side follows the content width.
                this.baseRight = this.CalculateWidth(g, zoom);
            }

            if (this.canResizeHeight == true) {
                // Likewise the top stays where it is and the height is refitted to
                // CalculateHeight.
                this.baseBottom = this.CalculateHeight();
            }

        }

        /// <summary>
        /// 表示幅を再計算する
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        public void UpdateWidth(Graphics g, float zoom) {

            // The width is refitted only while auto-fit is on. After ResizeTo drags a
            // width-changing handle the flag is false, so the dragged width is kept.
            if (this.canResizeWidth == true) {
                this.baseRight = this.CalculateWidth(g, zoom);
            }

        }

        /// <summary>
        /// 表示高さを再計算する
        /// </summary>
        public void UpdateHeight() {
            // As with the width, a height dragged through ResizeTo is kept because the flag was
            // cleared there.
            if (this.canResizeHeight == true) {
                this.baseBottom = this.CalculateHeight();
            }
        }

        /// <summary>
        /// リサイズハンドルを描画する
        /// </summary>
        void DrawHandles(Graphics g, float x, float y, float width, float height) {

            // 左上
            RectangleF rect = this.GetHandleRect(x, y, width, height, Rendering.DiagramEnums.LineType.Dashed);
            // Each handle is a white square with a one-pixel black border. The eight blocks differ
            // only in the handle passed to GetHandleRect, which places the squares at the corners
            // and edge midpoints.
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(new Pen(Brushes.Black, 1), rect.Left, rect.Top, rect.Width, rect.Height);

            // 上中央
            rect = this.GetHandleRect(x, y, width, height, Rendering.DiagramEnums.LineType.Dotted);
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(new Pen(Brushes.Black, 1), rect.Left, rect.Top, rect.Width, rect.Height);

            // 右上
            rect = this.GetHandleRect(x, y, width, height, Rendering.DiagramEnums.LineType.DashDot);
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(new Pen(Brushes.Black, 1), rect.Left, rect.Top, rect.Width, rect.Height);

            // 左中央
            rect = this.GetHandleRect(x, y, width, height, Rendering.DiagramEnums.LineType.Double);
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(new Pen(Brushes.Black, 1), rect.Left, rect.Top, rect.Width, rect.Height);

            // 右中央
            rect = this.GetHandleRect(x, y, width, height, Rendering.DiagramEnums.LineType.Wavy);
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(new Pen(Brushes.Black, 1), rect.Left, rect.Top, rect.Width, rect.Height);

            // 左下
            rect = this.GetHandleRect(x, y, width, height, Rendering.DiagramEnums.LineType.Zigzag);
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(new Pen(Brushes.Black, 1), rect.Left, rect.Top, rect.Width, rect.Height);

            // 下中央
            rect = this.GetHandleRect(x, y, width, height, Rendering.DiagramEnums.LineType.Bracket);
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(new Pen(Brushes.Black, 1), rect.Left, rect.Top, rect.Width, rect.Height);

            // 右下
            rect = this.GetHandleRect(x, y, width, height, Rendering.DiagramEnums.LineType.Curved);
            g.FillRectangle(Brushes.White, rect);
            g.DrawRectangle(new Pen(Brushes.Black, 1), rect.Left, rect.Top, rect.Width, rect.Height);

        }

        /// <summary>
        /// ドラッグ中の表示
        /// ※描画前にPaintしてあること
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        /// <param name="x">マウス押下位置・X軸</param>
        /// <param name="y">マウス押下位置・Y軸</param>
        /// <param name="zoom">拡大率</param>
        public void BeginMove(System.Drawing.Graphics g, int x, int y, double zoom) {

            // The press point becomes the reference that MoveBy measures its first step from.
            this.dragX = x;
            this.dragY = y;

            this.DrawShape(g, this.baseLeft, this.baseTop, this.baseRight, this.baseBottom);

        }

        /// <summary>
        /// ドラッグ中座標更新
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        /// <param name="x">押下位置のX座標</param>
        /// <param name="y">押下位置のY座標</param>
        public void MoveBy(System.Drawing.Graphics g, int x, int y) {

            // The shape moves by the change since the last pointer position, not since the drag
            // start. With dragX 100 and x 110, baseLeft grows by 10 and 110 becomes the new
            // reference.
            double dx = x - this.dragX;
            this.dragX = x;
            this.baseLeft += (float)dx;

            double dy = y - this.dragY;
            this.dragY = y;
            this.baseTop += (float)dy;

            // The connected lines are recomputed after both axes change. Nothing is drawn by this
            // method.
            this.Controller.UpdateAll();

        }

        /// <summary>
        /// マウス離れた時に描画を終了する
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        public void Redraw(Graphics g, double zoom) {

            this.DrawShape(g, this.baseLeft, this.baseTop, this.baseRight, this.baseBottom);

        }

        /// <summary>
        /// 移動を終了する
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        /// <param name="x">押下位置のX座標</param>
        /// <param name="y">押下位置のY座標</param>
        public void EndMove(System.Drawing.Graphics g, int x, int y, double zoom) {
            // Only the resizing flag is cleared here. If this runs before EndResize, EndResize
            // finds the flag false and stores nothing.
            this.resizing = false;
        }

        /// <summary>
        /// サイズ変更中表示
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        /// <param name="x">押下位置のX座標</param>
        /// <param name="y">押下位置のY座標</param>
        public void ResizeTo(Graphics g, int x, int y) {

            // Marks a resize as in progress, so EndResize later stores the new bounds.
            this.resizing = true;

            // ドラッグ開始の位置と終了の位置に求める位置を入れ替えてしまう
            float left = this.baseLeft;
            float top = this.baseTop;
            // The working edges are absolute coordinates, rebuilt from left plus width and top
            // plus height.
            float right = this.baseLeft + this.baseRight;
            float bottom = this.baseTop + this.baseBottom;

            // activeHandle comes from the last HitTestHandle call. Each branch moves only the
            // edges that handle owns to the pointer and turns off auto-fit on the axes it changes,
            // so later UpdateWidth or UpdateHeight calls keep the dragged size. Solid matches no
            // branch and moves no edge.
            if (this.activeHandle == Rendering.DiagramEnums.LineType.Dashed) {
                left = x;
                top = y;
                this.canResizeWidth = false;
                this.canResizeHeight = false;

            } else if (this.activeHandle == Rendering.DiagramEnums.LineType.Dotted) {
                top = y;
                this.canResizeHeight = false;

            } else if (this.activeHandle == Rendering.DiagramEnums.LineType.DashDot) {
                top = y;
                right = x;
                this.canResizeWidth = false;
                this.canResizeHeight = false;

            } else if (this.activeHandle == Rendering.DiagramEnums.LineType.Double) {
                left = x;
                this.canResizeWidth = false;

            } else if (this.activeHandle == Rendering.DiagramEnums.LineType.Wavy) {
                right = x;
                this.canResizeWidth = false;

            } else if (this.activeHandle == Rendering.DiagramEnums.LineType.Zigzag) {
                left = x;
                bottom = y;
                this.canResizeWidth = false;
                this.canResizeHeight = false;

            } else if (this.activeHandle == Rendering.DiagramEnums.LineType.Bracket) {
                bottom = y;
                this.canResizeHeight = false;

            } else if (this.activeHandle == Rendering.DiagramEnums.LineType.Curved) {
                right = x;
                bottom = y;
                this.canResizeWidth = false;
                this.canResizeHeight = false;
            }

            float width = right - left;
            int minWidth = 100;

            // A width below 100 is raised to 100 and baseLeft keeps its old value. Trace the
            // Double handle with left 50 and width 200 dragged to x 200: the width is 250 - 200 =
            // 50, it is clamped to 100, and left stays 50, so the right edge ends at 150.
            if (width < minWidth) {
                width = minWidth;
            } else {
                this.baseLeft = left;
            }

            float height = bottom - top;
            // The minimum height is the content height from CalculateHeight. When the height is
            // clamped, baseTop keeps its old value, as baseLeft does above.
            float minHeight = this.CalculateHeight();

            if (height < minHeight) {
                height = minHeight;
            } else {
                this.baseTop = top;
            }

            // The sizes go back into baseRight and baseBottom, which keeps their meaning as width
            // and height.
            this.baseRight = width;
            this.baseBottom = height;

            // The lines are updated before drawing, so DrawShape draws them at the new bounds.
            this.Controller.UpdateAll();

            this.DrawShape(g, this.baseLeft, this.baseTop, this.baseRight, this.baseBottom);

        }

        /// <summary>
        /// 枠の領域を描き直す
        /// </summary>
        /// <param name="g">デバイスコンテキストへのアクセス用オブジェクト</param>
        /// <param name="zoom">拡大率</param>
        public void EndResize(Graphics g, float zoom) {

            // Does nothing unless ResizeTo has run since the last EndMove or EndResize.
            if (this.resizing == true) {

                // The stored unzoomed values are the drawn ones divided by the scale from the last
                // Paint: baseLeft 300 at scale 1.5 gives 200.
                this.scaledLeft = this.baseLeft / this.scale;
                this.scaledTop = this.baseTop / this.scale;
                this.scaledRight = this.baseRight / this.scale;
                this.scaledBottom = this.baseBottom / this.scale;

                this.DrawShape(g, this.baseLeft, this.baseTop, this.baseRight, this.baseBottom);

                // Clearing the flag makes a second call do nothing until the next ResizeTo.
                this.resizing = false;
            }
        }

        /// <summary>
        /// 座標がこの図上にあるか
        /// </summary>
        /// <param name="x">押下位置のX座標</param>
        /// <param name="y">押下位置のY座標</param>
        public bool ContainsPoint(int x, int y) {

            // The edges are truncated to whole pixels and the test includes all four edges. With
            // left 10.7, a point at x 10 counts as inside.
            int left = (int)this.baseLeft;
            int top = (int)this.baseTop;
            int right = (int)(this.baseLeft + this.baseRight);
            int bottom = (int)(this.baseTop + this.baseBottom);

            // 判定
            if (left <= x && x <= right && top <= y && y <= bottom) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 図形が選択範囲にあるかどうか
        /// </summary>
        /// <param name="rect">選択範囲</param>
        /// <returns>図形が選択範囲にあればtrue</returns>
        public bool IntersectsRect(System.Drawing.Rectangle rect) {

            // 図形が選択範囲にあるかどうか
            System.Drawing.RectangleF bounds = new System.Drawing.RectangleF(this.baseLeft, this.baseTop, this.baseRight, this.baseBottom);
            // The rectangle is built from left, top, width and height, which matches how these
            // fields are stored.
            if (bounds.IntersectsWith(rect) == true) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 座標に対応する位置がハンドル上にあるかどうか
        /// </summary>
        /// <param name="x">押下位置のX座標</param>
        /// <param name="y">押下位置のY座標</param>
        /// <param name="zoom">拡大率</param>
        public Rendering.DiagramEnums.LineType HitTestHandle(int x, int y, double zoom) {

            // 描画エリアの左上座標
            float left = this.baseLeft;
            float top = this.baseTop;

            // 描画エリアの右下座標
            float right = this.baseLeft + this.baseRight;
            float bottom = this.baseTop + this.baseBottom;

            // 図形の高さと幅を計算
            float width = right - left;
            // These subtractions give back baseRight and baseBottom, the stored width and height.
            float height = bottom - top;

            // Handles are tested in a fixed order. The first one containing the point wins and
            // becomes activeHandle for ResizeTo, so where squares overlap on a small shape, the
            // earlier one takes precedence. The point is compared with the stored coordinates
            // directly and the zoom is not applied.
            if (this.GetHandleRect(left, top, width, height, Rendering.DiagramEnums.LineType.Dashed).Contains((float)x, (float)y) == true) {
                this.activeHandle = Rendering.DiagramEnums.LineType.Dashed;
                return Rendering.DiagramEnums.LineType.Dashed;
            }
            if (this.GetHandleRect(left, top, width, height, Rendering.DiagramEnums.LineType.Dotted).Contains((float)x, (float)y) == true) {
                this.activeHandle = Rendering.DiagramEnums.LineType.Dotted;
                return Rendering.DiagramEnums.LineType.Dotted;
            }
            if (this.GetHandleRect(left, top, width, height, Rendering.DiagramEnums.LineType.DashDot).Contains((float)x, (float)y) == true) {
                this.activeHandle = Rendering.DiagramEnums.LineType.DashDot;
                return Rendering.DiagramEnums.LineType.DashDot;
            }
            if (this.GetHandleRect(left, top, width, height, Rendering.DiagramEnums.LineType.Double).Contains((float)x, (float)y) == true) {
                this.activeHandle = Rendering.DiagramEnums.LineType.Double;
                return Rendering.DiagramEnums.LineType.Double;
            }
            if (this.GetHandleRect(left, top, width, height, Rendering.DiagramEnums.LineType.Wavy).Contains((float)x, (float)y) == true) {
                this.activeHandle = Rendering.DiagramEnums.LineType.Wavy;
                return Rendering.DiagramEnums.LineType.Wavy;
            }
            if (this.GetHandleRect(left, top, width, height, Rendering.DiagramEnums.LineType.Zigzag).Contains((float)x, (float)y) == true) {
                this.activeHandle = Rendering.DiagramEnums.LineType.Zigzag;
                return Rendering.DiagramEnums.LineType.Zigzag;
            }
            if (this.GetHandleRect(left, top, width, height, Rendering.DiagramEnums.LineType.Bracket).Contains((float)x, (float)y) == true) {
                this.activeHandle = Rendering.DiagramEnums.LineType.Bracket;
                return Rendering.DiagramEnums.LineType.Bracket;
            }
            if (this.GetHandleRect(left, top, width, height, Rendering.DiagramEnums.LineType.Curved).Contains((float)x, (float)y) == true) {
                this.activeHandle = Rendering.DiagramEnums.LineType.Curved;
                return Rendering.DiagramEnums.LineType.Curved;
            }


            // On a miss Solid is stored, so a following ResizeTo moves no edge toward the pointer.
            this.activeHandle = Rendering.DiagramEnums.LineType.Solid;
            return Rendering.DiagramEnums.LineType.Solid;
        }

        /// <summary>座標にある接続線を取得する</summary>
        public Connectors.Connector HitTestController(int x, int y) {
            return this.Controller.HitTestItem(x, y);
        }

        /// <summary>
        /// ハンドルの描画領域
        /// </summary>
        RectangleF GetHandleRect(float x, float y, float width, float height, Rendering.DiagramEnums.LineType handle) {

            // 調整用
            int margin = 4;

            // 幅
            int offset = 6;

            // 描画幅
            int handleWidth = 8;
            int handleHeight = 8;

            // Handles are 8 by 8. Their centres sit offset 6 outside the shape's edges, and
            // subtracting a margin of 4, half the size, turns each centre into the square's
            // top-left corner.
            float left = 0.0f;
            float top = 0.0f;
            float rectWidth = (float)handleWidth;
            float rectHeight = (float)handleHeight;

            if (handle == Rendering.DiagramEnums.LineType.Dashed) {

                // For x 100 and y 50 this gives left 90 and top 40. The square's centre at 94, 44
                // lies on the corner of the selection frame that DrawShape draws at x - 6, y - 6.
                left = (float)(x - offset - margin);
                top = (float)(y - offset - margin);

            } else if (handle == Rendering.DiagramEnums.LineType.Dotted) {

                // The middle handles centre on the edge midpoint: with x 100 and width 200, left
                // is 100 + 100 - 4 = 196.
                left = (float)(x + width / 2 - margin);
                top = (float)(y - offset - margin);

            } else if (handle == Rendering.DiagramEnums.LineType.DashDot) {

                left = (float)(x + width + offset - margin);
                top = (float)(y - offset - margin);

            } else if (handle == Rendering.DiagramEnums.LineType.Double) {

                left = (float)(x - offset - margin);
                top = (float)(y + height / 2 - margin);

            } else if (handle == Rendering.DiagramEnums.LineType.Wavy) {

                left = (float)(x + width + offset - margin);
                top = (float)(y + height / 2 - margin);

            } else if (handle == Rendering.DiagramEnums.LineType.Zigzag) {

                left = (float)(x - offset - margin);
                top = (float)(y + height + offset - margin);

            } else if (handle == Rendering.DiagramEnums.LineType.Bracket) {

                left = (float)(x + width / 2 - margin);
                top = (float)(y + height + offset - margin);

            } else if (handle == Rendering.DiagramEnums.LineType.Curved) {

                left = (float)(x + width + offset - margin);
                top = (float)(y + height + offset - margin);

            }

            // A handle value not listed above, such as Solid, yields an 8 by 8 square at 0, 0.
            return new RectangleF(left, top, rectWidth, rectHeight);

        }

        /// <summary>
        /// ファイル保存用にメモリの値を更新する
        /// </summary>
        public void SaveOriginalBounds() {

            // This is the same conversion as EndResize but without the resizing check. It divides
            // by the scale from the last Paint, so Paint needs to have run at the current zoom
            // first.
            this.scaledLeft = this.baseLeft / this.scale;
            this.scaledTop = this.baseTop / this.scale;
            this.scaledRight = this.baseRight / this.scale;
            this.scaledBottom = this.baseBottom / this.scale;

        }

        /// <summary>
        /// 描画用のペンを初期化する
        /// </summary>
        public void SetStyle(Rendering.RenderSettings settings) {
            // DrawShape takes the dashed frame pens from these settings, so they must be set
            // before a selected or highlighted shape is painted.
            this.style = settings;
        }

        #endregion

        #region privateメソッド

        /// <summary>
        /// 図形の内容を描きます
        /// </summary>
        protected abstract void DrawBody(System.Drawing.Graphics g, float x, float y, float width, float height);

        /// <summary>
        /// 図形の文字数より最低限の図形幅を取得する
        /// </summary>
        protected abstract float CalculateWidth(System.Drawing.Graphics g, double zoom);

        /// <summary>
        /// 図形の文字数より最低限の図形高さを取得する
        /// </summary>
        protected abstract float CalculateHeight();

        /// <summary>
        /// 図形情報をXmlに出力する
        /// </summary>
        public abstract void WriteXml(System.Xml.XmlTextWriter writer);

        /// <summary>
        /// 図形の情報をコピーした図形を返す
        /// </summary>
        /// <returns>図形の情報をコピーした図形</returns>
        public abstract object CreateEditor(Rendering.RenderSettings settings);

        /// <summary>
        /// クリック時の選択を解除する
        /// </summary>
        public abstract void Refresh();
        #endregion
    }
}
