/*
 * Closes a main form after changing its layout and project, then starts a fresh MainForm2 and
 * checks that it restores the window bounds, the splitter position and the open project with its
 * one class. The settings and project-list files written to the startup folder are deleted in the
 * finally block, so later starts do not read them.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ClassDiagramEditor.Tests
{
    public class StartTests
    {
        [Fact]
        public void ClosingWritesTheSettingsAndTheNextStartRestoresWindowAndProjects()
        {
            string[] files = { "MySettings.settings", "VisualProperty.settings", "list.xml" };
            string project = Path.Combine(Path.GetTempPath(), "start-test.nnu");
            try
            {
                using (Harness h = new Harness())
                {
                    MenuStrip menu = (MenuStrip)Harness.Get(h.Form, "menuStrip1");
                    // The three top-level menu texts are checked as stored.
                    Assert.Equal(new[] { "ファイル", "ツール", "ヘルプ" }, new[] { menu.Items[0].Text, menu.Items[1].Text, menu.Items[2].Text });
                    h.Place("Class", 20, 20);
                    UmlEditor.TreeNodes.ProjectNode node = (UmlEditor.TreeNodes.ProjectNode)h.Tree.Nodes[0];
                    // The project file is created empty, and SaveProject then writes the node into
                    // it.
                    File.WriteAllText(project, "");
                    node.FilePath = project;
                    h.Tree.SaveProject(node);
                    h.Form.SetBounds(40, 50, 900, 640);
                    ((SplitContainer)Harness.Get(h.Form, "splitContainer1")).SplitterDistance = 180;
                    // Closing the form writes the three files checked below.
                    h.Form.Close();
                }
                foreach (string file in files)
                {
                    Assert.True(File.Exists(Path.Combine(Application.StartupPath, file)), file);
                }

                using (TextDemo.MainForm2 again = new TextDemo.MainForm2())
                {
                    again.Show();
                    // The reopened form takes the closed form's bounds and splitter distance.
                    Assert.Equal(new System.Drawing.Rectangle(40, 50, 900, 640), again.Bounds);
                    Assert.Equal(180, ((SplitContainer)Harness.Get(again, "splitContainer1")).SplitterDistance);
                    Controls.DiagramTabs tabs = (Controls.DiagramTabs)Harness.Get(again, "tabControl");
                    Assert.Single(tabs.TabPages);
                    // The project reopens with one tab, whose editor holds the single placed
                    // class.
                    Assert.Single(((DiagramEditing.DiagramEditor)tabs.TabPages[0].Controls[0]).Shapes);
                }
            }
            finally
            {
                foreach (string file in files)
                {
                    File.Delete(Path.Combine(Application.StartupPath, file));
                }
                File.Delete(project);
            }
        }
    }
}
