/*
 * Keeps the diagram's shapes in one ordered list, and that order is the stacking order. Later
 * shapes are painted later and so lie on top, and hit tests search from the end so the topmost
 * shape wins. The draw methods use separate passes so every controller's lines are drawn before
 * any shape is painted. Selecting by point moves the hit shape to the end of the list. Other
 * methods set or clear the IsSelected, IsHighlighted and IsHidden flags that the draw and delete
 * methods read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Comments
{
    public class CommentList
    {
        private List<ShapeBase> items = new List<ShapeBase>();

        /// <summary>
        /// Both this setter and SetItems keep the given list itself, not a copy.
        /// </summary>
        public List<ShapeBase> Items
        {
            get { return items; }
            set { items = value; }
        }

        // 要素を追加
        public void Add(ShapeBase shape)
        {
            items.Add(shape);
        }

        public void ApplyRenderSettings(Rendering.RenderSettings settings)
        {
            foreach (ShapeBase shape in items)
            {
                shape.SetStyle(settings);
            }
        }

        /// <summary>
        /// Each shape gets the new scale before its width and height are updated. A shape is
        /// resized only in a direction it allows, and then its controller gets the same scale.
        /// </summary>
        public void Rescale(Graphics g, float scale)
        {
            foreach (ShapeBase shape in items)
            {
                shape.Scale = scale;
                if (shape.CanResizeWidth) shape.UpdateWidth(g, scale);
                if (shape.CanResizeHeight) shape.UpdateHeight();
                shape.Controller.SetScale(scale);
            }
        }

        /// <summary>
        /// All controllers are drawn first and then all shapes, so every shape is painted after
        /// every line.
        /// </summary>
        public void DrawAll(Graphics g, float scale)
        {
            foreach (ShapeBase shape in items)
            {
                shape.DrawController(g);
            }
            foreach (ShapeBase shape in items)
            {
                shape.Paint(g, scale);
            }
        }

        public void PrepareAndDraw(Graphics g, float scale)
        {
            // Every shape is rescaled and has its lines updated before any drawing begins.
            foreach (ShapeBase shape in items)
            {
                shape.ApplyScale();
                shape.Controller.UpdateLines();
            }
            foreach (ShapeBase shape in items)
            {
                shape.DrawController(g);
            }
            foreach (ShapeBase shape in items)
            {
                shape.Paint(g, scale);
            }
        }

        public void DrawInOrder(Graphics g, float scale)
        {
            foreach (ShapeBase shape in items)
            {
                // Only BoxShape instances are auto-sized and have their controller fully updated;
                // other shapes are drawn as they stand.
                if (shape is BoxShape)
                {
                    ((BoxShape)shape).AutoSize(g);
                    shape.Controller.UpdateAll();
                }
            }
            foreach (ShapeBase shape in items)
            {
                shape.DrawController(g);
            }
            foreach (ShapeBase shape in items)
            {
                shape.Paint(g, scale);
            }
        }

        /// <summary>
        /// Controllers are drawn first, as in DrawAll, so shapes cover the lines under them.
        /// Shapes with IsSelected set are held back and painted after all other shapes, so they end
        /// up on top of everything.
        /// </summary>
        public void DrawSelectedLast(Graphics g, float scale)
        {
            foreach (ShapeBase shape in items)
            {
                shape.DrawController(g);
            }
            List<ShapeBase> selected = new List<ShapeBase>();
            foreach (ShapeBase shape in items)
            {
                if (shape.IsSelected)
                    selected.Add(shape);
                else
                    shape.Paint(g, scale);
            }
            if (selected.Count != 0)
            {
                foreach (ShapeBase shape in selected)
                {
                    shape.Paint(g, scale);
                }
            }
        }

        /// <summary>
        /// Removing and re-adding moves the shape to the end, the top of the stack. A shape not yet
        /// in the list is simply appended.
        /// </summary>
        public void BringToFront(ShapeBase shape)
        {
            items.Remove(shape);
            items.Add(shape);
        }

        /// <summary>
        /// Paints only unselected shapes and draws no controller lines.
        /// </summary>
        public void DrawVisible(Graphics g, float scale)
        {
            foreach (ShapeBase shape in items)
            {
                if (!shape.IsSelected)
                    shape.Paint(g, scale);
            }
        }

        /// <summary>
        /// A hit shape moves to the top of the stack, but its IsSelected flag is left as it was.
        /// Null comes back when nothing is hit.
        /// </summary>
        public ShapeBase SelectAt(int x, int y, double zoom)
        {
            ShapeBase hit = this.HitTest(x, y);
            if (hit != null)
            {
                items.Remove(hit);
                items.Add(hit);
                return hit;
            }
            else
                return null;
        }

        /// <summary>
        /// Every shape and its controller lose their selection, and each shape then refreshes.
        /// </summary>
        public void ResetSelection()
        {
            foreach (ShapeBase shape in items)
            {
                shape.IsSelected = false;
                shape.Controller.ClearSelection();
                shape.Refresh();
            }
        }

        /// <summary>
        /// The search runs over a reversed copy so it starts at the last, topmost shape. For
        /// example, with A, B and C all containing the point, C is returned; an empty list or a
        /// miss gives null.
        /// </summary>
        public ShapeBase HitTest(int x, int y)
        {
            ShapeBase hit = null;
            List<ShapeBase> reversed = new List<ShapeBase>();
            for (int index = items.Count - 1; 0 <= index; index--)
            {
                reversed.Add(items[index]);
            }
            foreach (ShapeBase shape in reversed)
            {
                if (shape.ContainsPoint(x, y))
                {
                    hit = shape;
                    break;
                }
            }
            return hit;
        }

        /// <summary>
        /// Both output lists are cleared and refilled. Every shape's IsSelected is reset, then set
        /// again only if the shape meets the area. Connectors inside the area are collected from
        /// every shape's controller, whether or not the shape itself was hit.
        /// </summary>
        public void SelectInRect(Rectangle area, ref List<ScaledShape> selectedShapes, ref List<Connectors.Connector> selectedConnectors)
        {
            selectedShapes.Clear();
            selectedConnectors.Clear();
            foreach (ShapeBase shape in items)
            {
                shape.IsSelected = false;
                if (shape.IntersectsRect(area))
                {
                    shape.IsSelected = true;
                    selectedShapes.Add(shape);
                }
                selectedConnectors.AddRange(shape.Controller.SelectInRectangle(area));
            }
        }
        /// <summary>
        /// Searches from the top of the stack down. The first matching connector is selected before
        /// it is returned.
        /// </summary>
        public Connectors.Connector FindHandleAt(int x, int y)
        {
            List<ShapeBase> reversed = new List<ShapeBase>();
            for (int index = items.Count - 1; 0 <= index; index--)
            {
                reversed.Add(items[index]);
            }
            foreach (ShapeBase shape in reversed)
            {
                Connectors.Connector handle = shape.HitTestController(x, y);
                if (handle != null)
                {
                    handle.IsSelected = true;
                    return handle;
                }
            }
            return null;
        }

        public void ClearHighlights()
        {
            foreach (ShapeBase shape in items)
            {
                shape.IsHighlighted = false;
            }
        }

        public void SetItems(List<ShapeBase> newItems)
        {
            items = newItems;
        }

        /// <summary>
        /// Removes the shapes flagged IsHidden, working from the end of the list. DetachLines runs on
        /// each shape before it leaves the list.
        /// </summary>
        public void DeleteSelected()
        {
            // Targets are gathered first because removing from items while enumerating it would
            // throw.
            List<ShapeBase> targets = new List<ShapeBase>();
            foreach (ShapeBase shape in items)
            {
                if (shape.IsHidden)
                    targets.Add(shape);
            }
            if (0 < targets.Count)
            {
                for (int index = targets.Count - 1; 0 <= index; index--)
                {
                    ShapeBase target = targets[index];
                    target.DetachLines();
                    items.Remove(target);
                }
            }
        }
    }
}
