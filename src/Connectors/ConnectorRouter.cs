/*
 * Builds an orthogonal connector path between two rectangles, as a list of PointF vertices.
 * RouteConnector scales the shared gap field, returns an empty list for overlapping rectangles,
 * and classifies the pair twice: GetVerticalRelation compares their X spans and
 * GetHorizontalRelation compares their Y spans. These two results pick one of the Route* helpers.
 * Each helper returns the drawn vertices, four for a stepped path and two for a straight one, and
 * also sets anchorA/anchorB, sideA/sideB and pointA/pointB. Those members therefore describe only
 * the most recent successful routing call.
 */
using System.Collections.Generic;

namespace Connectors
{
    /// <summary>
    /// 폴리라인 알고리즘 생성함수
    /// </summary>
    public class ConnectorRouter:ConnectorBase
    {
        /// <summary>
        /// Unscaled distance that pointA and pointB are pushed out beyond the box edge;
        /// RouteConnector multiplies it by the caller's scale before any helper runs.
        /// </summary>
        private const float DefaultGap = 22f;

        /// <summary>
        /// 폴리라인
        /// </summary>
        /// <param name="start">시작 렉트</param>
        /// <param name="end">종료 렉트</param>
        public System.Collections.Generic.List<System.Drawing.PointF> RouteConnector(ElementBounds start,ElementBounds end,float scale)
        {
            // This must come before any Route* call, because every helper reads gap when it
            // computes pointA and pointB. For example, a scale of 1.5 gives a gap of 33.
            gap = DefaultGap * scale;
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            // 사각형이 겹치는지 판단한다
            if (this.IsOverlapped(start, end) == true)
            {
                // Overlapping boxes get an empty list, and the early return leaves anchorA,
                // anchorB, sideA, sideB, pointA and pointB holding whatever the previous call
                // stored.
                return ret;
            }
            // 사각형의 상하 위치를 판단한다.
            Rendering.DiagramEnums.BorderKind vertical = this.GetVerticalRelation(start, end);
            // 사각형의 좌우 위치를 판단한다.
            Rendering.DiagramEnums.ConnectorKind horizontal = this.GetHorizontalRelation(start, end);
            // 사각형이 4가지 형태로 직선으로 이어지는지 판단한다
            Rendering.DiagramEnums.AnchorSide anchorSide = Rendering.DiagramEnums.AnchorSide.Bottom;
            // Maps the X-span relation to a branch. Diamond (one X span contains the other) goes
            // to Bottom. None and Round (end's center lies left of start's) go to Middle. Bar and
            // Triangle (end's center at or right of start's) go to Top.
            if (vertical == Rendering.DiagramEnums.BorderKind.Diamond)
            {
                anchorSide = Rendering.DiagramEnums.AnchorSide.Bottom;
            }
            else if ((vertical == Rendering.DiagramEnums.BorderKind.None) || (vertical == Rendering.DiagramEnums.BorderKind.Round))
            {
                anchorSide = Rendering.DiagramEnums.AnchorSide.Middle;
            }
            else if ((vertical == Rendering.DiagramEnums.BorderKind.Bar) || (vertical == Rendering.DiagramEnums.BorderKind.Triangle))
            {
                anchorSide = Rendering.DiagramEnums.AnchorSide.Top;
            }
            // Maps the Y-span relation. Arc (one Y span contains the other) stays Locked. Straight
            // and Curve (end's center at a smaller Y) become Unlocked. Bezier and Polyline (end's
            // center at an equal or larger Y) become Hidden. Only the Bottom branch reads this
            // value.
            Rendering.DiagramEnums.LockState lockState = Rendering.DiagramEnums.LockState.Locked;
            if (horizontal == Rendering.DiagramEnums.ConnectorKind.Arc)
            {
                lockState = Rendering.DiagramEnums.LockState.Locked;
            }
            else if ((horizontal == Rendering.DiagramEnums.ConnectorKind.Straight) || (horizontal == Rendering.DiagramEnums.ConnectorKind.Curve))
            {
                lockState = Rendering.DiagramEnums.LockState.Unlocked;
            }
            else if ((horizontal == Rendering.DiagramEnums.ConnectorKind.Bezier) || (horizontal == Rendering.DiagramEnums.ConnectorKind.Polyline))
            {
                lockState = Rendering.DiagramEnums.LockState.Hidden;
            }

            // Top branch: end lies to the right. A horizontal Straight or Bezier relation gives
            // vertical routing out of start's Top or Bottom edge, and the other relations exit
            // start's right edge.
            if (anchorSide == Rendering.DiagramEnums.AnchorSide.Top)
            {
                if (horizontal == Rendering.DiagramEnums.ConnectorKind.Straight)
                {
                    if (vertical == Rendering.DiagramEnums.BorderKind.Bar)
                    {
                        // The angle between start's top-right corner and end's bottom-left corner
                        // decides between exiting upward and exiting sideways. A result of 135 or
                        // more, or of 0 or less, gives RouteStepUp; anything between gives
                        // RouteStepRight.
                        double angle = GraphicsHelpers.AngleCalculator.CalculateAngle(start.Right, start.Top, end.Left, end.Bottom);
                        if ((135 <= angle) || (angle <= 0))
                        {
                            ret = this.RouteStepUp(start, end);
                        }
                        else
                        {
                            ret = this.RouteStepRight(start, end);
                        }
                    }
                    else
                    {
                        // In this branch vertical can only be Triangle here, so the X spans partly
                        // overlap and a single vertical segment fits.
                        ret = this.RouteOffsetUp(start, end, vertical);
                    }
                }
                else if ((horizontal == Rendering.DiagramEnums.ConnectorKind.Curve) || (horizontal == Rendering.DiagramEnums.ConnectorKind.Polyline))
                {
                    // The Y spans partly overlap, so a single horizontal segment from start's
                    // right edge to end's left edge fits.
                    ret = this.RouteOffsetRight(start, end, horizontal);
                }
                else if (horizontal == Rendering.DiagramEnums.ConnectorKind.Arc)
                {
                    // One Y span contains the other, so a straight horizontal line at the shorter
                    // box's center reaches both boxes.
                    ret = this.RouteAlignedRight(start, end);
                }
                else if (horizontal == Rendering.DiagramEnums.ConnectorKind.Bezier)
                {
                    if (vertical == Rendering.DiagramEnums.BorderKind.Bar)
                    {
                        // Uses start's bottom-right and end's top-left corners. An angle of 45 or
                        // less routes downward; anything larger routes sideways to the right.
                        if (GraphicsHelpers.AngleCalculator.CalculateAngle(start.Right, start.Bottom, end.Left, end.Top) <= 45)
                        {
                            ret = this.RouteStepDown(start, end);
                        }
                        else
                        {
                            ret = this.RouteStepRight(start, end);
                        }
                    }
                    else
                    {
                        // vertical is Triangle here, the downward counterpart of the call above.
                        ret = this.RouteOffsetDown(start, end, vertical);
                    }
                }
            }
            else if (anchorSide == Rendering.DiagramEnums.AnchorSide.Middle)
            {
                // Middle branch: end lies to the left, so horizontal exits use start's left edge
                // and RouteStepLeft, RouteOffsetLeft and RouteAlignedLeft.
                if (horizontal == Rendering.DiagramEnums.ConnectorKind.Straight)
                {
                    if (vertical == Rendering.DiagramEnums.BorderKind.None)
                    {
                        // Uses start's top-left and end's bottom-right corners. RouteStepUp is
                        // chosen when the angle is below -135 or lies from 0 to 215 inclusive;
                        // otherwise RouteStepLeft.
                        double angle = GraphicsHelpers.AngleCalculator.CalculateAngle(start.Left, start.Top, end.Right, end.Bottom);
                        if (((angle < -135) && (angle < 0)) || ((0 <= angle) && (angle <= 215)))
                        {
                            ret = this.RouteStepUp(start, end);
                        }
                        else
                        {
                            ret = this.RouteStepLeft(start, end);
                        }
                    }
                    else
                    {
                        // In this branch vertical can only be Round here, the left-side partial X
                        // overlap, which RouteOffsetUp handles through its non-Triangle path.
                        ret = this.RouteOffsetUp(start, end, vertical);
                    }
                }
                else if ((horizontal == Rendering.DiagramEnums.ConnectorKind.Curve) || (horizontal == Rendering.DiagramEnums.ConnectorKind.Polyline))
                {
                    // Curve or Polyline: the Y spans partly overlap, so a single horizontal
                    // segment from start's left edge to end's right edge fits.
                    ret = this.RouteOffsetLeft(start, end, horizontal);
                }
                else if (horizontal == Rendering.DiagramEnums.ConnectorKind.Arc)
                {
                    // Arc: one Y span contains the other, so the line runs at the shorter box's
                    // center Y.
                    ret = this.RouteAlignedLeft(start, end);
                }
                else if (horizontal == Rendering.DiagramEnums.ConnectorKind.Bezier)
                {
                    if (vertical == Rendering.DiagramEnums.BorderKind.None)
                    {
                        // Uses start's bottom-left and end's top-right corners. An angle below -45
                        // goes sideways left; any other value goes down.
                        if (GraphicsHelpers.AngleCalculator.CalculateAngle(start.Left, start.Bottom, end.Right, end.Top) < -45)
                        {
                            ret = this.RouteStepLeft(start, end);
                        }
                        else
                        {
                            ret = this.RouteStepDown(start, end);
                        }
                    }
                    else
                    {
                        // vertical is Round here, routed straight down through the shared X range.
                        ret = this.RouteOffsetDown(start, end, vertical);
                    }
                }
            }
            else if (anchorSide == Rendering.DiagramEnums.AnchorSide.Bottom)
            {
                // Bottom branch: one X span contains the other, so only straight vertical lines
                // are produced. If lockState stayed Locked (an Arc relation), neither case matches
                // and ret stays empty.
                if (lockState == Rendering.DiagramEnums.LockState.Unlocked)
                {
                    ret = this.RouteAlignedUp(start, end);
                }
                else if (lockState == Rendering.DiagramEnums.LockState.Hidden)
                {
                    ret = this.RouteAlignedDown(start, end);
                }
            }
            return ret;
        }

