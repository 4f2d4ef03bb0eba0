/*
 * Groups the diagram enums as nested types. The class holds no state and only supplies the shared
 * prefix, as in DiagramEnums.ArrowDirection. Member numbers matter where values are stored as
 * integers: LineCollection.WriteXml writes the connector type and both sides as integers, so
 * renumbering a member changes the files it writes.
 */
namespace Rendering
{
    #region クラス DiagramEnums
    /// <summary>
    /// 図形で使用する列挙体をまとめたクラス
    /// </summary>
    public class DiagramEnums
    {
        #region コンストラクタ
        //コンストラクタ
        public DiagramEnums()
        {
        }
        #endregion

        #region 列挙体
        public enum LineType
        {
            Solid = 0,
            Dashed = 1,
            Dotted = 2,
            DashDot = 3,
            Double = 4,
            Wavy = 5,
            Zigzag = 6,
            Bracket = 7,
            Curved = 8,
            Other = 9
        }

        public enum BorderKind
        {
            None = 0,
            Square = 1,
            Round = 2,
            Diamond = 3,
            Triangle = 4,
            Circle = 5,
            Bar = 6
        }

        public enum AnchorSide
        {
            Middle = 0,
            Bottom = 1,
            Top = 2
        }

        public enum ConnectorKind
        {
            Straight = 0,
            Elbow = 1,
            Curve = 2,
            Arc = 3,
            Polyline = 4,
            Spline = 5,
            Bezier = 6
        }

        public enum LockState
        {
            Unlocked = 0,
            Locked = 1,
            Hidden = 2
        }

        /// <summary>
        /// LineCollection.HitTestPart stops at the first value other than None. None means no line
        /// reacted.
        /// </summary>
        public enum HitKind
        {
            None = 0,
            Endpoint = 1,
            Body = 2
        }

        public enum Layering
        {
            Back = 0,
            Middle = 1,
            Front = 2,
            Top = 3,
            Overlay = 4
        }

        public enum SelectionMode
        {
            None = 0,
            Single = 1,
            Multiple = 2,
            Range = 3,
            All = 4
        }

        /// <summary>
        /// The end-shape classes branch on Up, Down, Right and Left. None falls through every
        /// branch and leaves their points at the origin.
        /// </summary>
        public enum ArrowDirection
        {
            None = 0,
            Up = 1,
            Down = 2,
            Right = 3,
            Left = 4
        }

        /// <summary>
        /// Set by each end class's constructor: Diamond by DiamondEnd, Triangle by TriangleEnd,
        /// Arrow by WhiteArrowEnd, OpenArrow by OpenArrowEnd, and Nothing by NoneEnd.
        /// </summary>
        public enum EndKind
        {
            Unset = 0,
            Custom = 1,
            Plain = 2,
            Diamond = 3,
            Triangle = 4,
            Arrow = 5,
            OpenArrow = 6,
            Nothing = 7
        }

        public enum Orientation2
        {
            Horizontal = 0,
            Vertical = 1,
            Both = 2
        }
        #endregion
    }
    #endregion
}
