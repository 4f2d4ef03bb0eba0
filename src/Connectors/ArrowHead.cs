/*
 * Draws a connector's arrowhead as a white triangle outlined in black. DrawBody reads the
 * inherited scale and endLocation, places the three vertices according to the anchor's Side, wraps
 * them in a closed path, and then fills and strokes that path on the given Graphics.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Rendering;

namespace Connectors
{
    public class ArrowHead : Connector
    {
        /// <summary>
        /// Draws a hollow triangle with its tip on the end anchor: 2·size long and 2·size wide, with
        /// size = 8 × scale (at scale 1 that is 16 by 16). The triangle points against the anchor's
        /// Side. If Side matches none of the four cases, every vertex stays at (0,0).
        /// </summary>
        public override void DrawBody(System.Drawing.Graphics graphics)
        {
            // The product is cast to float because every vertex is a PointF coordinate; at scale
            // 1.5 the half-width is 12 and the length 24.
            float size = (float)(8 * this.scale);

            PointF[] points = new PointF[3];
            // In every branch vertex 0 is the tip on the anchor, and vertices 1 and 2 are the base
            // corners. Example: Up at scale 1 with the anchor at (100, 50) gives a tip at (100,
            // 50) and a base at (92, 66) and (108, 66).
            if (this.endLocation.Side == DiagramEnums.ArrowDirection.Up)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - size;
                points[1].Y = this.endLocation.Point.Y + 2 * size;
                points[2].X = this.endLocation.Point.X + size;
                points[2].Y = this.endLocation.Point.Y + 2 * size;
            }
            else if (this.endLocation.Side == DiagramEnums.ArrowDirection.Down)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - size;
                points[1].Y = this.endLocation.Point.Y - 2 * size;
                points[2].X = this.endLocation.Point.X + size;
                points[2].Y = this.endLocation.Point.Y - 2 * size;
            }
            else if (this.endLocation.Side == DiagramEnums.ArrowDirection.Right)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X + 2 * size;
                points[1].Y = this.endLocation.Point.Y - size;
                points[2].X = this.endLocation.Point.X + 2 * size;
                points[2].Y = this.endLocation.Point.Y + size;
            }
            else if (this.endLocation.Side == DiagramEnums.ArrowDirection.Left)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - 2 * size;
                points[1].Y = this.endLocation.Point.Y - size;
                points[2].X = this.endLocation.Point.X - 2 * size;
                points[2].Y = this.endLocation.Point.Y + size;
            }


            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);

            // Filling first and drawing second keeps the black outline on top of the white
            // interior, which paints over whatever lies beneath the arrowhead.
            graphics.FillPath(Brushes.White, path);
            graphics.DrawPath(Pens.Black, path);

            // The path holds GDI+ resources, so it is disposed once both draw calls are done.
            path.Dispose();
        }
    }
}
