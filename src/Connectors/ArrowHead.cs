using System.Drawing;
using System.Drawing.Drawing2D;
using Rendering;

namespace Connectors
{
    public class ArrowHead : Connector
    {
        /// <summary>
        /// Draws a hollow triangle with its tip on the end anchor: 2·aux long and 2·aux wide, with
        /// aux = 8 × scale (at scale 1 that is 16 by 16). The triangle points against the anchor's
        /// Side. If Side matches none of the four cases, every vertex stays at (0,0).
        /// </summary>
        public override void DrawBody(System.Drawing.Graphics graphics)
        {
            float aux = (float)(8 * this.scale);

            PointF[] points = new PointF[3];
            if (this.endLocation.Side == DiagramEnums.ArrowDirection.Up)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - aux;
                points[1].Y = this.endLocation.Point.Y + 2 * aux;
                points[2].X = this.endLocation.Point.X + aux;
                points[2].Y = this.endLocation.Point.Y + 2 * aux;
            }
            else if (this.endLocation.Side == DiagramEnums.ArrowDirection.Down)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - aux;
                points[1].Y = this.endLocation.Point.Y - 2 * aux;
                points[2].X = this.endLocation.Point.X + aux;
                points[2].Y = this.endLocation.Point.Y - 2 * aux;
            }
            else if (this.endLocation.Side == DiagramEnums.ArrowDirection.Right)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X + 2 * aux;
                points[1].Y = this.endLocation.Point.Y - aux;
                points[2].X = this.endLocation.Point.X + 2 * aux;
                points[2].Y = this.endLocation.Point.Y + aux;
            }
            else if (this.endLocation.Side == DiagramEnums.ArrowDirection.Left)
            {
                points[0].X = this.endLocation.Point.X;
                points[0].Y = this.endLocation.Point.Y;
                points[1].X = this.endLocation.Point.X - 2 * aux;
                points[1].Y = this.endLocation.Point.Y - aux;
                points[2].X = this.endLocation.Point.X - 2 * aux;
                points[2].Y = this.endLocation.Point.Y + aux;
            }


            GraphicsPath O_path = new GraphicsPath();
            O_path.AddPolygon(points);

            graphics.FillPath(Brushes.White, O_path);
            graphics.DrawPath(Pens.Black, O_path);

            O_path.Dispose();
        }
    }
}
