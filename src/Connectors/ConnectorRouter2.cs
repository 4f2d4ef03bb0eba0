/*
 * Computes an orthogonal polyline between two elements for a connector. Route first builds, for
 * each end, a chain of corners from a point on the element's edge out to the end position,
 * snapping that position to the edge's centre line when it is not kept, and records the edge point
 * and arrow direction in anchorA or anchorB. It then joins the two outer corners either with a
 * four-point path, when TryDirectConnect finds the ends facing each other across a gap, or with a
 * single bend chosen by BuildMiddleCorner. TryDirectConnect must run before BuildDirectRoute,
 * because it sets the Intersection field that BuildDirectRoute reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Rendering;

namespace Connectors
{
    public class ConnectorRouter2 : ConnectorBase
    {
        /// <summary>
        /// Written by TryDirectConnect: None when no direct case applies, otherwise Multiple,
        /// Single, All or Range for the configuration that matched. BuildDirectRoute reads it to
        /// choose between a horizontal and a vertical middle segment.
        /// </summary>
        public DiagramEnums.SelectionMode Intersection;
        public List<PointF> Route(ElementBounds source, ElementBounds target, PointF startPoint, PointF endPoint, bool keepStart, bool keepEnd, DiagramEnums.Layering startSide, DiagramEnums.Layering endSide, float scale)
        {
            List<PointF> route = new List<PointF>();
            // The scale is stored as is rather than through the Scale setter, so the offsets are
            // not rescaled and NormalizedA and NormalizedB are left unchanged.
            this.scaleFactor = scale;

            this.pointA = new PointF(startPoint.X, startPoint.Y);
            this.pointB = new PointF(endPoint.X, endPoint.Y);

            this.sideA = startSide;
            this.sideB = endSide;

            // Corners are built before the direct-connection test because, when an end is not
            // kept, BuildCorners rewrites pointA or pointB to the snapped offset, and both the
            // test and the direct route below must see that value.
            List<Corner> low_corners = this.BuildCorners(source, this.pointA, this.sideA, keepStart, true);
            List<Corner> upper_corners = this.BuildCorners(target, this.pointB, this.sideB, keepEnd, false);
            List<PointF> middle = null;

            // Example: a source with its bottom at 70 and a target with its top at 150, using
            // sides Top and Front with both ends inside that gap, take the four-point path; any
            // other layout is joined by a single bend.
            if (this.TryDirectConnect(source, target, this.pointA, this.pointB, this.sideA, this.sideB))
            {
                middle = this.BuildDirectRoute(source, target, this.pointA, this.pointB, this.sideA, this.sideB);
            }
            else
            {
                middle = this.BuildMiddleCorner(low_corners, upper_corners, source, this.pointA, this.sideA, target, this.pointB, this.sideB);
            }
            // The result runs from the source edge point through the source corners, then the
            // middle points, then the target corners. In the direct case the middle path begins
            // and ends at the positions of the two chains' last corners, so those positions appear
            // twice in a row.
            foreach (Corner low_corner in low_corners)
            {
                PointF point;
                point = new PointF();
                point.X = low_corner.X;
                point.Y = low_corner.Y;
                route.Add(point);
            }
            foreach (PointF point in middle)
            {
                route.Add(point);
            }
            // Target corners are appended from last to first, so the polyline travels inward from
            // the target's outer corner and ends on the edge point recorded in anchorB.
            for (int i = upper_corners.Count; 0 < i; i--)
            {
                Corner corner = upper_corners[i - 1]; PointF point = new PointF(); point.X = corner.X; point.Y = corner.Y; route.Add(point);
            }

            return route;
        }

        /// <summary>
        /// Returns one end's corners, ordered from the point on the element's edge outward to the
        /// end position, and calls SetAnchor with that edge point. Front attaches at the top edge,
        /// Top at the bottom edge, Middle at the left edge and Overlay at the right edge. Any other
        /// side yields an empty list and no anchor. isStart chooses whether pointA and anchorA or
        /// pointB and anchorB are written.
        /// </summary>
        private List<Corner> BuildCorners(ElementBounds bounds, PointF offset, DiagramEnums.Layering side, bool keepPosition, bool isStart)
        {
            float left = bounds.Left;
            float right = bounds.Right;
            float top = bounds.Top;
            float bottom = bounds.Bottom;

            List<Corner> corners = new List<Corner>();
            // absolute is the end position in page coordinates; for Front with bounds Left 10, Top
            // 20 and offset (5, -30) it is (15, -10).
            PointF absolute = this.ProjectPoint(bounds, offset, side);

            if (keepPosition)
            {
                if (side == DiagramEnums.Layering.Front)
                {
                    // When the position lies within the edge's span, the chain is one straight leg
                    // of two corners: the edge point aligned with the position, then the position
                    // itself with a Direction. Outside the span the leg leaves from the edge's
                    // centre and turns once, giving three corners, and the last corner's Direction
                    // depends on which side of the centre the position lies.
                    if (left <= absolute.X && absolute.X <= right)
                    {
                        Corner corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = bounds.Top;
                        corners.Add(corner);
                        this.SetAnchor(corner, DiagramEnums.ArrowDirection.Down, isStart);

                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = absolute.Y;
                        corner.Direction = DiagramEnums.ArrowDirection.Up;
                        corners.Add(corner);
                    }
                    else
                    {
                        Corner corner = new Corner();
                        corner.X = bounds.CenterX;
                        corner.Y = bounds.Top;
                        corners.Add(corner);
                        this.SetAnchor(corner, DiagramEnums.ArrowDirection.Down, isStart);

                        corner = new Corner();
                        corner.X = bounds.CenterX;
                        corner.Y = absolute.Y;
                        corner.Direction = DiagramEnums.ArrowDirection.Up;
                        corners.Add(corner);

                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = absolute.Y;
                        // Example: with CenterX 60, a position at X 130 sets Left and one at X 0
                        // sets Right.
                        if (absolute.X < bounds.CenterX)
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Right;
                        }
                        else if (absolute.X == bounds.CenterX)
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Up;
                        }
                        else
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Left;
                        }
                        corners.Add(corner);
                    }
                }
                else if (side == DiagramEnums.Layering.Top)
                {
                    if (left <= absolute.X && absolute.X <= right)
                    {
                        Corner corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = bounds.Bottom;
                        corners.Add(corner);
                        this.SetAnchor(corner, DiagramEnums.ArrowDirection.Up, isStart);
                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = absolute.Y;
                        corner.Direction = DiagramEnums.ArrowDirection.Down;
                        corners.Add(corner);
                    }
                    else
                    {
                        Corner corner = new Corner();
                        corner.X = bounds.CenterX;
                        corner.Y = bounds.Bottom;
                        corners.Add(corner);
                        this.SetAnchor(corner, DiagramEnums.ArrowDirection.Up, isStart);

                        corner = new Corner();
                        corner.X = bounds.CenterX;
                        corner.Y = absolute.Y;
                        corner.Direction = DiagramEnums.ArrowDirection.Down;
                        corners.Add(corner);

                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = absolute.Y;
                        if (absolute.X < bounds.CenterX)
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Right;
                        }
                        else if (absolute.X == bounds.CenterX)
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Up;
                        }
                        else
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Left;
                        }
                        corners.Add(corner);
                    }
                }
                else if (side == DiagramEnums.Layering.Middle)
                {
                    if (top <= absolute.Y && absolute.Y <= bottom)
                    {
                        Corner corner = new Corner();
                        corner.X = bounds.Left;
                        corner.Y = absolute.Y;
                        corners.Add(corner);
                        this.SetAnchor(corner, DiagramEnums.ArrowDirection.Left, isStart);
                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = absolute.Y;
                        corner.Direction = DiagramEnums.ArrowDirection.Right;
                        corners.Add(corner);
                    }
                    else
                    {
                        Corner corner = new Corner();
                        corner.X = bounds.Left;
                        corner.Y = bounds.CenterY;
                        corners.Add(corner);
                        this.SetAnchor(corner, DiagramEnums.ArrowDirection.Left, isStart);

                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = bounds.CenterY;
                        corner.Direction = DiagramEnums.ArrowDirection.Right;
                        corners.Add(corner);

                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = absolute.Y;
                        // For the side edges the comparison is on Y: a position above the centre
                        // line (smaller Y) gets Up, and one on or below it gets Down.
                        if (absolute.Y < bounds.CenterY)
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Up;
                        }
                        else
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Down;
                        }
                        corners.Add(corner);
                    }
                }
                else if (side == DiagramEnums.Layering.Overlay)
                {
                    if (top <= absolute.Y && absolute.Y <= bottom)
                    {
                        Corner corner = new Corner();
                        corner.X = bounds.Right;
                        corner.Y = absolute.Y;
                        corners.Add(corner);
                        this.SetAnchor(corner, DiagramEnums.ArrowDirection.Right, isStart);
                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = absolute.Y;
                        corner.Direction = DiagramEnums.ArrowDirection.Left;
                        corners.Add(corner);
                    }
                    else
                    {
                        Corner corner = new Corner();
                        corner.X = bounds.Right;
                        corner.Y = bounds.CenterY;
                        corners.Add(corner);
                        this.SetAnchor(corner, DiagramEnums.ArrowDirection.Right, isStart);

                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = bounds.CenterY;
                        corner.Direction = DiagramEnums.ArrowDirection.Left;
                        corners.Add(corner);

                        corner = new Corner();
                        corner.X = absolute.X;
                        corner.Y = absolute.Y;
                        if (absolute.Y < bounds.CenterY)
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Up;
                        }
                        else
                        {
                            corner.Direction = DiagramEnums.ArrowDirection.Down;
                        }
                        corners.Add(corner);
                    }
                }
            }
            else if (!keepPosition)
            {
                // Without keepPosition the position is snapped onto the edge's centre line. Front
                // and Top keep its Y and move X to CenterX, while Middle and Overlay keep its X
                // and move Y to CenterY. Each of the four sides then yields exactly two corners.
                if (side == DiagramEnums.Layering.Front)
                {
                    Corner corner = new Corner();
                    corner.X = bounds.CenterX;
                    corner.Y = bounds.Top;
                    corners.Add(corner);
                    this.SetAnchor(corner, DiagramEnums.ArrowDirection.Down, isStart);

                    corner = new Corner();
                    corner.X = bounds.CenterX;
                    corner.Y = absolute.Y;
                    corner.Direction = DiagramEnums.ArrowDirection.Up;
                    corners.Add(corner);

                    if (isStart)
                    {
                        // The snapped point is turned back into an offset and stored, so later
                        // steps and the PointA and PointB properties use it. Example: bounds Left
                        // 10, Top 20, CenterX 60 and absolute (15, -10) give corners (60, 20) and
                        // (60, -10) and a new offset of (50, -30).
                        this.pointA = this.UnprojectPoint(bounds, bounds.CenterX, absolute.Y, side);
                    }
                    else
                    {
                        this.pointB = this.UnprojectPoint(bounds, bounds.CenterX, absolute.Y, side);
                    }
                }
                else if (side == DiagramEnums.Layering.Top)
                {
                    Corner corner = new Corner();
                    corner.X = bounds.CenterX;
                    corner.Y = bounds.Bottom;
                    corners.Add(corner);
                    this.SetAnchor(corner, DiagramEnums.ArrowDirection.Up, isStart);

                    corner = new Corner();
                    corner.X = bounds.CenterX;
                    corner.Y = absolute.Y;
                    corner.Direction = DiagramEnums.ArrowDirection.Down;
                    corners.Add(corner);

                    if (isStart)
                    {
                        this.pointA = this.UnprojectPoint(bounds, bounds.CenterX, absolute.Y, this.sideA);
                    }
                    else
                    {
                        this.pointB = this.UnprojectPoint(bounds, bounds.CenterX, absolute.Y, this.sideB);
                    }
                }
                else if (side == DiagramEnums.Layering.Middle)
                {
                    Corner corner = new Corner();
                    corner.X = bounds.Left;
                    corner.Y = bounds.CenterY;
                    corners.Add(corner);
                    this.SetAnchor(corner, DiagramEnums.ArrowDirection.Left, isStart);

                    corner = new Corner();
                    corner.X = absolute.X;
                    corner.Y = bounds.CenterY;
                    corner.Direction = DiagramEnums.ArrowDirection.Right;
                    corners.Add(corner);

                    if (isStart)
                    {
                        this.pointA = this.UnprojectPoint(bounds, absolute.X, bounds.CenterY, this.sideA);
                    }
                    else
                    {
                        this.pointB = this.UnprojectPoint(bounds, absolute.X, bounds.CenterY, this.sideB);
                    }
                }
                else if (side == DiagramEnums.Layering.Overlay)
                {
                    Corner corner = new Corner();
                    corner.X = bounds.Right;
                    corner.Y = bounds.CenterY;
                    corners.Add(corner);
                    this.SetAnchor(corner, DiagramEnums.ArrowDirection.Right, isStart);

                    corner = new Corner();
                    corner.X = absolute.X;
                    corner.Y = bounds.CenterY;
                    corner.Direction = DiagramEnums.ArrowDirection.Left;
                    corners.Add(corner);

                    if (isStart)
                    {
                        this.pointA = this.UnprojectPoint(bounds, absolute.X, bounds.CenterY, this.sideA);
                    }
                    else
                    {
                        this.pointB = this.UnprojectPoint(bounds, absolute.X, bounds.CenterY, this.sideB);
                    }
                }
            }

            return corners;
        }

        /// <summary>
        /// Stores an edge point and arrow direction in anchorA for the start or anchorB for the
        /// end. Each call replaces that end's previous anchor.
        /// </summary>
        private void SetAnchor(Corner corner, DiagramEnums.ArrowDirection direction, bool isStart)
        {
            if (isStart)
            {
                this.anchorA.Point = new PointF(corner.X, corner.Y);
                this.anchorA.Side = direction;
            }
            else
            {
                this.anchorB.Point = new PointF(corner.X, corner.Y);
                this.anchorB.Side = direction;
            }
        }

        /// <summary>
        /// Joins the two chains with a single bend point. Only the last corner of each list and its
        /// Direction are used. The two candidates are the two ways to close an L between those
        /// corners: (low X, upper Y) and (upper X, low Y).
        /// </summary>
        private List<PointF> BuildMiddleCorner(List<Corner> low_corners, List<Corner> upper_corners, ElementBounds lw, PointF lowPoint, DiagramEnums.Layering lowSide, ElementBounds up, PointF upPoint, DiagramEnums.Layering upSide)
        {
            List<PointF> corners = new List<PointF>();

            // Both lists must be non-empty; an empty one, as BuildCorners returns for an unhandled
            // side, makes this indexing throw ArgumentOutOfRangeException.
            Corner lw_corner = low_corners[low_corners.Count - 1]; // lower strategy's corner
            Corner up_corner = upper_corners[upper_corners.Count - 1]; // upper strategy's corner

            float low_x = lw_corner.X;
            float low_y = lw_corner.Y;

            float upper_x = up_corner.X;
            float upper_y = up_corner.Y;

            // This is the line. We have to check on which side the two corners are.
            float point1x = low_x;
            float point1y = upper_y;
            float point2x = upper_x;
            float point2y = low_y;

            // A region1 flag is set when a corner's Direction is the reverse of the step
            // GetDirection gives toward candidate 1, and a region2 flag likewise for candidate 2.
            // The _clock flags are set when the Direction equals that step.
            bool corner1_region1 = IsOpposite(lw_corner, point1x, point1y);
            bool corner2_region1 = IsOpposite(up_corner, point1x, point1y);
            bool corner1_region2 = IsOpposite(lw_corner, point2x, point2y);
            bool corner2_region2 = IsOpposite(up_corner, point2x, point2y);

            bool corner1_region1_clock = IsSameDirection(lw_corner, point1x, point1y);
            bool corner2_region1_clock = IsSameDirection(up_corner, point1x, point1y);
            bool corner1_region2_clock = IsSameDirection(lw_corner, point2x, point2y);
            bool corner2_region2_clock = IsSameDirection(up_corner, point2x, point2y);

            bool solution1;
            // With no reversal at all, candidate 1 wins if both corners match their step toward
            // it, candidate 2 wins if the lower corner matches toward 1 and the upper matches
            // toward 2, and candidate 1 wins otherwise. With any reversal, candidate 1 wins only
            // when neither corner reverses toward it; otherwise candidate 2 wins.
            if (!(corner1_region1 || corner2_region1 || corner1_region2 || corner2_region2))
            {
                if (corner1_region1_clock && corner2_region1_clock)
                {
                    solution1 = true;
                }
                else if (corner1_region1_clock && corner2_region2_clock)
                {
                    solution1 = false;
                }
                else
                {
                    solution1 = true;
                }
            }
            else if (!corner1_region1 && !corner2_region1)
            {
                solution1 = true;
            }
            else if (!corner1_region2 && !corner2_region2)
            {
                solution1 = false;
            }
            else
            {
                solution1 = false;
            }

            // Example: a low corner (60, -10) heading Up and an upper corner (300, 200) heading
            // Down give candidates (60, 200) and (300, -10). The low corner reverses toward the
            // first and the upper corner toward the second, so the final else picks (300, -10).
            if (solution1)
            {
                PointF point;
                point = new PointF();
                point.X = point1x;
                point.Y = point1y;
                corners.Add(point);
            }
            else
            {
                PointF point = new PointF();
                point.X = point2x;
                point.Y = point2y;
                corners.Add(point);
            }

            return corners;
        }

        /// <summary>
        /// Decides whether the two ends face each other across a clear gap and records which way in
        /// Intersection, after resetting it to None. Four cases are accepted: source above target
        /// with Top then Front (Multiple), target above source with Front then Top (Single), source
        /// left of target with Overlay then Middle (All), and target left of source with Middle
        /// then Overlay (Range). Every other pairing returns false.
        /// </summary>
        public bool TryDirectConnect(ElementBounds source, ElementBounds target, PointF startOffset, PointF endOffset, DiagramEnums.Layering startSide, DiagramEnums.Layering endSide)
        {
            float sourceLeft = source.Left;
            float sourceRight = source.Right;
            float sourceTop = source.Top;
            float sourceBottom = source.Bottom;

            float targetLeft = target.Left;
            float targetRight = target.Right;
            float targetTop = target.Top;
            float targetBottom = target.Bottom;

            this.Intersection = DiagramEnums.SelectionMode.None;

            PointF startAbs = this.ProjectPoint(source, startOffset, startSide);
            PointF endAbs = this.ProjectPoint(target, endOffset, endSide);

            // Besides the ordering and the sides, each position must lie within its own element's
            // span across the gap, and both must lie inside the gap itself, with edges counting as
            // inside. Example: source Bottom 70, target Top 150, positions at Y 90 and 130, each X
            // within its element's Left to Right, gives Multiple.
            if (source.Bottom <= target.Top && startSide == DiagramEnums.Layering.Top && endSide == DiagramEnums.Layering.Front)
            {
                if (sourceLeft <= startAbs.X && startAbs.X <= sourceRight && targetLeft <= endAbs.X && endAbs.X <= targetRight)
                {
                    if (source.Bottom <= startAbs.Y && startAbs.Y <= target.Top && source.Bottom <= endAbs.Y && endAbs.Y <= target.Top)
                    {
                        this.Intersection = DiagramEnums.SelectionMode.Multiple;
                        return true;
                    }
                    return false;
                }
                return false;
            }

            if (target.Bottom <= source.Top && startSide == DiagramEnums.Layering.Front && endSide == DiagramEnums.Layering.Top)
            {
                if (sourceLeft <= startAbs.X && startAbs.X <= sourceRight && targetLeft <= endAbs.X && endAbs.X <= targetRight)
                {
                    if (target.Bottom <= startAbs.Y && startAbs.Y <= source.Top && target.Bottom <= endAbs.Y && endAbs.Y <= source.Top)
                    {
                        this.Intersection = DiagramEnums.SelectionMode.Single;
                        return true;
                    }
                    return false;
                }
                return false;
            }

            if (source.Right <= target.Left && startSide == DiagramEnums.Layering.Overlay && endSide == DiagramEnums.Layering.Middle)
            {
                if (sourceTop <= startAbs.Y && startAbs.Y <= sourceBottom && targetTop <= endAbs.Y && endAbs.Y <= targetBottom)
                {
                    if (source.Right <= startAbs.X && startAbs.X <= target.Left && source.Right <= endAbs.X && endAbs.X <= target.Left)
                    {
                        this.Intersection = DiagramEnums.SelectionMode.All;
                        return true;
                    }
                    return false;
                }
                return false;
            }

            if (target.Right <= source.Left && startSide == DiagramEnums.Layering.Middle && endSide == DiagramEnums.Layering.Overlay)
            {
                if (sourceTop <= startAbs.Y && startAbs.Y <= sourceBottom && targetTop <= endAbs.Y && endAbs.Y <= targetBottom)
                {
                    if (target.Right <= startAbs.X && startAbs.X <= source.Left && target.Right <= endAbs.X && endAbs.X <= source.Left)
                    {
                        this.Intersection = DiagramEnums.SelectionMode.Range;
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds the four-point path for the case stored in Intersection, so it must follow a
        /// TryDirectConnect call with the same arguments; with Intersection None it returns an
        /// empty list.
        /// </summary>
        public List<PointF> BuildDirectRoute(ElementBounds source, ElementBounds target, PointF startOffset, PointF endOffset, DiagramEnums.Layering startSide, DiagramEnums.Layering endSide)
        {
            PointF point = new PointF(0, 0);
            List<PointF> corners = new List<PointF>();
            float dx = 0;
            float dy = 0;
            PointF startAbs = this.ProjectPoint(source, startOffset, startSide);
            PointF endAbs = this.ProjectPoint(target, endOffset, endSide);

            if (this.Intersection == DiagramEnums.SelectionMode.Multiple || this.Intersection == DiagramEnums.SelectionMode.Single)
            {
                if (this.Intersection == DiagramEnums.SelectionMode.Multiple)
                {
                    // Both vertical cases put the middle segment halfway between the two Y values:
                    // start Y 90 and end Y 130 give 130 - 20 = 110, and Single reaches the same
                    // midpoint working from the start.
                    dy = endAbs.Y - ((endAbs.Y - startAbs.Y) / 2);
                }
                else if (this.Intersection == DiagramEnums.SelectionMode.Single)
                {
                    dy = startAbs.Y - ((startAbs.Y - endAbs.Y) / 2);
                }

                point = new PointF();
                point.X = startAbs.X;
                point.Y = startAbs.Y;
                corners.Add(point);

                point = new PointF();
                point.X = startAbs.X;
                point.Y = dy;
                corners.Add(point);

                point = new PointF();
                point.X = endAbs.X;
                point.Y = dy;
                corners.Add(point);

                point = new PointF();
                point.X = endAbs.X;
                point.Y = endAbs.Y;
                corners.Add(point);

            }
            else if (this.Intersection == DiagramEnums.SelectionMode.Range || this.Intersection == DiagramEnums.SelectionMode.All)
            {
                if (this.Intersection == DiagramEnums.SelectionMode.All)
                {
                    // The horizontal cases do the same on X: start X 120 and end X 200 place the
                    // vertical middle segment at X 160.
                    dx = endAbs.X - ((endAbs.X - startAbs.X) / 2);
                }
                else if (this.Intersection == DiagramEnums.SelectionMode.Range)
                {
                    dx = startAbs.X - ((startAbs.X - endAbs.X) / 2);
                }

                point = new PointF();
                point.X = startAbs.X;
                point.Y = startAbs.Y;
                corners.Add(point);

                point = new PointF();
                point.X = dx;
                point.Y = startAbs.Y;
                corners.Add(point);

                point = new PointF();
                point.X = dx;
                point.Y = endAbs.Y;
                corners.Add(point);

                point = new PointF();
                point.X = endAbs.X;
                point.Y = endAbs.Y;
                corners.Add(point);
            }

            return corners;
        }

        /// <summary>
        /// Gives the compass step from a corner to a target point, treating vertical before
        /// horizontal. An exact X match picks Down or Up, with equal Y giving Down.
        /// </summary>
        private DiagramEnums.ArrowDirection GetDirection(float fromX, float fromY, float toX, float toY)
        {
            if (fromX == toX)
            {
                if (fromY <= toY)
                {
                    return DiagramEnums.ArrowDirection.Down;
                }
                return DiagramEnums.ArrowDirection.Up;
            }
            else if (fromX <= toX)
            {
                return DiagramEnums.ArrowDirection.Left;
            }
            return DiagramEnums.ArrowDirection.Right;
        }

        /// <summary>
        /// True when the corner's Direction is the reverse of GetDirection's step toward (x, y),
        /// pairing Right with Left and Up with Down. Example: Direction Right at (0, 0) toward (10,
        /// 0) gets the step Left and returns true.
        /// </summary>
        private bool IsOpposite(Corner corner, float x, float y)
        {
            DiagramEnums.ArrowDirection direction = this.GetDirection(corner.X, corner.Y, x, y);

            if (corner.Direction == DiagramEnums.ArrowDirection.Right && direction == DiagramEnums.ArrowDirection.Left)
            {
                return true;
            }
            if (corner.Direction == DiagramEnums.ArrowDirection.Left && direction == DiagramEnums.ArrowDirection.Right)
            {
                return true;
            }
            if (corner.Direction == DiagramEnums.ArrowDirection.Up && direction == DiagramEnums.ArrowDirection.Down)
            {
                return true;
            }
            if (corner.Direction == DiagramEnums.ArrowDirection.Down && direction == DiagramEnums.ArrowDirection.Up)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when GetDirection's step toward (x, y) equals the corner's Direction; a corner
        /// whose Direction was never set is compared using the enum's default value.
        /// </summary>
        private bool IsSameDirection(Corner corner, float x, float y)
        {
            DiagramEnums.ArrowDirection direction = this.GetDirection(corner.X, corner.Y, x, y);

            if (corner.Direction == direction)
            {
                return true;
            }
            return false;
        }
    }
}