        /// <summary>
        /// 두 사각형이 겹치는지 판단한다.
        /// </summary>
        private bool IsOverlapped(ElementBounds start, ElementBounds end)
        {
            // Treats each box as an X interval and a Y interval. An axis counts as separated only
            // when one interval ends strictly before the other begins. Touching edges, such as
            // end.Right == start.Left, therefore count as overlap and make RouteConnector return
            // an empty list.
            bool horizontalOverlap = false;
            bool verticalOverlap = false;
            if (end.Right < start.Left)
            {
                horizontalOverlap = false;
            }
            else if (start.Right < end.Left)
            {
                horizontalOverlap = false;
            }
            else
            {
                horizontalOverlap = true;
            }

            if (end.Bottom < start.Top)
            {
                verticalOverlap = false;
            }
            else if (start.Bottom < end.Top)
            {
                verticalOverlap = false;
            }
            else
            {
                verticalOverlap = true;
            }

            // Both axes must overlap. Boxes that share an X range but are apart in Y are not
            // overlapping, and they get a vertical route.
            if (horizontalOverlap & verticalOverlap)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 두 사각형의 상하 위치를 판단한다
        /// </summary>
        private Rendering.DiagramEnums.BorderKind GetVerticalRelation(ElementBounds start, ElementBounds end)
        {
            // 두개가 수직으로 일직선에 있는경우
            if (((start.Left <= end.Left) && (end.Right <= start.Right)) ||
                ((end.Left <= start.Left) && (start.Right <= end.Right)))
            {
                // Containment in either direction returns Diamond. Equal spans also match, because
                // the tests use <=.
                return Rendering.DiagramEnums.BorderKind.Diamond;
            }

            // Example: start from 0 to 100 (CenterX 50) and end from 120 to 170 (CenterX 145). The
            // spans are not nested, end is narrower, and 100 <= 145, so the result is Bar. Moving
            // end to 60–110 (CenterX 85) fails 100 <= 85 and gives Triangle.
            if (start.CenterX <= end.CenterX)
            {
                if (end.Width <= start.Width)
                {
                    if (start.Right <= end.CenterX)
                    {
                        return Rendering.DiagramEnums.BorderKind.Bar;
                    }
                    else
                    {
                        return Rendering.DiagramEnums.BorderKind.Triangle;
                    }
                }
                else if (start.CenterX <= end.Left)
                {
                    return Rendering.DiagramEnums.BorderKind.Bar;
                }
                else
                {
                    return Rendering.DiagramEnums.BorderKind.Triangle;
                }
            }
            else if ((start.CenterX <= end.Right) || (start.Left <= end.CenterX))
            {
                // Reached when end's center is left of start's. Round is returned if start's
                // center is at or left of end.Right, or start.Left is at or left of end's center.
                // Otherwise None.
                return Rendering.DiagramEnums.BorderKind.Round;
            }
            return Rendering.DiagramEnums.BorderKind.None;

        }
        /// <summary>
        /// Mirrors GetVerticalRelation on the Y axis. It uses Top, Bottom, CenterY and Height and
        /// returns Arc, Bezier, Polyline, Curve or Straight in place of Diamond, Bar, Triangle,
        /// Round or None.
        /// </summary>
        private Rendering.DiagramEnums.ConnectorKind GetHorizontalRelation(ElementBounds start, ElementBounds end)
        {
            // 두개가 수평으로 일직선에 있는경우
            if (((start.Top <= end.Top) && (end.Bottom <= start.Bottom)) ||
                ((end.Top <= start.Top) && (start.Bottom <= end.Bottom)))
            {
                // Nested Y spans, including equal ones, give Arc. RouteConnector then draws a
                // single horizontal line, or nothing in the Bottom branch.
                return Rendering.DiagramEnums.ConnectorKind.Arc;
            }

            // Example: start from 0 to 100 (CenterY 50) and end from 120 to 170 (CenterY 145). End
            // is shorter and 100 <= 145, so the result is Bezier. End from 60 to 110 (CenterY 85)
            // gives Polyline.
            if (start.CenterY <= end.CenterY)
            {
                if (end.Height <= start.Height)
                {
                    if (start.Bottom <= end.CenterY)
                    {
                        return Rendering.DiagramEnums.ConnectorKind.Bezier;
                    }
                    else
                    {
                        return Rendering.DiagramEnums.ConnectorKind.Polyline;
                    }

                }
                else if (start.CenterY <= end.Top)
                {
                    return Rendering.DiagramEnums.ConnectorKind.Bezier;
                }
                else
                {
                    return Rendering.DiagramEnums.ConnectorKind.Polyline;
                }
            }
            else if ((start.CenterY <= end.Bottom) || (start.Top <= end.CenterY))
            {
                // end's center has a smaller Y than start's and the spans still reach each other
                // around a center, so the result is Curve. A wider separation falls through to
                // Straight.
                return Rendering.DiagramEnums.ConnectorKind.Curve;
            }
            return Rendering.DiagramEnums.ConnectorKind.Straight;
        }
        /// <summary>
        /// Draws a bracket-shaped path from the middle of start's Top edge to the middle of end's
        /// Bottom edge. The horizontal run sits halfway between those two Y values.
        /// </summary>
        private List<System.Drawing.PointF> RouteStepUp(ElementBounds start, ElementBounds end)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            // ㄷ자로 이어서 그려준다.
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = start.CenterX;
            retpt.Y = start.Top;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Down;
            // Example: start.Top 200 and end.Bottom 100 give a = 50. The run is at Y 150, and the
            // four vertices are (start.CenterX,200), (start.CenterX,150), (end.CenterX,150) and
            // (end.CenterX,100).
            float a = (start.Top - end.Bottom) / 2;
            ret.Add(new System.Drawing.PointF { X = start.CenterX, Y = start.Top - a });
            ret.Add(new System.Drawing.PointF { X = end.CenterX, Y = start.Top - a });
            retpt = new System.Drawing.PointF();
            retpt.X = end.CenterX;
            retpt.Y = end.Bottom;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Up;
            // Upward routes always pair Front at the start with Top at the end. Downward routes
            // use the reverse pairing.
            sideA = Rendering.DiagramEnums.Layering.Front;
            sideB = Rendering.DiagramEnums.Layering.Top;
            // The projected points sit gap units outside each box along the exit direction. With a
            // gap of 22, pointA uses Y = start.Top - 22 and pointB uses Y = end.Bottom + 22.
            pointA = this.UnprojectPoint(start, start.CenterX, start.Top-gap, sideA);
            pointB = this.UnprojectPoint(end, end.CenterX, end.Bottom + gap, sideB);
            return ret;
        }
        /// <summary>
        /// Downward mirror of RouteStepUp. It leaves start's Bottom edge and enters end's Top edge,
        /// with the horizontal run halfway between them.
        /// </summary>
        private List<System.Drawing.PointF> RouteStepDown(ElementBounds start, ElementBounds end)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            // ㄷ자로 이어서 그려준다.
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = start.CenterX;
            retpt.Y = start.Bottom;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Up;

