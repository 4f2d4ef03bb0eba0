/*
 * Draws a white-filled triangle with a black outline at a connector's end. The tip sits on the end
 * point and the base lies 2 sizes away in the direction chosen by endLocation.Side. LineCollection
 * draws the line before this shape, so the white fill hides the line beneath the head. The
 * geometry matches WhiteArrowEnd, but this constructor does not set isCustomDashed and records the
 * kind as Triangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Rendering;

namespace Connectors
{
    #region クラス TriangleEnd
    /// <summary>
    /// 例外型図形クラス
    /// </summary>
    public class TriangleEnd : Connector
    {
        #region　コンストラクタ
        //コンストラクタ
        public TriangleEnd()
        {
            //図形の種類
            connectorType = DiagramEnums.EndKind.Triangle;
        }
        #endregion

        #region 図形描画メソッド
        //図形描画メソッド
        public override void DrawBody(Graphics graphics)
        {
            //図形描画サイズ
            //図形描画基準
            float size = (float)(8 * scale);
            // The three vertices are the tip, then the two base corners. At scale 1, the base is
            // 16 wide and 16 back from the tip.
            PointF[] points = new PointF[3];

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
                // Left extends toward smaller X. Example: end (100,50) with size 8 gives base
                // corners (84,42) and (84,58).
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - 2 * size;
                points[1].Y = endLocation.Point.Y - size;
                points[2].X = endLocation.Point.X - 2 * size;
                points[2].Y = endLocation.Point.Y + size;
            }

            // An unmatched Side leaves all vertices at (0,0), which gives an empty triangle at the
            // origin.
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            graphics.FillPath(Brushes.White, path);
            graphics.DrawPath(Pens.Black, path);
            // The path holds a native GDI+ resource, so it is released right after drawing.
            path.Dispose();

        }

        #endregion
    }
    #endregion

}
