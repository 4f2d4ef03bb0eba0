/*
 * Draws two kinds of connector end at endLocation.Point, turned by endLocation.Side and sized from
 * a base of 8 times scale. FilledArrow outlines a white-filled four-point diamond whose tip sits
 * on the point and which reaches two sizes away. OpenArrow draws two strokes from the point, an
 * open V with no base. For Up the shape extends toward larger Y, for Down toward smaller Y, for
 * Right toward larger X and for Left toward smaller X.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Connectors
{
    public class FilledArrow : Connector
    {
        public FilledArrow()
        {
            // This end reports EndKind.Custom, while OpenArrow reports EndKind.Plain.
            this.connectorType = Rendering.DiagramEnums.EndKind.Custom;
        }

        public override void DrawBody(Graphics g)
        {
            float size = 8f * this.scale;
            PointF[] points = new PointF[4];
            // Example for Up at (100, 50) with scale 1: size 8 and half-width 0.65 × 8 = 5.2 give
            // (100, 50), (94.8, 58), (100, 66) and (105.2, 58).
            if (this.endLocation.Side == Rendering.DiagramEnums.ArrowDirection.Up)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - 0.65f * size;
                points[1].Y = this.endLocation.Point.Y + size;
                points[2].X = this.endLocation.Point.X;
                points[2].Y = this.endLocation.Point.Y + 2f * size;
                points[3].X = this.endLocation.Point.X + 0.65f * size;
                points[3].Y = this.endLocation.Point.Y + size;
            }
            else if (this.endLocation.Side == Rendering.DiagramEnums.ArrowDirection.Down)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - 0.65f * size;
                points[1].Y = this.endLocation.Point.Y - size;
                points[2].X = this.endLocation.Point.X;
                points[2].Y = this.endLocation.Point.Y - 2f * size;
                points[3].X = this.endLocation.Point.X + 0.65f * size;
                points[3].Y = this.endLocation.Point.Y - size;
            }
            else if (this.endLocation.Side == Rendering.DiagramEnums.ArrowDirection.Right)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X + size;
                points[1].Y = this.endLocation.Point.Y - 0.65f * size;
                points[2].X = this.endLocation.Point.X + 2f * size;
                points[2].Y = this.endLocation.Point.Y;
                points[3].X = this.endLocation.Point.X + size;
                points[3].Y = this.endLocation.Point.Y + 0.65f * size;
            }
            else if (this.endLocation.Side == Rendering.DiagramEnums.ArrowDirection.Left)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - size;
                points[1].Y = this.endLocation.Point.Y - 0.65f * size;
                points[2].X = this.endLocation.Point.X - 2f * size;
                points[2].Y = this.endLocation.Point.Y;
                points[3].X = this.endLocation.Point.X - size;
                points[3].Y = this.endLocation.Point.Y + 0.65f * size;
            }
            // If Side is none of the four, every point keeps its default of (0, 0). The path is
            // filled before it is outlined so the black edge lies over the white fill.
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            g.FillPath(Brushes.White, path);
            g.DrawPath(Pens.Black, path);
            path.Dispose();
        }
    }

    public class OpenArrow : Connector
    {
        public OpenArrow()
        {
            this.connectorType = Rendering.DiagramEnums.EndKind.Plain;
        }

        public override void DrawBody(Graphics g)
        {
            // Each arm runs two sizes along the direction and one size to the side. Example for
            // Right at (100, 50) with scale 1: (100, 50), (116, 42) and (116, 58).
            float size = 8f * this.scale;
            PointF[] points = new PointF[3];
            if (this.endLocation.Side == Rendering.DiagramEnums.ArrowDirection.Up)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - size;
                points[1].Y = this.endLocation.Point.Y + 2f * size;
                points[2].X = this.endLocation.Point.X + size;
                points[2].Y = this.endLocation.Point.Y + 2f * size;
            }
            else if (this.endLocation.Side == Rendering.DiagramEnums.ArrowDirection.Down)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - size;
                points[1].Y = this.endLocation.Point.Y - 2f * size;
                points[2].X = this.endLocation.Point.X + size;
                points[2].Y = this.endLocation.Point.Y - 2f * size;
            }
            else if (this.endLocation.Side == Rendering.DiagramEnums.ArrowDirection.Right)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X + 2f * size;
                points[1].Y = this.endLocation.Point.Y - size;
                points[2].X = this.endLocation.Point.X + 2f * size;
                points[2].Y = this.endLocation.Point.Y + size;
            }
            else if (this.endLocation.Side == Rendering.DiagramEnums.ArrowDirection.Left)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - 2f * size;
                points[1].Y = this.endLocation.Point.Y - size;
                points[2].X = this.endLocation.Point.X - 2f * size;
                points[2].Y = this.endLocation.Point.Y + size;
            }
            // Only the two arms from the tip are drawn; points 1 and 2 are never joined.
            g.DrawLine(Pens.Black, points[0].X, points[0].Y, points[1].X, points[1].Y);
            g.DrawLine(Pens.Black, points[0].X, points[0].Y, points[2].X, points[2].Y);
        }
    }
}
