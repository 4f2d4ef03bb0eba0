/*
 * Checks that a class box sizes itself to its rows, draws its selection handles only in the
 * Primary view mode, and scales with the editor's zoom.
 */
using System.Drawing;
using Xunit;

namespace ClassDiagramEditor.Tests
{
    public class ShapeTests
    {
        [Fact]
        public void ClassBoxGrowsToItsRowsAndShowsItsSelectionOnScreenOnly()
        {
            using (Harness h = new Harness())
            using (Bitmap bitmap = new Bitmap(300, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Comments.BoxShape box = (Comments.BoxShape)h.Place("Class", 40, 40);
                box.Members.Add(new CodeParsing.MemberParser().ParseField("private int averageMonthlyBalanceInSmallestUnits = 0;"));
                box.Methods.Add(new CodeParsing.SignatureParser().Parse("public void Open()"));
                // Rendering the backdrop lays the box out and widens it to fit the long field
                // name.
                Harness.Call(h.Editor, "RenderBackdrop");
                Assert.True(box.BaseRight > 200);
                Rendering.RenderSettings style = (Rendering.RenderSettings)Harness.Get(h.Editor, "renderSettings");
                // The height is one grid step plus two sections, one for the field and one for the
                // method, each a row height plus 10.
                Assert.Equal((float)(style.GetGridStep() + 2 * (style.GetRowHeight() + 10)), box.BaseBottom, 3);

                box.IsSelected = true;
                g.Clear(Color.White);
                box.Paint(g, 1f);
                // The top-left handle sits 10 outside the box.
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(30, 30).ToArgb());
                g.Clear(Color.White);
                // In Secondary mode the same selected box draws no handle at (30,30); the mode is
                // set back to Primary before the assertion, so a failure cannot leave it changed.
                Preferences.ViewSettings.CurrentMode = Preferences.ViewSettings.Mode.Secondary;
                box.Paint(g, 1f);
                Preferences.ViewSettings.CurrentMode = Preferences.ViewSettings.Mode.Primary;
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(30, 30).ToArgb());

                // Zooming scales the box.
                h.Editor.Zoom = 2f;
                // At zoom 2, the base left of 40 is reported as 80.
                Assert.Equal(80f, box.BaseLeft);
            }
        }
    }
}
