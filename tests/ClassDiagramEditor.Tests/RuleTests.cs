/*
 * Each test checks one helper with fixed inputs, so every assertion is a worked example of a rule:
 * text truncation and full-width checks, line angles, shape rescaling, connector routing and hit
 * testing, the XML diagram reader, modifier clash rules, the declaration parsers, Java type names
 * and font text. The last test uses the Harness, because zoom stepping runs through the editor and
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Xunit;
using Side = Rendering.DiagramEnums.Layering;
using Direction = Rendering.DiagramEnums.ArrowDirection;

namespace ClassDiagramEditor.Tests
{
    /// <summary>
    /// The rules that the jobs rest on, one group for each part.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void TextIsCutToWidthAndFullWidthSymbolsAreNarrowed()
        {
            using (Bitmap bitmap = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font("Tahoma", 9f))
            {
                // Text that fits in 200 is returned unchanged.
                Assert.Equal("Open", GraphicsHelpers.TextMeasurer.TruncateToWidth(g, "Open", font, 200, 1));
                // A name too wide for 60 is shortened and given an ellipsis, and the whole result,
                // dots included, must still fit in 60.
                string cut = GraphicsHelpers.TextMeasurer.TruncateToWidth(g, "averageMonthlyBalance", font, 60, 1);
                Assert.EndsWith("...", cut);
                Assert.True(GraphicsHelpers.TextMeasurer.MeasureWidth(g, cut, font) <= 60);
            }
            // Empty text is not full width, and neither is a string of narrow characters.
            Assert.False(ShiftJisUtil.ShiftJisChecker.IsFullWidth(""));
            Assert.False(ShiftJisUtil.ShiftJisChecker.IsFullWidth("+ｱ"));
            Model.MemberEntry member = new Model.MemberEntry();
            // Setting a full-width hash stores the ASCII hash instead.
            member.AccessSymbol = "＃";
            Assert.Equal("#", member.AccessSymbol);
        }

        [Fact]
        public void AnglesAreMeasuredFromStraightDown()
        {
            // Angles are in degrees from straight down: (0,10) is 0, (10,0) is 90, up-right is 135
            // and up-left is -135, so the sign tells right from left.
            Assert.Equal(0, GraphicsHelpers.AngleCalculator.CalculateAngle(0, 0, 0, 10), 3);
            Assert.Equal(90, GraphicsHelpers.AngleCalculator.CalculateAngle(0, 0, 10, 0), 3);
            Assert.Equal(135, GraphicsHelpers.AngleCalculator.CalculateAngle(0, 0, 10, -10), 3);
            Assert.Equal(-135, GraphicsHelpers.AngleCalculator.CalculateAngle(0, 0, -10, -10), 3);
        }

        [Fact]
        public void ShapeScaleConvertsBoundsFromTheOldZoom()
        {
            // The bounds are given at zoom 2, and setting Scale to 1 halves each of them, so
            // 40,60,200,100 becomes 20,30,100,50.
            Comments.BoxShape box = new Comments.BoxShape(40, 60, 200, 100, 2f);
            box.Scale = 1f;
            Assert.Equal(new RectangleF(20, 30, 100, 50), new RectangleF(box.BaseLeft, box.BaseTop, box.BaseRight, box.BaseBottom));
        }

        /// <summary>
        /// Routes a triangle-ended line from a 100-square box at (100,100) to a 100-square box
        /// whose top-left corner is the given point.
        /// </summary>
        private static Connectors.Connector Route(float endLeft, float endTop)
        {
            Connectors.Connector line = new Connectors.TriangleEnd();
            line.UpdateRoute(new Connectors.ElementBounds(100, 100, 100, 100), new Connectors.ElementBounds(endLeft, endTop, 100, 100));
            return line;
        }

        [Fact]
        public void FirstRouteLeavesTheSideFacingTheOtherShape()
        {
            // With the end box straight below, the start side is Top and the end side is Front;
            // the end anchor points Down at the middle of the end box's top edge, x 100+50 = 150,
            // y 300.
            Connectors.Connector below = Route(100, 300);
            Assert.Equal(new[] { Side.Top, Side.Front }, new[] { below.StartSide, below.EndSide });
            Assert.Equal(Direction.Down, below.AnchorB.Side);
            Assert.Equal(new PointF(150, 300), below.AnchorB.Point);

            // With the end box to the left on the same row, the sides are Middle and Overlay and
            // the end anchor points Right.
            Connectors.Connector left = Route(-150, 100);
            Assert.Equal(new[] { Side.Middle, Side.Overlay }, new[] { left.StartSide, left.EndSide });
            Assert.Equal(Direction.Right, left.AnchorB.Side);

            // Up and to the right, the angle picks a stepped route upward when steep and
            // sideways when shallow.
            Assert.Equal(Side.Front, Route(260, -300).StartSide);
            // (500,-50) is far to the right and only slightly up, which is the shallow case.
            Assert.Equal(Side.Overlay, Route(500, -50).StartSide);

            // Partly overlapping spans give one vertical segment that starts on the start box.
            Connectors.Connector offsetDown = Route(120, 300);
            // The horizontal spans 100–200 and 120–220 overlap, so the route is only two points.
            Assert.Equal(2, offsetDown.GetRoute().Count);
            Assert.Equal(Direction.Up, offsetDown.AnchorA.Side);
            // Going down, the segment starts on the start box's bottom edge at y 200; going up, as
            // in the next line, it starts on the top edge at y 100.
            Assert.Equal(200f, offsetDown.AnchorA.Point.Y);
            Assert.Equal(100f, Route(120, -200).AnchorA.Point.Y);

            // Overlapping shapes get no line.
            Connectors.Connector overlap = new Connectors.TriangleEnd();
            // The boxes at (100,100) and (150,150), both 100 square, overlap by 50 in each
            // direction.
            overlap.StartAnchor = new Comments.BoxShape(100, 100, 100, 100, 1f);
            overlap.EndAnchor = new Comments.BoxShape(150, 150, 100, 100, 1f);
            Assert.Empty(overlap.GetRoute());
        }

        [Fact]
        public void LineHitsAndHandlesHaveSmallTolerances()
        {
            Comments.BoxShape a = new Comments.BoxShape(100, 100, 100, 100, 1f);
            Comments.BoxShape b = new Comments.BoxShape(400, 100, 100, 100, 1f);
            Connectors.Connector line = new Connectors.OpenArrow();
            line.StartAnchor = a;
            line.EndAnchor = b;
            List<PointF> route = line.GetRoute();
            // The route starts on a's right edge, at x 200, halfway down at y 150.
            Assert.Equal(new PointF(200, 150), route[0]);
            // A point 3 pixels off the segment still hits it; a point 6 pixels off does not.
            Assert.Same(line, line.HitTestSegment(300, 153));
            Assert.Null(line.HitTestSegment(300, 156));
            // (396,150) is 4 pixels short of the end on b's left edge at 400, which is within the
            // endpoint handle; the midpoint is not on any handle.
            Assert.Equal(Rendering.DiagramEnums.HitKind.Endpoint, line.HitTestHandle(396, 150));
            Assert.Equal(Rendering.DiagramEnums.HitKind.None, line.HitTestHandle(300, 150));
            // A 20-square rectangle around the start point crosses the line, while one at the
            // origin is well away from it.
            Assert.True(line.IntersectsRectangle(new Rectangle(190, 140, 20, 20)));
            Assert.False(line.IntersectsRectangle(new Rectangle(0, 0, 50, 50)));

            // The end is dragged onto the nearest side, here the top.
            line.DragHandle(430, 95);
            // (430,95) is 5 pixels above b's top edge at 100, so the end lands on the Front side
            // at (430,100).
            Assert.Equal(Side.Front, line.EndSide);
            route = line.GetRoute();
            Assert.Equal(new PointF(430, 100), route[route.Count - 1]);
        }

        [Fact]
        public void ReaderFallsBackToWhiteAndToThePlainArrowHead()
        {
            XmlDocument doc = new XmlDocument();
            // A minimal diagram document: one class with an empty BackColor, one comment with
            // BackColor 1,2,3, and a line of LineType 0 from shape 0 to shape 1.
            doc.LoadXml("<DiagramData type='Class'><Name>d</Name><DisplayRate>1</DisplayRate><Language>0</Language>"
                + "<ClassList><ClassInfo><Name>A</Name><Left>0</Left><Top>0</Top><Width>100</Width><Height>100</Height>"
                + "<SelectedMode>1</SelectedMode><MemberColLen>5</MemberColLen><PropertyColLen>6</PropertyColLen><MethodColLen>7</MethodColLen><BackColor></BackColor></ClassInfo></ClassList>"
                + "<CommentList><CommentInfo><Left>300</Left><Top>0</Top><Width>100</Width><Height>50</Height><CommentString>x</CommentString><BackColor>1,2,3</BackColor></CommentInfo></CommentList>"
                + "<LineList><LineInfo Start='0' End='1'><StartMoved>False</StartMoved><EndMoved>False</EndMoved><LineType>0</LineType>"
                + "<StartBorder>4</StartBorder><EndBorder>1</EndBorder><StartPoint>22,50</StartPoint><EndPoint>-22,25</EndPoint><IsDashLine>False</IsDashLine></LineInfo></LineList></DiagramData>");
            ClassItems.ClassItem item = new Serialization.DiagramSerializer().ReadDiagram(doc.DocumentElement);
            Comments.BoxShape box = (Comments.BoxShape)item.Shapes[0];
            // An empty BackColor falls back to white, and the three column widths are read as the
            // stored text.
            Assert.Equal(Color.White.ToArgb(), box.FillColor.ToArgb());
            Assert.Equal(new[] { "A", "5", "6", "7" }, new[] { box.ClassName, box.MemberColumnLength, box.PropertyColumnLength, box.MethodColumnLength });
            Assert.Equal(Color.FromArgb(1, 2, 3), item.Shapes[1].FillColor);
            Connectors.Connector line = ((List<Connectors.Connector>)Harness.Get(item.Shapes[1].Controller, "lines"))[0];
            // LineType 0 reads as the plain ArrowHead.
            Assert.IsType<Connectors.ArrowHead>(line);
            List<PointF> route = line.GetRoute();
            // The stored StartPoint and EndPoint put the route's ends at (100,50) on the class's
            // right edge and at (300,25) on the comment's left edge.
            Assert.Equal(new[] { new PointF(100, 50), new PointF(300, 25) }, new[] { route[0], route[route.Count - 1] });
        }

        [Fact]
        public void ModifierClashesDependOnWhatIsAlreadySet()
        {
            // In each call, the message starts with the modifier from the second argument that
            // clashes with the first.
            ModifierValidation.ModifierRules rules = new ModifierValidation.ModifierRules();
            Assert.StartsWith("Static", rules.ValidateFieldModifiers("Const", "Static"));
            // Lowercase static is still recognised as clashing with Const.
            Assert.StartsWith("Const", rules.ValidateFieldModifiers("static", "Readonly,Const"));
            // Readonly and Volatile clash whichever of them is set first, and so do Const and
            // Volatile.
            Assert.StartsWith("Readonly", rules.ValidateFieldModifiers("Volatile", "Readonly"));
            Assert.StartsWith("Volatile", rules.ValidateFieldModifiers("Readonly", "Volatile"));
            Assert.StartsWith("Const", rules.ValidateFieldModifiers("Volatile", "Const"));
            Assert.StartsWith("Volatile", rules.ValidateFieldModifiers("Const", "Volatile"));
            Assert.StartsWith("Abstract", rules.ValidateMethodModifiers("Static", "Abstract"));
            // Abstract with Override is allowed, and the result is an empty message.
            Assert.Equal("", rules.ValidateMethodModifiers("Abstract", "Override"));
            Assert.StartsWith("Virtual", rules.ValidatePropertyModifiers("Override", "Virtual"));
        }

        [Fact]
        public void ParsersRejectWhatIsNotADeclaration()
        {
            // A return statement, an assignment and a class header are not declarations, so each
            // gives null.
            Assert.Null(new CodeParsing.MemberParser().ParseField("return total;"));
            Assert.Null(new CodeParsing.MemberParser().ParseField("name = value;"));
            Assert.Null(new CodeParsing.DeclarationParser().ParseProperty("public class Account {"));
            // A constructor has no return type, which is stored as a single space, and public maps
            // to the + symbol.
            Model.MethodSignature constructor = new CodeParsing.SignatureParser().Parse("public Account(int id)");
            Assert.Equal(new[] { " ", "+", "Account" }, new[] { constructor.ReturnType, constructor.AccessLevel, constructor.PhysicalName });
            // The call signature writes each parameter as a space, the name, a colon and the type.
            Assert.Equal("Account( id: int)", constructor.BuildCallSignature());
            constructor = new CodeParsing.SignatureParser().Parse("protected Account()");
            // protected maps to #, and an empty parameter list parses as well.
            Assert.Equal(new[] { " ", "#" }, new[] { constructor.ReturnType, constructor.AccessLevel });

            // One accessor alone is a property too.
            Model.PropertyModel getOnly = new CodeParsing.DeclarationParser().ParseProperty("public int Count { get; }");
            Assert.Equal(new[] { true, false }, new[] { getOnly.HasGetter, getOnly.HasSetter });

            // A blank line does not end with a semicolon, and a block from past the last line is empty.
            CodeParsing.CodeLineParser lines = new CodeParsing.CodeLineParser();
            // A line of whitespace only does not count as ending with a semicolon.
            Assert.False(lines.EndsWithSemicolon("  "));
            using (System.Windows.Forms.RichTextBox code = new System.Windows.Forms.RichTextBox())
            {
                code.Text = "void Open(\n int id)";
                // Asking for the block from index Lines.Length, one past the last line, gives an
                // empty string.
                Assert.Equal("", lines.GetCodeBlock(code.Lines.Length, code));
            }
        }

        [Fact]
        public void JavaTypeCodesGiveJavaTypeNames()
        {
            TypeNames.Mapping.JavaTypeMapper java = new TypeNames.Mapping.JavaTypeMapper();
            Assert.Equal(new[] { "String", "int" }, new[] { java.Map("s"), java.Map("I") });
        }

        [Fact]
        public void FontTextKeepsItsSizeUnderACommaCulture()
        {
            // Under de-DE the decimal mark is a comma, yet formatting and then parsing the font
            // text must still keep 8.25 and the Bold style.
            Harness.InCulture("de-DE", () =>
            {
                using (Font font = new Font("Tahoma", 8.25f, FontStyle.Bold))
                using (Font read = Preferences.ValueParser.ParseFont(Preferences.ValueParser.FormatFont(font)))
                {
                    Assert.Equal(8.25f, read.Size);
                    Assert.Equal(FontStyle.Bold, read.Style);
                }
            });
        }

        [Fact]
        public void ZoomInStepsToTheNextTenPercent()
        {
            using (Harness h = new Harness())
            {
                // 1.25 lies between steps, so zooming in goes to the next multiple of ten percent,
                // 1.3, not to 1.35.
                h.Editor.Zoom = 1.25f;
                Harness.Call(h.Form, "toolStripZoomIn_Click", null, EventArgs.Empty);
                Assert.Equal(1.3f, h.Editor.Zoom, 3);

                // The wheel steps through Zoom, so the zoom text follows.
                h.Editor.AdjustZoom(-120);
                // A wheel delta of -120 takes the zoom from 1.3 up one step to 1.4.
                Assert.Equal("140%", h.Editor.ZoomText);
            }
        }
    }
}
