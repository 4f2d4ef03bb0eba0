/*
 * A mutable route point with an attached direction, which ConnectorRouter2 uses to build corner
 * chains and to compare a chain's last heading against candidate bend points.
 */
using Rendering;

namespace Connectors
{
    public class Corner
    {
        /// <summary>
        /// Stays at the enum's default unless assigned, as for the edge corners BuildCorners
        /// creates.
        /// </summary>
        private DiagramEnums.ArrowDirection direction; // Pair direction
        private System.Single x;
        private System.Single y;

        public DiagramEnums.ArrowDirection Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }

        public System.Single X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        public System.Single Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }

        /// <summary>
        /// Direction keeps its default here; callers set it separately when it matters.
        /// </summary>
        public Corner(System.Single x, System.Single y)
        {
            this.x = x;
            this.y = y;
        }

        public Corner()
        {
        }

    }
}
