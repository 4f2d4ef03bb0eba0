/*
 * Draws a filled black diamond at a connector's end point. The tip sits on the point and the shape
 * reaches two sizes away in the direction chosen by endLocation.Side, with a half-width of 0.65
 * size on each side. scale, endLocation and connectorType are inherited from Connector.
 */
using System.Drawing;
using Rendering;

namespace Connectors
{
    public class DiamondEnd : Connector
    {

        #region コンストラクタ
        //コンストラクタ
        public DiamondEnd()
        {
            // Records the end kind. LineCollection.WriteXml writes a line's connector type as an
            // integer.
            connectorType = DiagramEnums.EndKind.Diamond;
        }
        #endregion

        #region 図形描画メソッド
        //図形描画メソッド
        public override void DrawBody(Graphics graphics)
        {
            // This is the base unit, scaled with zoom. At scale 1, size is 8, so the diamond is 16
            // long and 10.4 wide (2 × 0.65 × 8).
            float size = (float)(8 * scale);
            PointF[] points = new PointF[4];

            // Up places the body below the point, because Y grows downward. Example: end (100,50)
            // with size 8 gives vertices (100,50), (94.8,58), (100,66) and (105.2,58).
            if (endLocation.Side == DiagramEnums.ArrowDirection.Up)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - 0.65f * size;
                points[1].Y = endLocation.Point.Y + size;
                points[2].X = endLocation.Point.X;
                points[2].Y = endLocation.Point.Y + 2 * size;
                points[3].X = endLocation.Point.X + 0.65f * size;
                points[3].Y = endLocation.Point.Y + size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Down)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - 0.65f * size;
                points[1].Y = endLocation.Point.Y - size;
                points[2].X = endLocation.Point.X;
                points[2].Y = endLocation.Point.Y - 2 * size;
                points[3].X = endLocation.Point.X + 0.65f * size;
                points[3].Y = endLocation.Point.Y - size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Right)
            {
                // Right extends the diamond toward larger X, with its far tip at X + 16 when the
                // size is 8.
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X + size;
                points[1].Y = endLocation.Point.Y - 0.65f * size;
                points[2].X = endLocation.Point.X + 2 * size;
                points[2].Y = endLocation.Point.Y;
                points[3].X = endLocation.Point.X + size;
                points[3].Y = endLocation.Point.Y + 0.65f * size;
            }

            else if (endLocation.Side == DiagramEnums.ArrowDirection.Left)
            {
                points[0].X = endLocation.Point.X;
                points[0].Y = endLocation.Point.Y;
                points[1].X = endLocation.Point.X - size;
                points[1].Y = endLocation.Point.Y - 0.65f * size;
                points[2].X = endLocation.Point.X - 2 * size;
                points[2].Y = endLocation.Point.Y;
                points[3].X = endLocation.Point.X - size;
                points[3].Y = endLocation.Point.Y + 0.65f * size;
            }

            // If Side is None or any other value, all four points stay at (0,0) and a degenerate
            // polygon at the origin is filled.
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddPolygon(points);
            graphics.FillPath(Brushes.Black, path);
            graphics.DrawPath(Pens.Black, path);
            // GraphicsPath holds a native GDI+ resource, so it is disposed as soon as drawing
            // ends.
            path.Dispose();
        }
        #endregion

    }
}
