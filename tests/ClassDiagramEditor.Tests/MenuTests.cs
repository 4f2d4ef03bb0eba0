/*
 * Drives the main form's toolbar and menu handlers through the Harness, which places shapes on a
 * diagram editor and calls handlers by their member names, then checks the editor, tree and
 * settings those handlers change. The tests cover the zoom buttons and slider, the display-type
 * strip, printing, code output, the options dialog and the about box. Several tests change static
 * Preferences values and set them back at the end, so later tests start from the same settings.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ClassDiagramEditor.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Subclass that exposes the strip's protected OnMouseDown, so a test can press the slider
        /// at a chosen x without a real mouse.
        /// </summary>
        private sealed class Slider : Controls.ZoomingStrip
        {
            public void Press(int x)
            {
                // A single left-button press at height 5; the tests vary only x.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
            }
        }

        [Fact]
        public void ZoomButtonsAndSliderScaleTheDiagramAndATabKeepsItsZoom()
        {
            using (Harness h = new Harness())
            {
                Comments.ShapeBase box = h.Place("Class", 20, 20);
                // From 1.0, one zoom-in step gives 1.1, so the label reads 110% and the 100-wide
                // box becomes 110 wide.
                Harness.Call(h.Form, "toolStripZoomIn_Click", null, EventArgs.Empty);
                Assert.Equal(1.1f, h.Editor.Zoom);
                Assert.Equal("110%", ((ToolStripLabel)Harness.Get(h.Form, "zoomLabel")).Text);
                Assert.Equal(110f, box.BaseRight, 3);
                // Two zoom-out steps go from 1.1 to 1.0 and then to 0.9.
                Harness.Call(h.Form, "toolStripZoomOut_Click", null, EventArgs.Empty);
                Harness.Call(h.Form, "toolStripZoomOut_Click", null, EventArgs.Empty);
                Assert.Equal(0.9f, h.Editor.Zoom, 3);

                // Closing the tab and then double-clicking the tree node builds a new editor for
                // the diagram, and that editor must come back at 0.9.
                Harness.Call(h.Form, "btnTabPageClose_Click", null, EventArgs.Empty);
                Harness.Call(h.Tree, "OnNodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(h.Node, MouseButtons.Left, 2, 0, 0));
                Assert.Equal(0.9f, ((DiagramEditing.DiagramEditor)((TabPage)h.Node.Tag).Controls[0]).Zoom, 3);
            }

            // The slider maps a position back to the value that DrawTrackbar draws there.
            using (Slider slider = new Slider())
            {
                // Three presses: x 8 gives the minimum 0.1, x 52 gives exactly 1.0 and x 75 gives
                // 2.79.
                slider.Press(75);
                Assert.Equal(2.79f, slider.ZoomValue, 2);
                slider.Press(8);
                Assert.Equal(0.1f, slider.ZoomValue, 2);
                slider.Press(52);
                Assert.Equal(1f, slider.ZoomValue);
            }
        }

        [Fact]
        public void LogicalNameButtonSwitchesTheRowsAndIsKept()
        {
            using (Harness h = new Harness())
            {
                // The strip is the form's display-type toolbar, and its second item is the
                // logical-name button.
                Controls.DisplayTypeStrip strip = (Controls.DisplayTypeStrip)Harness.Get(h.Form, "displayTypeToolStrip1");
                Model.MemberEntry member = new CodeParsing.MemberParser().ParseField("private int count;");
                // The member gets a logical name, so the two display modes show different text.
                member.LogicalName = "件数";
                ((Comments.BoxShape)h.Place("Class", 20, 20)).Members.Add(member);
                ToolStripItem logical = strip.Items[1];
                Harness.Call(strip, "DisplayTypeStrip_ItemClicked", strip, new ToolStripItemClickedEventArgs(logical));
                // Clicking the logical-name button turns the ClassDiagramButuri setting off, and
                // the row then shows the logical name with the type.
                Assert.False(Preferences.AppSettings.ClassDiagramButuri);
                Assert.Equal("件数 ： int", member.ToSignature());
            }
            // The setting is static, so it is put back to true after the editor is disposed, to
            // keep the change out of other tests.
            Preferences.AppSettings.ClassDiagramButuri = true;
        }

        [Fact]
        public void PrintPreviewDrawsTheDiagramScaledToThePage()
        {
            using (Harness h = new Harness())
            using (Bitmap page = new Bitmap(400, 600))
            using (Graphics g = Graphics.FromImage(page))
            {
                // A box at x 900 with the default width of 100 ends at 1000, which is wider than
                // the 400-pixel page, so printing must scale it down.
                Comments.ShapeBase box = h.Place("Class", 900, 20);
                box.IsSelected = true;
                // The printed copy draws a comment with its own text lines.
                Comments.CommentItem note = (Comments.CommentItem)h.Place("Comment", 20, 400);
                note.CommentString = "kept";
                g.Clear(Color.White);
                // The preview's PrintPage handler, the PrintPageEventArgs overload of mnuPrint_Click.
                typeof(TextDemo.MainForm2).GetMethod("mnuPrint_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null,
                    new[] { typeof(object), typeof(PrintPageEventArgs) }, null)
                    .Invoke(h.Form, new object[] { null, new PrintPageEventArgs(g, new Rectangle(0, 0, 400, 600), new Rectangle(0, 0, 400, 600), null) });
                // 400 / (1000 + 150) and the screen factor put the box's right edge near 362; the
                // selected box's frame and handles are not printed.
                Func<int, int, bool> black = (from, to) =>
                {
                    // Scans row 30, which crosses the box, for a pure black pixel between the two
                    // x values inclusive.
                    for (int x = from; x <= to; x++) if (page.GetPixel(x, 30).ToArgb() == Color.Black.ToArgb()) return true;
                    return false;
                };
                Assert.True(black(355, 366));
                // An empty band from 367 to the page edge shows that nothing extends past the
                // scaled right edge.
                Assert.False(black(367, 399));
                // Printing must leave the view mode on Primary, the mode in which the screen
                // drawing shows selection handles.
                Assert.Equal(Preferences.ViewSettings.Mode.Primary, Preferences.ViewSettings.CurrentMode);
                // Editing the comment in the cloned editor leaves the original's text unchanged;
                // index 1 is the comment, the second shape placed.
                DiagramEditing.DiagramEditor copy = (DiagramEditing.DiagramEditor)h.Editor.Clone();
                ((Comments.CommentItem)copy.Shapes[1]).CommentString = "changed";
                Assert.Equal("kept", note.CommentString);
            }
        }

        [Fact]
        public void CodeOutputWritesOneFilePerClassIntoTheChosenFolder()
        {
            // The folder is deleted and recreated so that each run starts with only the empty
            // Account.cs written next.
            string folder = Path.Combine(Path.GetTempPath(), "code-output-test");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            // Because Account.cs already exists, the output is written as Account_1.cs, the file
            // the test reads below.
            File.WriteAllText(Path.Combine(folder, "Account.cs"), "");
            // This is set before the output form is created, and the test looks for the files in
            // this folder afterwards.
            Preferences.AppSettings.CodeFolder = folder;
            using (Harness h = new Harness())
            using (UmlEditor.Formatting.CodeOutputForm output = new UmlEditor.Formatting.CodeOutputForm())
            {
                Comments.BoxShape box = (Comments.BoxShape)h.Place("Class", 20, 20);
                box.ClassName = "Account";
                box.Members.Add(new CodeParsing.MemberParser().ParseField("private int count = 0;"));
                box.Properties.Add(new CodeParsing.DeclarationParser().ParseProperty("public string Name { get; set; }"));
                box.Methods.Add(new CodeParsing.SignatureParser().Parse("public static void Open(int id)"));
                ((Comments.BoxShape)h.Place("Class", 300, 20)).ClassName = "Ledger";
                // SetFigures fills the class list from the editor's shapes; Ledger, the second
                // class, is at index 1.
                output.SetFigures(h.Editor.Shapes);
                // A class unticked in the list is not written.
                ((CheckedListBox)Harness.Get(output, "classListBox")).SetItemChecked(1, false);
                Harness.Call(output, "OnOutputClick", null, EventArgs.Empty);
            }
            Assert.False(File.Exists(Path.Combine(folder, "Ledger.cs")));
            string code = File.ReadAllText(Path.Combine(folder, "Account_1.cs")).Replace("\r", "");
            // The written class is tab-indented: the field comes first, then the auto-property in
            // the form the writer emits, then the method with an empty body.
            Assert.StartsWith("public class Account\n{\n\tprivate int count = 0;\n\tpublic string Name{ get; set;};\n", code);
            Assert.Contains("void Open(int id)\n\t{\n\t}\n}", code);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void OptionsAndVersionBoxes()
        {
            // The font name and size are static settings; the name is saved here and restored
            // after the dialog applies its change.
            string before = Preferences.AppSettings.MainFontName;
            using (TextDemo.frmOption options = new TextDemo.frmOption())
            {
                TextDemo.option.OptionFontViewModel fonts = (TextDemo.option.OptionFontViewModel)Harness.Get(options, "fontViewModel");
                fonts.MainFont = new Font("Courier New", 11f);
                // Apply copies the view model's font into the settings, so the size becomes 11.
                Harness.Call(options, "OnApplyClick", null, EventArgs.Empty);
            }
            Assert.Equal(11f, Preferences.AppSettings.MainFontSize);
            Preferences.AppSettings.MainFontName = before;
            Preferences.AppSettings.MainFontSize = 8.25f;

            using (TextDemo.AboutForm about = new TextDemo.AboutForm())
            {
                // The form is shown before the label is read, and the version text must be three
                // dot-separated numbers.
                about.Show();
                Assert.Matches(@"^\d+\.\d+\.\d+$", ((Label)Harness.Get(about, "lblVersion")).Text);
            }
        }
    }
}
