/*
 * Holds the state shared by connector routing: the two end positions, the Layering sides they
 * attach to, and the anchor points where arrows are drawn. In ConnectorRouter2 the positions are
 * offsets from an element's bounds. ProjectPoint and UnprojectPoint convert between such offsets
 * and absolute coordinates through a reference corner chosen by the side. The Scale setter
 * rescales both stored positions when the factor changes. Subclasses write the fields directly,
 * and the properties expose them read-only except Scale.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Rendering;

namespace Connectors
{
    public class ConnectorBase
    {
        protected float scaleFactor = 1.0f;
        protected PointF pointA = new PointF(0, 0);
        protected PointF pointB = new PointF(0, 0);
        /// <summary>
        /// These are the positions divided by the scale. Only the Scale setter refreshes them, and
        /// only when the value changes, so they go stale if pointA, pointB or scaleFactor are
        /// assigned directly.
        /// </summary>
        protected PointF normalizedA = new PointF(0, 0);
        protected PointF normalizedB = new PointF(0, 0);

        protected DiagramEnums.Layering sideA;
        protected DiagramEnums.Layering sideB;

        protected ConnectionAnchor anchorA = new ConnectionAnchor();
        protected ConnectionAnchor anchorB = new ConnectionAnchor();

        public System.Single Scale
        {
            get
            {
                return this.scaleFactor;
            }
            set
            {
                if (this.scaleFactor != value)
                {
                    // Dividing by the old factor and multiplying by the new one keeps positions
                    // proportional: pointA (20, 10) at scale 2 set to 4 normalizes to (10, 5) and
                    // becomes (40, 20).
                    this.normalizedA.X = this.pointA.X / this.scaleFactor;
                    this.normalizedA.Y = this.pointA.Y / this.scaleFactor;
                    this.normalizedB.X = this.pointB.X / this.scaleFactor;
                    this.normalizedB.Y = this.pointB.Y / this.scaleFactor;
                    this.pointA.X = this.normalizedA.X * value;
                    this.pointA.Y = this.normalizedA.Y * value;
                    this.pointB.X = this.normalizedB.X * value;
                    this.pointB.Y = this.normalizedB.Y * value;
                }
                this.scaleFactor = value;
            }
        }
        public PointF PointA
        {
            get
            {
                return this.pointA;
            }
        }
        public PointF PointB
        {
            get
            {
                return this.pointB;
            }
        }
        public PointF NormalizedA
        {
            get
            {
                return this.normalizedA;
            }
        }
        public PointF NormalizedB
        {
            get
            {
                return this.normalizedB;
            }
        }

        public DiagramEnums.Layering SideA
        {
            get
            {
                return this.sideA;
            }
        }
        public DiagramEnums.Layering SideB
        {
            get
            {
                return this.sideB;
            }
        }

        public ConnectionAnchor AnchorA
        {
            get
            {
                return this.anchorA;
            }
        }
        public ConnectionAnchor AnchorB
        {
            get
            {
                return this.anchorB;
            }
        }

        //considers the coordinates of a and translates b to this reference
        protected PointF ProjectPoint(ElementBounds bounds, PointF offset, DiagramEnums.Layering side)
        {
            float aux_x = 0;
            float aux_y = 0;

            // The reference corner is top-left for Middle and Front, bottom-left for Top, and
            // bottom-right for Overlay or any other value. Example: bounds Left 10, Top 20, Right
            // 110, Bottom 70 with side Top and offset (5, 15) give (15, 85).
            if (side == DiagramEnums.Layering.Middle || side == DiagramEnums.Layering.Front)
            {
                aux_x = bounds.Left + offset.X;
                aux_y = bounds.Top + offset.Y;
            }
            else if (side == DiagramEnums.Layering.Top)
            {
                aux_x = bounds.Left + offset.X;
                aux_y = bounds.Bottom + offset.Y;
            }
            else
            {
                aux_x = bounds.Right + offset.X;
                aux_y = bounds.Bottom + offset.Y;
            }
            return new PointF(aux_x, aux_y);
        }

        //considers the coordinates of "a" and translates "b" to its local reference
        protected PointF UnprojectPoint(ElementBounds bounds, float x, float y, DiagramEnums.Layering side)
        {
            float aux_x = 0;
            float aux_y = 0;

            // Uses the same corner choice as ProjectPoint, so for equal bounds and side it undoes
            // that call up to float rounding: (15, 85) with side Top returns (5, 15).
            if (side == DiagramEnums.Layering.Middle || side == DiagramEnums.Layering.Front)
            {
                aux_x = x - bounds.Left;
                aux_y = y - bounds.Top;
            }
            else if (side == DiagramEnums.Layering.Top)
            {
                aux_x = x - bounds.Left;
                aux_y = y - bounds.Bottom;
            }
            else
            {
                aux_x = x - bounds.Right;
                aux_y = y - bounds.Bottom;
            }
            return new PointF(aux_x, aux_y);
        }
    }
}
