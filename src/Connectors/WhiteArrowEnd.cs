/*
 * Draws a closed arrowhead filled white and outlined in black at a connector's end. The vertices
 * match TriangleEnd and OpenArrowEnd for each endLocation.Side. The constructor sets
 * isCustomDashed and records the kind as Arrow.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Rendering;

namespace Connectors
{
    #region クラス WhiteArrowEnd
    /// <summary>
    /// 終端型図形クラス
    /// </summary>
    public class WhiteArrowEnd : Connector
    {
        #region コンストラクタ
        //コンストラクタ
        public WhiteArrowEnd()
        {
            //線分の色
            isCustomDashed = true;
            //図形の種類
            connectorType = DiagramEnums.EndKind.Arrow;
        }
        #endregion

        #region 図形描画メソッド
        //図形描画メソッド
        public override void DrawBody(Graphics graphics)
        {
            //図形描画サイズ
            //図形描画基準
            float size = (float)(8 * scale);
            // At scale 1, size is 8, so the head is 16 long with a base 16 wide.
            PointF[] points = new PointF[3];

            // Example for Up: end (100,50) with size 8 gives (100,50), (92,66) and (108,66).
            if (endLocation.Side == DiagramEnums.ArrowDirection.Up)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - size;
                points[1].Y = endLocation.Point.Y + 2 * size;
                points[2].X = endLocation.Point.X + size;
                points[2].Y = endLocation.Point.Y + 2 * size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Down)
            {
                // Down mirrors Up, with the base lying above the end point.
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - size;
                points[1].Y = endLocation.Point.Y - 2 * size;
                points[2].X = endLocation.Point.X + size;
                points[2].Y = endLocation.Point.Y - 2 * size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Right)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X + 2 * size;
                points[1].Y = endLocation.Point.Y - size;
                points[2].X = endLocation.Point.X + 2 * size;
                points[2].Y = endLocation.Point.Y + size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Left)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - 2 * size;
                points[1].Y = endLocation.Point.Y - size;
                points[2].X = endLocation.Point.X - 2 * size;
                points[2].Y = endLocation.Point.Y + size;
            }

            // An unmatched Side leaves all three points at (0,0), so nothing visible is drawn.
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            // The fill comes before the outline so the black edge stays visible on top of the
            // white.
            graphics.FillPath(Brushes.White, path);
            graphics.DrawPath(Pens.Black, path);
            path.Dispose();
        }
        #endregion
    }
    #endregion

}
