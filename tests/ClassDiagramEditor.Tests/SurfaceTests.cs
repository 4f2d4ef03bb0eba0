/*
 * Drives the diagram editor with simulated mouse and key input to check placing, moving,
 * rubber-band selection, resizing, in-place renaming, row editing, row reordering, comment editing
 * and deletion. Mouse steps go through Harness.Drag, and keys go through the form's key-down
 * handler. HoverBottomRight is shared by both tests: it finds a shape's resize handle and checks
 * that hovering alone does not resize the shape.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ClassDiagramEditor.Tests
{
    public class SurfaceTests
    {
        [Fact]
        public void PlaceMoveSelectResizeAndRenameMarkTheDiagramModified()
        {
            using (Harness h = new Harness())
            {
                Comments.BoxShape box = (Comments.BoxShape)h.Place("Class", 40, 40);
                Assert.Equal(40f, box.BaseLeft);
                Assert.True(h.Node.IsModified);
                Assert.EndsWith("*", h.Form.Text);

                // The drag moves the box by the last point minus the first, (110-60, 120-80) =
                // (50,40), so its top-left goes from 40,40 to 90,80.
                h.Drag(60, 80, 90, 100, 110, 120);
                Assert.Equal(90f, box.BaseLeft);
                Assert.Equal(80f, box.BaseTop);

                // The rubber band selects the box, also when dragged up and to the left.
                h.Drag(5, 5, 300, 300, 400, 400);
                Assert.True(box.IsSelected);
                // A click on empty space at (450,450) clears the selection.
                h.Drag(450, 450, 450, 450);
                Assert.False(box.IsSelected);
                h.Drag(400, 400, 300, 300, 5, 5);
                Assert.True(box.IsSelected);

                // Hovering the bottom-right handle keeps the size; dragging it resizes, and again
                // from the enlarged size.
                Point handle = HoverBottomRight(h, box);
                h.Drag(handle.X, handle.Y, 350, 400);
                // BaseRight and BaseBottom are the width and height, so the new size is the drop
                // point minus the box's top-left corner.
                Assert.Equal(350f - box.BaseLeft, box.BaseRight);
                Assert.Equal(400f - box.BaseTop, box.BaseBottom);
                handle = HoverBottomRight(h, box);
                h.Drag(handle.X, handle.Y, 370, 420);
                Assert.Equal(370f - box.BaseLeft, box.BaseRight);

                // Double-clicking the title opens the title editor; Enter renames the class.
                Cursor.Position = h.Editor.PointToScreen(new Point((int)box.BaseLeft + 20, (int)box.BaseTop + 5));
                h.Editor.OnPanelDoubleClick(null, System.EventArgs.Empty);
                Assert.True(h.Editor.HasActiveEditor());
                DiagramEditing.TitleEditor title = (DiagramEditing.TitleEditor)Harness.Get(h.Editor, "titleEditor");
                title.Text = "Account";
                // Enter commits the text as the class name and closes the editor.
                Harness.Call(title, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal("Account", box.ClassName);
                Assert.False(h.Editor.HasActiveEditor());

                Comments.ShapeBase note = h.Place("Comment", 420, 60);
                // Clicking the comment selects it, so that its handle can be found.
                h.Drag(430, 70, 430, 70);
                HoverBottomRight(h, note);
            }
        }

        /// <summary>Hovers the shape's bottom-right handle, checks that its bounds stay, and returns that point.</summary>
        private static Point HoverBottomRight(Harness h, Comments.ShapeBase shape)
        {
            // The rectangle is built from left, top, width and height, so Right and Bottom are the
            // shape's far edges.
            RectangleF bounds = new RectangleF(shape.BaseLeft, shape.BaseTop, shape.BaseRight, shape.BaseBottom);
            // The handle point lies 8 pixels past both far edges.
            Point handle = new Point((int)bounds.Right + 8, (int)bounds.Bottom + 8);
            h.Editor.OnPanelMouseMove(null, Harness.Mouse(MouseButtons.None, handle.X, handle.Y));
            // Over a handle, the panel shows the SizeAll cursor.
            Assert.Equal(Cursors.SizeAll, ((Panel)Harness.Get(h.Editor, "scrollPanel")).Cursor);
            Assert.Equal(bounds, new RectangleF(shape.BaseLeft, shape.BaseTop, shape.BaseRight, shape.BaseBottom));
            return handle;
        }

        private static void Key(Harness h, Keys key)
        {
            Harness.Call(h.Form, "frmMain_KeyDown", null, new KeyEventArgs(key));
        }

        [Fact]
        public void RowsAreEditedInPlaceMovedWithKeysAndCommentsTakeTheirText()
        {
            using (Harness h = new Harness())
            {
                Comments.BoxShape box = (Comments.BoxShape)h.Place("Class", 20, 20);
                foreach (string field in new[] { "private int a;", "private int b;", "private int c;" })
                {
                    box.Members.Add(new CodeParsing.MemberParser().ParseField(field));
                }
                Rendering.RenderSettings style = (Rendering.RenderSettings)Harness.Get(h.Editor, "renderSettings");
                // The middle of the first member row: the box top at 20, plus the title band of
                // one grid step, plus 5, plus half a row.
                int firstRow = (int)(20 + style.GetGridStep() + 5 + style.GetRowHeight() / 2);
                h.Drag(60, firstRow, 60, firstRow);

                // Enter opens the inline editor; text that does not parse is refused.
                Key(h, Keys.Return);
                DiagramEditing.ColumnInput input = (DiagramEditing.ColumnInput)Harness.Get(h.Editor, "ActiveInlineEditor");
                input.SetText("not a declaration");
                // Text that does not parse sets an error on the text box and leaves the member as
                // it was.
                Harness.Call(input, "textBox_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal("形式が不正です", ((ErrorProvider)Harness.Get(input, "errorProvider")).GetError((Control)Harness.Get(input, "textBox")));
                Assert.Equal("private int a;", box.Members[0].ToDeclaration());
                input.SetText("protected long total = 5;");
                Harness.Call(input, "textBox_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Equal("protected long total = 5;", box.Members[0].ToDeclaration());
                // A valid declaration replaces the row and closes the inline editor.
                Assert.Null(Harness.Get(h.Editor, "ActiveInlineEditor"));

                // Down moves the selection; Ctrl+Down moves the row.
                Key(h, Keys.Down);
                Assert.Equal(1, box.GetSelectedItem().Order);
                // Dirty is cleared first, so the move below is shown to set it again.
                h.Editor.Dirty = false;
                Assert.False(h.Form.Text.EndsWith("*"));
                Key(h, Keys.Down | Keys.Control);
                // Ctrl+Down moves the selected row b below c, and the selection follows it to
                // order 2.
                Assert.Equal(new[] { "total", "c", "b" }, box.Members.ConvertAll(m => m.PhysicalName));
                Assert.True(h.Editor.Dirty);
                Assert.Equal(2, box.GetSelectedItem().Order);

                // Double-clicking a comment edits its text; Esc keeps it.
                Comments.CommentItem note = (Comments.CommentItem)h.Place("Comment", 300, 300);
                // Clicking inside the comment placed at (300,300) selects it before the
                // double-click.
                h.Drag(320, 340, 320, 340);
                Cursor.Position = h.Editor.PointToScreen(new Point(320, 340));
                h.Editor.OnPanelDoubleClick(null, System.EventArgs.Empty);
                DiagramEditing.MultiLineInput text = (DiagramEditing.MultiLineInput)Harness.Get(h.Editor, "multiLineInput");
                text.SetText("remember");
                // Escape closes the editor and keeps the typed text.
                Key(h, Keys.Escape);
                Assert.Equal("remember", note.CommentString);

                // Delete removes the selected shape.
                Key(h, Keys.Delete);
                // Only the selected comment is removed, and the box stays.
                Assert.Equal(new Comments.ShapeBase[] { box }, h.Editor.Shapes);
            }
        }
    }
}
