/*
 * Draws and hit-tests a line between two shapes, caching its route in points, where null means the
 * route must be rebuilt. On the first GetRoute, UpdateRoute asks ConnectorRouter for the route.
 * After that, or once offsets have been set or dragged, ConnectorRouter2 rebuilds the route from
 * the stored sides, the moved flags and the offsets. Offsets are kept divided by the scale and
 * multiplied back before each routing. ApplyScale, ClearPoints and DragHandle empty the cache.
 * HitTestHandle records which end was hit, and DragHandle reads that record, so HitTestHandle has
 * to be called first.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Rendering;

namespace Connectors
{
    /// <summary>
    /// 2つの図形を結ぶ接続線。最初の経路は ConnectorRouter、以後は保存した端点オフセット、
    /// 辺、移動フラグから ConnectorRouter2 で引き直す。端点オフセットは倍率を除いた値で持つ。
    /// </summary>
    public class Connector : ConnectorBase
    {
        /// <summary>端点ハンドルの当たり判定の半径</summary>
        private const float HandleRadius = 5f;

        /// <summary>線の当たり判定の幅</summary>
        private const float LineTolerance = 4f;

        /// <summary>図形の辺から端点オフセットまでの距離（倍率なし）</summary>
        private const float Gap = 22f;

        /// <summary>
        /// Receives router.AnchorB in TakeEnds. CloneConnector replaces it with a fresh anchor.
        /// </summary>
        protected ConnectionAnchor endLocation = new ConnectionAnchor();
        /// <summary>
        /// The zoom used to convert offsets in both directions. It changes only through ApplyScale.
        /// </summary>
        protected float scale = 1f;
        protected DiagramEnums.EndKind connectorType;
        protected bool isCustomDashed;

        /// <summary>
        /// GetRoute calls GetBounds on both shapes, so both must be set before any route is drawn
        /// or hit-tested.
        /// </summary>
        private Comments.ShapeBase startAnchor;
        private Comments.ShapeBase endAnchor;
        /// <summary>
        /// Both offsets are stored without the zoom: TakeEnds and DragHandle divide by scale, and
        /// ScaledOffset multiplies back.
        /// </summary>
        private PointF startOffset;
        private PointF endOffset;
        private DiagramEnums.Layering startSide;
        private DiagramEnums.Layering endSide;
        /// <summary>
        /// Passed to ConnectorRouter2. DragHandle sets the flag for the end it moves.
        /// </summary>
        private bool isStartMoved;
        private bool isEndMoved;
        private bool isSelected;
        private bool isLocked;

        /// <summary>最初の経路をまだ引いていない</summary>
        private bool needsFirstRoute = true;

        /// <summary>経路の点（null は再計算が必要）</summary>
        private List<PointF> points;

        /// <summary>ドラッグ中の端点（true は始点）</summary>
        private bool draggingStart;

        public Comments.ShapeBase StartAnchor { get { return startAnchor; } set { startAnchor = value; } }
        public Comments.ShapeBase EndAnchor { get { return endAnchor; } set { endAnchor = value; } }

        public PointF StartOffset
        {
            get { return startOffset; }
            // Setting an offset from outside turns off first routing, so ConnectorRouter2 uses the
            // given offset instead of ConnectorRouter replacing it. The same holds for EndOffset.
            set { startOffset = value; needsFirstRoute = false; }
        }

        public PointF EndOffset
        {
            get { return endOffset; }
            set { endOffset = value; needsFirstRoute = false; }
        }

        public DiagramEnums.Layering StartSide { get { return startSide; } set { startSide = value; } }
        public DiagramEnums.Layering EndSide { get { return endSide; } set { endSide = value; } }
        public bool IsStartMoved { get { return isStartMoved; } set { isStartMoved = value; } }
        public bool IsEndMoved { get { return isEndMoved; } set { isEndMoved = value; } }
        public DiagramEnums.EndKind ConnectorType { get { return connectorType; } set { connectorType = value; } }

        /// <summary>線を破線で描く</summary>
        public bool IsCustomDashed { get { return isCustomDashed; } set { isCustomDashed = value; } }

        /// <summary>選択中（端点ハンドルを表示する）</summary>
        public bool IsSelected { get { return isSelected; } set { isSelected = value; } }

        /// <summary>削除の印</summary>
        public bool IsLocked { get { return isLocked; } set { isLocked = value; } }

        /// <summary>
        /// 2つの外郭から最初の経路を引く。倍率が変わったときは、最初の描画で引き直す
        /// </summary>
        public void UpdateRoute(ElementBounds start, ElementBounds end)
        {
            ConnectorRouter router = new ConnectorRouter();
            List<PointF> route = router.RouteConnector(start, end, this.scale);
            // Cleared first, so an empty route leaves no stale points behind.
            this.points = null;
            // 重なった図形の間には線を引かない
            if (route.Count != 0)
            {
                // Takes the ends before storing the route, so the sides, offsets and anchors match
                // the points.
                this.TakeEnds(router);
                this.points = route;
            }
        }

        /// <summary>
        /// 経路計算の結果から、両端の辺、倍率を除いたオフセット、接点を受け取る
        /// </summary>
        private void TakeEnds(ConnectorBase router)
        {
            this.startSide = router.SideA;
            this.endSide = router.SideB;
            // Removes the zoom from the router's points. For example, PointA (44, 10) at scale 2
            // is stored as (22, 5).
            this.startOffset = new PointF(router.PointA.X / this.scale, router.PointA.Y / this.scale);
            this.endOffset = new PointF(router.PointB.X / this.scale, router.PointB.Y / this.scale);
            this.anchorA = router.AnchorA;
            this.anchorB = router.AnchorB;
            this.endLocation = router.AnchorB;
        }

        /// <summary>
        /// 経路の点を返す。図形が動いた後は保存した端点から引き直す
        /// </summary>
        public List<PointF> GetRoute()
        {
            if (this.points != null)
            {
                return this.points;
            }
            // If the shapes overlap and no route comes back, needsFirstRoute stays true, so the
            // next call tries ConnectorRouter again. An empty list is returned so that callers can
            // test Count.
            if (this.needsFirstRoute)
            {
                this.UpdateRoute(this.startAnchor.GetBounds(), this.endAnchor.GetBounds());
                this.needsFirstRoute = this.points == null;
                return this.points ?? new List<PointF>();
            }
            // Offsets are multiplied by the current scale, so after a zoom change the ends move in
            // proportion. TakeEnds then refreshes the offsets from the new route.
            ConnectorRouter2 router = new ConnectorRouter2();
            this.points = router.Route(this.startAnchor.GetBounds(), this.endAnchor.GetBounds(),
                this.ScaledOffset(this.startOffset), this.ScaledOffset(this.endOffset),
                this.isStartMoved, this.isEndMoved, this.startSide, this.endSide, this.scale);
            this.TakeEnds(router);
            return this.points;
        }

        private PointF ScaledOffset(PointF offset)
        {
            // For example, (22, 5) at scale 2 becomes (44, 10).
            return new PointF(offset.X * this.scale, offset.Y * this.scale);
        }

        /// <summary>経路を捨て、次の描画で引き直す</summary>
        public void ClearPoints()
        {
            // The next GetRoute rebuilds the route, using first routing or ConnectorRouter2
            // depending on needsFirstRoute.
            this.points = null;
        }

        /// <summary>倍率を変える</summary>
        public void ApplyScale(float scale)
        {
            // The cached route is dropped only when the factor really changes.
            if (this.scale != scale)
            {
                this.scale = scale;
                this.points = null;
            }
        }

        /// <summary>
        /// 線を描く。選択中は両端にハンドルを描く
        /// </summary>
        public void DrawConnector(Graphics graphics)
        {
            List<PointF> route = this.GetRoute();
            // Graphics.DrawLines needs at least two points, so a route that is missing or has a
            // single point draws nothing.
            if (route.Count < 2)
            {
                return;
            }
            using (Pen pen = new Pen(Color.Black, 1f))
            {
                if (this.isCustomDashed)
                {
                    pen.DashStyle = DashStyle.Dash;
                }
                graphics.DrawLines(pen, route.ToArray());
            }
            if (this.isSelected)
            {
                // The handles sit at the anchors that TakeEnds took from the last routing.
                this.DrawHandle(graphics, this.anchorA.Point);
                this.DrawHandle(graphics, this.anchorB.Point);
            }
        }

        private void DrawHandle(Graphics graphics, PointF point)
        {
            // Draws an 8 by 8 square centred on the point. For a point at (100, 50), the rectangle
            // is (96, 46, 8, 8).
            RectangleF rect = new RectangleF(point.X - HandleRadius + 1, point.Y - HandleRadius + 1, 2 * HandleRadius - 2, 2 * HandleRadius - 2);
            graphics.FillRectangle(Brushes.White, rect);
            graphics.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// 終点の形を描く
        /// </summary>
        public virtual void DrawBody(Graphics graphics)
        {
        }

        /// <summary>
        /// 座標が線の上にあればこの線を返す
        /// </summary>
        public Connector HitTestSegment(int x, int y)
        {
            List<PointF> route = this.GetRoute();
            for (int i = 1; i < route.Count; i++)
            {
                // Each segment's bounding box is widened by 4 on every side. For example, (10, 10)
                // to (50, 10) gives a band from (6, 6) to (54, 14). For a diagonal segment, the
                // band covers its whole box.
                RectangleF band = RectangleF.FromLTRB(
                    System.Math.Min(route[i - 1].X, route[i].X) - LineTolerance,
                    System.Math.Min(route[i - 1].Y, route[i].Y) - LineTolerance,
                    System.Math.Max(route[i - 1].X, route[i].X) + LineTolerance,
                    System.Math.Max(route[i - 1].Y, route[i].Y) + LineTolerance);
                if (band.Contains(x, y))
                {
                    return this;
                }
            }
            return null;
        }

        /// <summary>
        /// 座標が端点ハンドルの上にあるか。あればその端をドラッグ対象にする
        /// </summary>
        public DiagramEnums.HitKind HitTestHandle(int x, int y)
        {
            // Makes sure the anchors are current before they are tested.
            this.GetRoute();
            // The start end is checked first, so if both handles cover the pointer, the start end
            // is the one dragged.
            if (IsNear(this.anchorA.Point, x, y))
            {
                this.draggingStart = true;
                return DiagramEnums.HitKind.Endpoint;
            }
            if (IsNear(this.anchorB.Point, x, y))
            {
                this.draggingStart = false;
                return DiagramEnums.HitKind.Endpoint;
            }
            return DiagramEnums.HitKind.None;
        }

        private static bool IsNear(PointF point, int x, int y)
        {
            // Both axes must be within 5, inclusive, so the test area is a square, not a circle.
            return System.Math.Abs(point.X - x) <= HandleRadius && System.Math.Abs(point.Y - y) <= HandleRadius;
        }

        /// <summary>範囲選択の矩形に線がかかるか</summary>
        public bool IntersectsRectangle(Rectangle rectangle)
        {
            // Only the route's points are tested, after truncation to int. A rectangle that lies
            // between two points of one segment does not count.
            foreach (PointF point in this.GetRoute())
            {
                if (rectangle.Contains((int)point.X, (int)point.Y))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ドラッグ中の端点を、座標に最も近い図形の辺へ移す
        /// </summary>
        public void DragHandle(int x, int y)
        {
            Comments.ShapeBase shape = this.draggingStart ? this.startAnchor : this.endAnchor;
            ElementBounds bounds = shape.GetBounds();
            // The gap follows the zoom: 22 becomes 44 at scale 2.
            float gap = Gap * this.scale;
            // Clamps the pointer into the shape, so the end slides along the chosen side without
            // passing its corners.
            float px = System.Math.Max(bounds.Left, System.Math.Min(bounds.Right, x));
            float py = System.Math.Max(bounds.Top, System.Math.Min(bounds.Bottom, y));

            // 最も近い辺を選ぶ
            float toLeft = System.Math.Abs(x - bounds.Left);
            float toRight = System.Math.Abs(x - bounds.Right);
            float toTop = System.Math.Abs(y - bounds.Top);
            float toBottom = System.Math.Abs(y - bounds.Bottom);
            // Ties are resolved in the order top, bottom, left, right. For example, with bounds
            // 100 to 200 across and 50 to 150 down, a pointer at (210, 100) gives distances 110,
            // 10, 50 and 50. The right side wins, and the end goes to (222, 100) at scale 1.
            float nearest = System.Math.Min(System.Math.Min(toLeft, toRight), System.Math.Min(toTop, toBottom));
            DiagramEnums.Layering side;
            PointF absolute;
            // The side is recorded as a Layering value: top as Front, bottom as Top, left as
            // Middle and right as Overlay.
            if (nearest == toTop)
            {
                side = DiagramEnums.Layering.Front;
                absolute = new PointF(px, bounds.Top - gap);
            }
            else if (nearest == toBottom)
            {
                side = DiagramEnums.Layering.Top;
                absolute = new PointF(px, bounds.Bottom + gap);
            }
            else if (nearest == toLeft)
            {
                side = DiagramEnums.Layering.Middle;
                absolute = new PointF(bounds.Left - gap, py);
            }
            else
            {
                side = DiagramEnums.Layering.Overlay;
                absolute = new PointF(bounds.Right + gap, py);
            }
            // The result of UnprojectPoint is divided by the scale, so it is stored like the
            // router's offsets.
            PointF offset = this.UnprojectPoint(bounds, absolute.X, absolute.Y, side);
            offset = new PointF(offset.X / this.scale, offset.Y / this.scale);
            if (this.draggingStart)
            {
                this.startSide = side;
                this.startOffset = offset;
                this.isStartMoved = true;
            }
            else
            {
                this.endSide = side;
                this.endOffset = offset;
                this.isEndMoved = true;
            }
            // Stops first routing from running again and discarding the drag. The next GetRoute
            // uses ConnectorRouter2 with the moved flag.
            this.needsFirstRoute = false;
            this.points = null;
        }

        /// <summary>
        /// 同じ種類、同じ端点の線を作る
        /// </summary>
        public Connector CloneConnector(RenderSettings settings)
        {
            // MemberwiseClone copies every field, including both shapes, offsets, sides and flags.
            // The route list and the anchor objects are then replaced, so the copy shares neither
            // with the original.
            Connector copy = (Connector)this.MemberwiseClone();
            copy.points = null;
            copy.endLocation = new ConnectionAnchor();
            copy.anchorA = new ConnectionAnchor();
            copy.anchorB = new ConnectionAnchor();
            return copy;
        }
    }
}
