/*
 * Exercises lines through Harness mouse events on the diagram editor. The test draws two lines
 * between class boxes, moves the end box, drags an end handle onto another side, and deletes lines
 * from the line menu. A line right-clicked with no left click before it is deleted too.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using LineKind = DiagramEditing.DiagramPanel.LineKind;

namespace ClassDiagramEditor.Tests
{
    public class ConnectorTests
    {
        /// <summary>
        /// Sets the line type, drags from the centre of one shape through (200, 200) to the centre
        /// of the other, and returns the last entry of the target's lines list.
        /// </summary>
        private static Connectors.Connector Connect(Harness h, LineKind kind, Comments.ShapeBase from, Comments.ShapeBase to)
        {
            h.Editor.LineType = kind;
            h.Drag((int)from.CenterX, (int)from.CenterY, 200, 200, (int)to.CenterX, (int)to.CenterY);
            List<Connectors.Connector> lines = (List<Connectors.Connector>)Harness.Get(to.Controller, "lines");
            return lines[lines.Count - 1];
        }

        [Fact]
        public void DrawMoveSelectDragAndDeleteALine()
        {
            using (Harness h = new Harness())
            {
                Comments.ShapeBase a = h.Place("Class", 20, 20);
                Comments.ShapeBase b = h.Place("Class", 300, 20);
                Connectors.Connector line = Connect(h, LineKind.Composition, a, b);
                Connectors.Connector other = Connect(h, LineKind.Dependency, a, b);

                // Composition gives a TriangleEnd. Dependency gives a dashed WhiteArrowEnd.
                Assert.IsType<Connectors.TriangleEnd>(line);
                Assert.IsType<Connectors.WhiteArrowEnd>(other);
                Assert.True(other.IsCustomDashed);
                Assert.Same(a, line.StartAnchor);
                List<PointF> route = line.GetRoute();
                // The route starts at x 120 and ends at 300, where b was placed.
                Assert.Equal(120f, route[0].X);
                Assert.Equal(300f, route[route.Count - 1].X);
                // Drawing a line resets the line type to None.
                Assert.Equal(LineKind.None, h.Editor.LineType);

                // Moving the end shape down re-routes the line to the same side at its new place.
                h.Drag(350, 100, 350, 400, 350, 400);
                route = line.GetRoute();
                Assert.Equal(300f, route[route.Count - 1].X);
                Assert.InRange(route[route.Count - 1].Y, b.GetBounds().Top, b.GetBounds().Bottom);
                Assert.Equal(route[0], line.GetRoute()[0]);

                // Pressing the end handle (just outside the shape) selects the line; dragging it
                // moves the end onto the shape's right side.
                PointF end = line.AnchorB.Point;
                // Presses 3 pixels left of the end anchor, then releases right of b at its centre
                // height. DragHandle picks the right side, so EndSide becomes Overlay and the last
                // point sits on b's right edge.
                h.Drag((int)end.X - 3, (int)end.Y, (int)b.GetBounds().Right + 10, (int)b.GetBounds().CenterY);
                Assert.True(line.IsSelected);
                Assert.True(line.IsEndMoved);
                Assert.Equal(Rendering.DiagramEnums.Layering.Overlay, line.EndSide);
                route = line.GetRoute();
                Assert.Equal(b.GetBounds().Right, route[route.Count - 1].X);

                // 削除 on the line menu deletes only the selected line.
                h.Editor.OnMouseDown(null, Harness.Mouse(MouseButtons.Right, (int)line.AnchorB.Point.X + 3, (int)line.AnchorB.Point.Y));
                Harness.Call(h.Editor, "OnLineMenuSelected", "削除");
                List<Connectors.Connector> left = (List<Connectors.Connector>)Harness.Get(b.Controller, "lines");
                Assert.Equal(new[] { other }, left);

                // A line right-clicked without a left click before is the one the menu deletes.
                Comments.ShapeBase c = h.Place("Class", 600, 400);
                Connectors.Connector third = Connect(h, LineKind.Association, b, c);
                // The third line was never left-clicked, yet the menu deletes it. c's list ends up
                // empty, and b's list still holds only other.
                h.Editor.OnMouseDown(null, Harness.Mouse(MouseButtons.Right, (int)third.AnchorB.Point.X - 3, (int)third.AnchorB.Point.Y));
                Harness.Call(h.Editor, "OnLineMenuSelected", "削除");
                Assert.Empty((List<Connectors.Connector>)Harness.Get(c.Controller, "lines"));
                Assert.Equal(new[] { other }, left);
            }
        }
    }
}
