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

                h.Drag(60, 80, 90, 100, 110, 120);
                Assert.Equal(90f, box.BaseLeft);
                Assert.Equal(80f, box.BaseTop);

                // The rubber band selects the box.
                h.Drag(5, 5, 300, 300, 400, 400);
                Assert.True(box.IsEnabled);

                // Hovering the bottom-right handle and dragging it resizes.
                float right = box.BaseLeft + box.BaseRight + 8, bottom = box.BaseTop + box.BaseBottom + 8;
                h.Editor.OnPanelMouseMove(null, Harness.Mouse(MouseButtons.None, (int)right, (int)bottom));
                h.Drag((int)right, (int)bottom, 350, 400);
                Assert.Equal(350f - box.BaseLeft, box.BaseRight);
                Assert.Equal(400f - box.BaseTop, box.BaseBottom);

                // Double-clicking the title opens the title editor; Enter renames the class.
                Cursor.Position = h.Editor.PointToScreen(new Point((int)box.BaseLeft + 20, (int)box.BaseTop + 5));
                h.Editor.OnPanelDoubleClick(null, System.EventArgs.Empty);
                Assert.True(h.Editor.HasActiveEditor());
                DiagramEditing.TitleEditor title = (DiagramEditing.TitleEditor)Harness.Get(h.Editor, "titleEditor");
                title.Text = "Account";
                Harness.Call(title, "OnKeyDown", new KeyEventArgs(Keys.Return));
                Assert.Equal("Account", box.ClassName);
                Assert.False(h.Editor.HasActiveEditor());
            }
        }
    }
}
