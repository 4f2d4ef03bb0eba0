/*
 * Round-trips diagrams through project and diagram files and checks that shapes, rows, colours,
 * column widths and lines come back as they were drawn. One test saves a whole project from the
 * tree and reopens it as a second project node. Another drives DiagramFile directly to check that
 * numbers survive a change of culture and that a failed save leaves the previous file intact. The
 * last test checks the tree menus after a project with an open tab is closed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;
using LineKind = DiagramEditing.DiagramPanel.LineKind;

namespace ClassDiagramEditor.Tests
{
    public class PersistenceTests
    {
        [Fact]
        public void SavedProjectOpensAsItWasDrawn()
        {
            string path = Path.Combine(Path.GetTempPath(), "persistence-test.nnu");
            using (Harness h = new Harness())
            {
                Comments.BoxShape box = (Comments.BoxShape)h.Place("Class", 20, 20);
                box.ClassName = "Account";
                box.Members.Add(new CodeParsing.MemberParser().ParseField("private static int count = 0;"));
                box.Methods.Add(new CodeParsing.SignatureParser().Parse("public void Open(int id, string name)"));
                box.Properties.Add(new CodeParsing.DeclarationParser().ParseProperty("public string Name { get; set; }"));
                box.FillColor = Color.FromArgb(255, 255, 224);
                box.SelectedMode = 2;
                box.MemberColumnLength = "40,80,80,80,60";
                Comments.CommentItem note = (Comments.CommentItem)h.Place("Comment", 300, 300);
                note.CommentString = "first,second";
                Comments.ShapeBase other = h.Place("Class", 300, 20);
                // Each of the three line kinds is drawn by dragging from inside the box at (20,20)
                // to inside the other class at (300,20), so all three lines run from the box to
                // the other class.
                foreach (LineKind kind in new[] { LineKind.Aggregation, LineKind.Generalization, LineKind.Realization })
                {
                    h.Editor.LineType = kind;
                    h.Drag(50, 50, 350, 50);
                }
                // An inheritance line runs from the other class down to the comment at (300,300).
                h.Editor.LineType = LineKind.Inheritance;
                h.Drag(350, 50, 350, 320);

                // Writes the first project node to the path, then opens that file, which adds it
                // as the second root node.
                Harness.Call(h.Tree, "WriteProjectFile", path, h.Tree.Nodes[0]);
                Harness.Call(h.Tree, "OpenProject", path);
                // The reopened list holds classes before comments, so the other class comes back
                // at index 1 and the comment, placed second, at index 2.
                List<Comments.ShapeBase> shapes = ((UmlEditor.TreeNodes.ClassDiagramNode)h.Tree.Nodes[1].Nodes[0]).Elements;

                Comments.BoxShape read = (Comments.BoxShape)shapes[0];
                Assert.Equal("Account", read.ClassName);
                // BaseRight and BaseBottom are compared here as the width and height.
                Assert.Equal(new RectangleF(20, 20, 100, 130), new RectangleF(read.BaseLeft, read.BaseTop, read.BaseRight, read.BaseBottom));
                Assert.Equal(box.FillColor.ToArgb(), read.FillColor.ToArgb());
                Assert.Equal(2, read.SelectedMode);
                Assert.Equal("40,80,80,80,60", read.MemberColumnLength);
                Assert.Equal(box.Members[0].ToDeclaration(), read.Members[0].ToDeclaration());
                Assert.Equal(box.Properties[0].BuildDeclaration(), read.Properties[0].BuildDeclaration());
                Assert.Equal(box.Methods[0].BuildSignature(), read.Methods[0].BuildSignature());
                Assert.Equal("first,second", ((Comments.CommentItem)shapes[2]).CommentString);

                // The other class's lines list holds the three lines drawn to it, read back in the
                // order they were drawn.
                List<Connectors.Connector> lines = (List<Connectors.Connector>)Harness.Get(shapes[1].Controller, "lines");
                Assert.Equal(new[] { typeof(Connectors.FilledArrow), typeof(Connectors.DiamondEnd), typeof(Connectors.OpenArrowEnd) },
                    lines.ConvertAll(l => l.GetType()));
                // The third line, drawn as a realization, reads back as dashed.
                Assert.True(lines[2].IsCustomDashed);
                Assert.Same(shapes[0], lines[0].StartAnchor);
                // The inheritance line to the comment reads back as a NoneEnd.
                Assert.IsType<Connectors.NoneEnd>(((List<Connectors.Connector>)Harness.Get(shapes[2].Controller, "lines"))[0]);
                List<PointF> drawn = ((List<Connectors.Connector>)Harness.Get(other.Controller, "lines"))[0].GetRoute();
                List<PointF> reread = lines[0].GetRoute();
                // The first line's route must start and end at the same points as the line drawn
                // before saving.
                Assert.Equal(new[] { drawn[0], drawn[drawn.Count - 1] }, new[] { reread[0], reread[reread.Count - 1] });
            }
            File.Delete(path);
        }

        [Fact]
        public void DiagramFileKeepsFractionsAcrossCulturesAndTheOldFileWhenAWriteFails()
        {
            string path = Path.Combine(Path.GetTempPath(), "diagram-file-test.nnu");
            // The diagram is built by hand: a box, a comment with fractional bounds, and one line
            // from the box to the comment with a fractional start offset.
            DiagramPersistence.DiagramFile file = new DiagramPersistence.DiagramFile();
            Comments.BoxShape box = new Comments.BoxShape(0, 0, 100, 100, 1f);
            Comments.CommentItem note = new Comments.CommentItem(300.5f, 20.25f, 160.5f, 80f, 1f);
            note.CommentString = "n";
            Connectors.Connector line = new Connectors.TriangleEnd();
            line.StartAnchor = box;
            line.EndAnchor = note;
            line.StartOffset = new PointF(22.5f, 50.25f);
            // The line is registered on both ends: as outgoing on the box, and on the comment's
            // controller, which is where the test later finds it.
            box.Controller.AddOutgoing(line);
            note.Controller.AddLine(line);
            ClassItems.ClassItem item = new ClassItems.ClassItem();
            item.Name = "d";
            item.Scale = 1.5f;
            item.Shapes = new List<Comments.ShapeBase> { box, note };

            // Saved where the decimal mark is a comma, opened where it is a dot.
            Harness.InCulture("de-DE", () => file.SaveDiagram(path, "p", new List<Abstractions.DiagramItemData> { item }));
            string title = null;
            ClassItems.ClassItem read = null;
            // Loading under en-US must read the values written under de-DE, so the 1.5 scale and
            // the fractional bounds come back exactly.
            Harness.InCulture("en-US", () => read = (ClassItems.ClassItem)file.LoadDiagram(path, out title)[0]);
            Assert.Equal(1.5f, read.Scale);
            Assert.Equal(new[] { 300.5f, 20.25f, 160.5f }, new[] { read.Shapes[1].BaseLeft, read.Shapes[1].BaseTop, read.Shapes[1].BaseRight });
            Assert.Equal(line.StartOffset, ((List<Connectors.Connector>)Harness.Get(read.Shapes[1].Controller, "lines"))[0].StartOffset);

            // A diagram that fails half-way leaves the file as it was.
            string saved = File.ReadAllText(path);
            // A null shape list makes the save throw.
            item.Shapes = null;
            Assert.ThrowsAny<System.Exception>(() => file.SaveDiagram(path, "p", new List<Abstractions.DiagramItemData> { item }));
            // Collecting and waiting for finalizers lets anything the failed save left open be
            // finalized before the file is read back.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
            Assert.Equal(saved, File.ReadAllText(path));
            File.Delete(path);
            // Also removes any .bak copy left next to the diagram file.
            File.Delete(Path.ChangeExtension(path, ".bak"));
        }

        [Fact]
        public void ADiagramOfANewProjectOpensAfterAProjectWithAnOpenTabIsClosed()
        {
            using (Harness h = new Harness())
            {
                // Selecting the first project makes the close menu act on it.
                h.Tree.SelectedNode = h.Tree.Nodes[0];
                Harness.Call(h.Tree, "CloseMenu_Click", null, System.EventArgs.Empty);
                Harness.Call(h.Tree, "NewProjectMenu_Click", null, System.EventArgs.Empty);
                // The new project is now the only root node, and its first child is its class
                // diagram.
                UmlEditor.TreeNodes.ClassDiagramNode node = (UmlEditor.TreeNodes.ClassDiagramNode)h.Tree.Nodes[0].Nodes[0];
                Harness.Call(h.Tree, "OnNodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
                Controls.DiagramTabs tabs = (Controls.DiagramTabs)Harness.Get(h.Form, "tabControl");
                Assert.Same(node.Tag, tabs.SelectedTab);
                // The form's mpanel must refer to the editor in the newly selected tab, not to one
                // from the closed project.
                Assert.Same(tabs.SelectedTab.Controls[0], Harness.Get(h.Form, "mpanel"));

                // A right-click selects the project, so its menu adds the diagram to it, not under
                // the diagram selected before.
                h.Tree.SelectedNode = node;
                // The right-click lands on the project node while the diagram node is still the
                // selected node.
                Harness.Call(h.Tree, "OnNodeMouseClick", null, new TreeNodeMouseClickEventArgs(h.Tree.Nodes[0], MouseButtons.Right, 1, 0, 0));
                Harness.Call(h.Tree, "AddClassMenu_Click", null, System.EventArgs.Empty);
                // The project now has two diagrams, both directly under it.
                Assert.Equal(2, h.Tree.Nodes[0].Nodes.Count);
            }
        }
    }
}
