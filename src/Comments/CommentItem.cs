/*
 * Models a note shape: a list of text lines drawn in bold over a filled outline whose top-right
 * corner is folded down. Its width follows the text, since CalculateWidth measures the widest line
 * and adds room for the inset and the fold, while its height stays fixed. WriteXml saves
 * zoom-independent bounds, the comma-joined text and the fill colour. CloneWithSettings builds a
 * copy tied to other render settings. Drawing sizes grow with both scale and resolutionScale.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Comments
{
    public class CommentItem : ShapeBase
    {

        private Preferences.CommentHost host = null;
        private List<string> lines = new List<string>();

        /// <summary>
        /// The getter joins the lines with commas and the setter splits on commas, so a line
        /// holding a comma comes back as two lines. For example, lines "a,b" and "c" read as
        /// "a,b,c" and set back as three lines. No lines read as "", and setting "" leaves one
        /// empty line.
        /// </summary>
        public string CommentString
        {
            get
            {
                string result = null;
                foreach (string line in lines)
                {
                    if (result == null)
                        result = line;
                    else
                        result = result + "," + line;
                }
                return result ?? "";
            }
            set
            {
                string[] parts = value.Split(',');
                lines.Clear();
                foreach (string part in parts)
                {
                    lines.Add(part);
                }
            }
        }

        public List<string> Lines
        {
            get { return lines; }
            // The setter keeps the caller's list itself, so later changes to that list change this
            // comment's text.
            set { lines = value; }
        }

        public Preferences.CommentHost Host { set { host = value; } }

        /// <summary>
        /// For example, scale 1.5 with resolutionScale 1 gives 30.
        /// </summary>
        public float LineHeight
        {
            get { return 20f * this.scale * this.resolutionScale; }
        }

        /// <summary>
        /// Width and height are kept in baseRight and baseBottom as given. SaveOriginalBounds runs
        /// only after the bounds, scale and style are assigned.
        /// </summary>
        public CommentItem(float left, float top, float width, float height, float scale, Rendering.RenderSettings style)
        {
            this.baseLeft = left;
            this.baseTop = top;
            this.baseRight = width;
            this.baseBottom = height;
            this.scale = scale;
            this.style = style;
            this.SaveOriginalBounds();
            this.TopOffset = 0;
        }

        /// <summary>
        /// This constructor sets only the bounds and scale: no style, no SaveOriginalBounds and no
        /// TopOffset.
        /// </summary>
        public CommentItem(float left, float top, float width, float height, float scale)
        {
            this.baseLeft = left;
            this.baseTop = top;
            this.baseRight = width;
            this.baseBottom = height;
            this.scale = scale;
        }

        public override void DrawBackground(Graphics g, float x, float y, float width, float height)
        {
            // At scale 1 and resolutionScale 1 the edge strip is 4 wide and the fold 20.
            float edgeWidth = 4f * this.scale * this.resolutionScale;
            float foldSize = 20f * this.scale * this.resolutionScale;
            SolidBrush brush = new SolidBrush(this.fillColor);
            // The fill starts topOffset below y and is shortened by the same amount, so its bottom
            // stays at y + height.
            g.FillRectangle(brush, x, y + (float)this.topOffset, width, height - (float)this.topOffset);
            brush.Dispose();
            g.FillRectangle(Brushes.White, x + width, y, edgeWidth, foldSize);
            float left = x;
            float top = y + (float)this.topOffset;
            float bodyHeight = height - (float)this.topOffset;
            // The white triangle hides the fill above the diagonal fold line. For example, x = 10,
            // width = 100 and fold 20 give points (91, top), (111, top) and (110, top + 19).
            Point[] corner = new Point[3];
            corner[0].X = (int)(left + width - foldSize + 1f);
            corner[0].Y = (int)top;
            corner[1].X = (int)(left + width + 1f);
            corner[1].Y = (int)top;
            corner[2].X = (int)(left + width);
            corner[2].Y = (int)(top + foldSize - 1f);
            g.FillPolygon(Brushes.White, corner);
            Pen pen = new Pen(Brushes.Black, 1f);
            // In order, the outline draws the top edge up to the fold, the diagonal, the two inner
            // fold lines, then the right, bottom and left edges.
            g.DrawLine(pen, left, top, left + width - foldSize, top);
            g.DrawLine(pen, left + width - foldSize, top, left + width, top + foldSize);
            g.DrawLine(pen, left + width - foldSize, top, left + width - foldSize, top + foldSize);
            g.DrawLine(pen, left + width - foldSize, top + foldSize, left + width, top + foldSize);
            g.DrawLine(pen, left + width, top + foldSize, left + width, top + bodyHeight);
            g.DrawLine(pen, left + width, top + bodyHeight, left, top + bodyHeight);
            g.DrawLine(pen, left, top + bodyHeight, left, top);
            pen.Dispose();
        }

        protected override void DrawBody(Graphics g, float x, float y, float width, float height)
        {
            // The first line sits 5 units below y and 6 right of x, both times scale and
            // resolutionScale. Each later line moves down by the bold font's height. Text starts
            // from y, not from y + topOffset.
            float lineTop = y + 5f * this.scale * this.resolutionScale;
            float lineHeight = this.style.BoldFont.GetHeight();
            foreach (string line in lines)
            {
                g.DrawString(line, this.style.BoldFont, Brushes.Black, x + 6f * this.scale * this.resolutionScale, lineTop);
                lineTop += lineHeight;
            }
        }

        protected override float CalculateWidth(Graphics g, double zoom)
        {
            // The widest line, with the text inset on the left and the folded corner on the right.
            float width = 0f;
            foreach (string line in lines)
            {
                width = Math.Max(width, GraphicsHelpers.TextMeasurer.MeasureWidth(g, line, this.style.BoldFont));
            }
            // For example, a widest line of 80 at scale 1 gives 106: the 6 of inset plus the 20 of
            // fold.
            return width + 26f * this.scale * this.resolutionScale;
        }

        protected override float CalculateHeight()
        {
            // The height is a constant 20, whatever the scale or the number of lines.
            return 20f;
        }

        public override void WriteXml(XmlTextWriter writer)
        {
            // Positions are divided by the current scale, so the file always holds
            // zoom-independent values. For example, a left of 300 at scale 1.5 is saved as 200.
            // Numbers are written with a dot whatever the culture, as the reader expects.
            this.scaledLeft = this.baseLeft / this.scale;
            this.scaledTop = this.baseTop / this.scale;
            this.scaledRight = this.baseRight / this.scale;
            this.scaledBottom = this.baseBottom / this.scale;
            // The divided values are also left in the scaled fields. Elements go out under
            // CommentInfo as Left, Top, Width, Height, CommentString and BackColor.
            writer.WriteStartElement("CommentInfo");
            writer.WriteStartElement("Left");
            writer.WriteString(this.scaledLeft.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("Top");
            writer.WriteString(this.scaledTop.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("Width");
            writer.WriteString(this.scaledRight.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("Height");
            writer.WriteString(this.scaledBottom.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteStartElement("CommentString");
            writer.WriteString(this.CommentString);
            writer.WriteEndElement();
            writer.WriteStartElement("BackColor");
            // The colour is written as decimal "R,G,B" with no alpha, such as "255,255,192".
            writer.WriteString(this.fillColor.R.ToString() + "," + this.fillColor.G.ToString() + "," + this.fillColor.B.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public object CloneWithSettings(Rendering.RenderSettings settings)
        {
            // The six-argument constructor gives the clone SaveOriginalBounds and a zero
            // TopOffset. It also gets a controller copied for the new settings and the same fill
            // colour.
            CommentItem clone = new CommentItem(this.baseLeft, this.baseTop, this.baseRight, this.baseBottom, this.scale, settings);
            // The clone gets its own copy of the text lines.
            clone.Lines = new List<string>(this.Lines);
            clone.Controller = this.Controller.CreateCopy(settings);
            clone.FillColor = this.fillColor;
            return clone;
        }

        public override object CreateEditor(Rendering.RenderSettings settings)
        {
            // The result carries bounds and scale only; its lines, colour, style and controller
            // stay unset, and the settings argument is not read.
            return new CommentItem(this.baseLeft, this.baseTop, this.baseRight, this.baseBottom, this.scale);
        }

        /// <summary>
        /// Comments keep no derived state here, so this override does nothing.
        /// </summary>
        public override void Refresh()
        {
        }
    }
}