            // Example: start.Bottom 100 and end.Top 180 give a = 40. The run is at Y 140 and joins
            // start.CenterX to end.CenterX.
            float a = (end.Top - start.Bottom) / 2;
            ret.Add(new System.Drawing.PointF { X = start.CenterX, Y = start.Bottom + a });
            ret.Add(new System.Drawing.PointF { X = end.CenterX, Y = start.Bottom + a });
            retpt = new System.Drawing.PointF();
            retpt.X = end.CenterX;
            retpt.Y = end.Top;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Down;
            sideA = Rendering.DiagramEnums.Layering.Top;
            sideB = Rendering.DiagramEnums.Layering.Front;
            pointA = this.UnprojectPoint(start, start.CenterX, start.Bottom+gap, sideA);
            pointB = this.UnprojectPoint(end, end.CenterX, end.Top-gap, sideB);
            return ret;
        }
        /// <summary>
        /// Draws one vertical segment at an X that both boxes share, from start's Top edge to end's
        /// Bottom edge. Both width branches reduce to the same X: the midpoint of end.Left and
        /// start.Right for Triangle, and the midpoint of start.Left and end.Right otherwise.
        /// </summary>
        private List<System.Drawing.PointF> RouteOffsetUp(ElementBounds start, ElementBounds end,Rendering.DiagramEnums.BorderKind relation)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            double d1 = 0;
            double d2 = 0;
            double x = 0;
            // Triangle example: start from 0 to 100 and end from 60 to 110 (narrower, CenterX 85).
            // d1 = 110 - 100 = 10 and d2 = 5, so x = 80, the middle of the shared range 60–100.
            if (relation == Rendering.DiagramEnums.BorderKind.Triangle)
            {
                if (end.Width <= start.Width)
                {
                    d1 = end.Right - start.Right;
                }
                else
                {
                    d1 = end.Left - start.Left;
                }
                d2 = d1 / 2;
                if (end.Width <= start.Width)
                {
                    x = end.CenterX - d2;
                }
                else
                {
                    x = start.CenterX + d2;
                }
            }
            else
            {
                // Round example: start from 50 to 150 and end from 20 to 80 (narrower, CenterX
                // 50). d1 = 50 - 20 = 30 and d2 = 15, so x = 65, the middle of the shared range
                // 50–80.
                if (end.Width <= start.Width)
                {
                    d1 = start.Left - end.Left;
                }
                else
                {
                    d1 = start.Right - end.Right;
                }
                d2 = d1 / 2;
                x = 0;
                if (end.Width <= start.Width)
                {
                    x = end.CenterX + d2;
                }
                else
                {
                    x = start.CenterX - d2;
                }
            }
            // Both vertices share x, so the path is a straight vertical line and ret[0] equals the
            // point later stored in anchorA.
            ret.Add(new System.Drawing.PointF{X=(float)x,Y=start.Top});
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = (float)x;
            retpt.Y = end.Bottom;
            ret.Add(retpt);
            anchorA.Point = ret[0];
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Down;
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Up;
            sideA = Rendering.DiagramEnums.Layering.Front;
            sideB = Rendering.DiagramEnums.Layering.Top;
            pointA = this.UnprojectPoint(start, (float)x, start.Top - gap, sideA);
            pointB = this.UnprojectPoint(end, (float)x, end.Bottom + gap, sideB);
            return ret;
        }
        /// <summary>
        /// Downward counterpart of RouteOffsetUp. It computes the same x, then runs from start's
        /// Bottom edge to end's Top edge.
        /// </summary>
        private List<System.Drawing.PointF> RouteOffsetDown(ElementBounds start, ElementBounds end, Rendering.DiagramEnums.BorderKind relation)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            double d1 = 0;
            double d2 = 0;
            double x = 0;
            if (relation == Rendering.DiagramEnums.BorderKind.Triangle)
            {
                if (end.Width <= start.Width)
                {
                    d1 = end.Right - start.Right;
                }
                else
                {
                    d1 = end.Left - start.Left;
                }
                d2 = d1 / 2;
                if (end.Width <= start.Width)
                {
                    x = end.CenterX - d2;
                }
                else
                {
                    x = start.CenterX + d2;
                }
            }
            else
            {
                if (end.Width <= start.Width)
                {
                    d1 = start.Left - end.Left;
                }
                else
                {
                    d1 = start.Right - end.Right;
                }
                d2 = d1 / 2;
                x = 0;
                if (end.Width <= start.Width)
                {
                    x = end.CenterX + d2;
                }
                else
                {
                    x = start.CenterX - d2;
                }
            }

            // anchorA takes the Up side, and the later sides use Top then Front, as in
            // RouteStepDown.
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = (float)x;
            retpt.Y = start.Bottom;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Up;

            retpt = new System.Drawing.PointF();
            retpt.X = (float)x;
            retpt.Y = end.Top;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Down;

            sideA = Rendering.DiagramEnums.Layering.Top;
            sideB = Rendering.DiagramEnums.Layering.Front;
            pointA = this.UnprojectPoint(start, (float)x, start.Bottom + gap, sideA);
            pointB = this.UnprojectPoint(end, (float)x, end.Top - gap, sideB);
            return ret;
        }
        /// <summary>
        /// Straight vertical line for nested X spans. It goes from start's Top edge to end's Bottom
        /// edge.
        /// </summary>
        private List<System.Drawing.PointF> RouteAlignedUp(ElementBounds start, ElementBounds end)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            
            double x = 0;
            // The narrower box's center lies inside the wider box's span, so it is a valid X on
            // both edges. For example, start 0–200 and end 50–110 give x = 80.
            if (start.Width <= end.Width)
            {
                x = start.CenterX;
            }
            else
            {
                x = end.CenterX;
            }

            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = (float)x;
            retpt.Y = start.Top;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Down;

            retpt = new System.Drawing.PointF();
            retpt.X = (float)x;
            retpt.Y = end.Bottom;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Up;
            sideA = Rendering.DiagramEnums.Layering.Front;
            sideB = Rendering.DiagramEnums.Layering.Top;
            pointA = this.UnprojectPoint(start, (float)x, start.Top - gap, sideA);
            pointB = this.UnprojectPoint(end, (float)x, end.Bottom + gap, sideB);
            return ret;
        }
        /// <summary>
        /// Downward version of RouteAlignedUp. It uses the same narrower-center X and runs from
        /// start's Bottom edge to end's Top edge.
        /// </summary>
        private List<System.Drawing.PointF> RouteAlignedDown(ElementBounds start, ElementBounds end)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            
            double x = 0;
            if (start.Width <= end.Width)
            {
                x = start.CenterX;
            }
            else
            {
                x = end.CenterX;
            }

            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = (float)x;
            retpt.Y = start.Bottom;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Up;

            retpt = new System.Drawing.PointF();
            retpt.X = (float)x;
            retpt.Y = end.Top;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Down;

            sideA = Rendering.DiagramEnums.Layering.Top;
            sideB = Rendering.DiagramEnums.Layering.Front;
            pointA = this.UnprojectPoint(start, (float)x, start.Bottom + gap, sideA);
            pointB = this.UnprojectPoint(end, (float)x, end.Top - gap, sideB);
            return ret;
        }
        /// <summary>
        /// Horizontal bracket path from the middle of start's right edge to the middle of end's
        /// left edge. The vertical run sits halfway between them.
        /// </summary>
        private List<System.Drawing.PointF> RouteStepRight(ElementBounds start, ElementBounds end)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = start.Right;
            retpt.Y = start.CenterY;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Right;
            // Example: start.Right 100 and end.Left 160 give a = 30. The vertical run is at X 130,
            // between start.CenterY and end.CenterY.
            float a = (end.Left - start.Right) / 2;
            ret.Add(new System.Drawing.PointF { X = start.Right + a, Y = start.CenterY });
            ret.Add(new System.Drawing.PointF { X = start.Right + a, Y = end.CenterY });
            retpt = new System.Drawing.PointF();
            retpt.X = end.Left;
            retpt.Y = end.CenterY;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Left;
            // Rightward routes pair Overlay at the start with Middle at the end. Leftward routes
            // swap them.
            sideA = Rendering.DiagramEnums.Layering.Overlay;
            sideB = Rendering.DiagramEnums.Layering.Middle;
            pointA = this.UnprojectPoint(start, start.Right + gap, start.CenterY, sideA);
            pointB = this.UnprojectPoint(end, end.Left-gap, end.CenterY, sideB);
            return ret;
        }
        /// <summary>
        /// Leftward mirror of RouteStepRight. It leaves start's left edge and enters end's right
        /// edge.
        /// </summary>
        private List<System.Drawing.PointF> RouteStepLeft(ElementBounds start, ElementBounds end)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = start.Left;
            retpt.Y = start.CenterY;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Left;
            // Example: start.Left 300 and end.Right 200 give a = 50. The vertical run is at X 250.
            float a = (start.Left - end.Right) / 2;
            ret.Add(new System.Drawing.PointF { X = start.Left - a, Y = start.CenterY });
            ret.Add(new System.Drawing.PointF { X = start.Left - a, Y = end.CenterY });
            retpt = new System.Drawing.PointF();
            retpt.X = end.Right;
            retpt.Y = end.CenterY;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Right;
            sideA = Rendering.DiagramEnums.Layering.Middle;
            sideB = Rendering.DiagramEnums.Layering.Overlay;
            pointA = this.UnprojectPoint(start, start.Left-gap, start.CenterY, sideA);
            pointB = this.UnprojectPoint(end, end.Right+gap, end.CenterY, sideB);
            return ret;
        }
        /// <summary>
        /// Draws one horizontal segment at a Y that both boxes share, from start's right edge to
        /// end's left edge. Both height branches reduce to the midpoint of start.Top and end.Bottom
        /// for Curve, and of start.Bottom and end.Top for Polyline.
        /// </summary>
        private List<System.Drawing.PointF> RouteOffsetRight(ElementBounds start, ElementBounds end,Rendering.DiagramEnums.ConnectorKind relation)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            double d1 = 0;
            double y = 0;
            // Curve example: start from 100 to 200 and end from 60 to 120 (shorter, CenterY 90).
            // d1 = 100 - 60 = 40, so y = 90 + 20 = 110, the middle of the shared range 100–120.
            if (relation == Rendering.DiagramEnums.ConnectorKind.Curve)
            {
                if (end.Height <= start.Height)
                {
                    d1 = start.Top - end.Top;
                }
                else
                {
                    d1 = start.Bottom - end.Bottom;
                }
            }
            else
            {
                // Polyline example: start from 0 to 100 and end from 60 to 110 (shorter, CenterY
                // 85). d1 = 110 - 100 = 10, so y = 85 - 5 = 80, the middle of the shared range
                // 60–100.
                if (end.Height <= start.Height)
                {
                    d1 = end.Bottom - start.Bottom;
                }
                else
                {
                    d1 = end.Top - start.Top;
                }
            }
            double d2 = d1 / 2;

            if (relation == Rendering.DiagramEnums.ConnectorKind.Curve)
            {
                if (end.Height <= start.Height)
                {
                    y = end.CenterY + d2;
                }
                else
                {
                    y = start.CenterY - d2;
                }
            }
            else
            {
                if (end.Height <= start.Height)
                {
                    y = end.CenterY - d2;
                }
                else
                {
                    y = start.CenterY + d2;
                }
            }

            // Both vertices use the same y, so the path is a single horizontal line.
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = start.Right;
            retpt.Y = (float)y;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Right;

            retpt = new System.Drawing.PointF();
            retpt.X = end.Left;
            retpt.Y = (float)y;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Left;
            sideA = Rendering.DiagramEnums.Layering.Overlay;
            sideB = Rendering.DiagramEnums.Layering.Middle;
            pointA = this.UnprojectPoint(start,start.Right+gap, (float)y, sideA);
            pointB = this.UnprojectPoint(end,end.Left-gap, (float)y, sideB);
            return ret;
        }
        /// <summary>
        /// Leftward counterpart of RouteOffsetRight. It uses the same y derivation and runs from
        /// start's left edge to end's right edge.
        /// </summary>
        private List<System.Drawing.PointF> RouteOffsetLeft(ElementBounds start, ElementBounds end, Rendering.DiagramEnums.ConnectorKind relation)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            double d1 = 0;
            double y = 0;
            if (relation == Rendering.DiagramEnums.ConnectorKind.Curve)
            {
                if (end.Height <= start.Height)
                {
                    d1 = start.Top - end.Top;
                }
                else
                {
                    d1 = start.Bottom - end.Bottom;
                }
            }
            else
            {
                if (end.Height <= start.Height)
                {
                    d1 = end.Bottom - start.Bottom;
                }
                else
                {
                    d1 = end.Top - start.Top;
                }
            }
            double d2 = d1 / 2;

            if (relation == Rendering.DiagramEnums.ConnectorKind.Curve)
            {
                if (end.Height <= start.Height)
                {
                    y = end.CenterY + d2;
                }
                else
                {
                    y = start.CenterY - d2;
                }
            }
            else
            {
                if (end.Height <= start.Height)
                {
                    y = end.CenterY - d2;
                }
                else
                {
                    y = start.CenterY + d2;
                }
            }

            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = start.Left;
            retpt.Y = (float)y;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Left;
            retpt = new System.Drawing.PointF();
            retpt.X = end.Right;
            retpt.Y = (float)y;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Right;
            sideA = Rendering.DiagramEnums.Layering.Middle;
            sideB = Rendering.DiagramEnums.Layering.Overlay;
            pointA = this.UnprojectPoint(start, start.Left-gap, (float)y, sideA);
            pointB = this.UnprojectPoint(end, end.Right+gap, (float)y, sideB);
            return ret;
        }
        /// <summary>
        /// Straight horizontal line for nested Y spans, from start's right edge to end's left edge.
        /// </summary>
        private List<System.Drawing.PointF> RouteAlignedRight(ElementBounds start, ElementBounds end)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            double y = 0;

            // The shorter box's center Y lies within the taller box's span, so it touches both
            // edges. For example, start 0–40 and end 10–300 give y = 20.
            if (start.Height <= end.Height)
            {
                y = start.CenterY;
            }
            else
            {
                y = end.CenterY;
            }
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = start.Right;
            retpt.Y = (float)y;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Right;
            retpt = new System.Drawing.PointF();
            retpt.X = end.Left;
            retpt.Y = (float)y;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Left;
            sideA = Rendering.DiagramEnums.Layering.Overlay;
            sideB = Rendering.DiagramEnums.Layering.Middle;
            pointA = this.UnprojectPoint(start, start.Right+gap, (float)y, sideA);
            pointB = this.UnprojectPoint(end, end.Left - gap, (float)y, sideB);
            return ret;
        }
        /// <summary>
        /// Leftward version of RouteAlignedRight. It uses the same shorter-center Y, from start's
        /// left edge to end's right edge.
        /// </summary>
        private List<System.Drawing.PointF> RouteAlignedLeft(ElementBounds start, ElementBounds end)
        {
            List<System.Drawing.PointF> ret = new List<System.Drawing.PointF>();
            double y = 0;

            if (start.Height <= end.Height)
            {
                y = start.CenterY;
            }
            else
            {
                y = end.CenterY;
            }
            System.Drawing.PointF retpt;
            retpt = new System.Drawing.PointF();
            retpt.X = start.Left;
            retpt.Y = (float)y;
            ret.Add(retpt);
            anchorA.Point = retpt;
            anchorA.Side = Rendering.DiagramEnums.ArrowDirection.Left;
            retpt = new System.Drawing.PointF();
            retpt.X = end.Right;
            retpt.Y = (float)y;
            ret.Add(retpt);
            anchorB.Point = retpt;
            anchorB.Side = Rendering.DiagramEnums.ArrowDirection.Right;
            sideA = Rendering.DiagramEnums.Layering.Middle;
            sideB = Rendering.DiagramEnums.Layering.Overlay;
            pointA = this.UnprojectPoint(start, start.Left - gap, (float)y, sideA);
            pointB = this.UnprojectPoint(end, end.Right + gap, (float)y, sideB);
            return ret;
        }

        /// <summary>
        /// Shared between RouteConnector and the Route* helpers. The initializer covers use before
        /// any RouteConnector call, and each call replaces it with the scaled value.
        /// </summary>
        private float gap = DefaultGap;



    }
}
