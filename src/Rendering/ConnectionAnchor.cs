/*
 * Holds where a connector meets its element and which way the arrow there points; ConnectorRouter2
 * fills it through SetAnchor, and Point starts at the origin.
 */
using System.Drawing;

namespace Rendering
{
    public class ConnectionAnchor
    {
        private DiagramEnums.ArrowDirection side;
        public PointF Point
        {
            get
            {
                return this.point;
            }
            set
            {
                this.point = value;
            }
        }
        public DiagramEnums.ArrowDirection Side
        {
            get
            {
                return this.side;
            }
            set
            {
                this.side = value;
            }
        }

        private PointF point = new PointF(0, 0);
    }
}
