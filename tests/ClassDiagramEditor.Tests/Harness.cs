/*
 * Opens the main window, creates a new project through the tree's private menu handler, and opens
 * the project's first class diagram in a tab by double-clicking its node. Tests then drive that
 * editor with Place and Drag. Get and Call reach private fields and handlers through reflection,
 * walking up the base types. Parallel test runs are turned off for the assembly, because each
 * Harness builds its own form and sets a static setting.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClassDiagramEditor.Tests
{
    /// <summary>
    /// Opens the main window as the program does, with one new project whose first class diagram
    /// is open in a tab, and reaches the private handlers that the menus and mouse call.
    /// </summary>
    internal sealed class Harness : IDisposable
    {
        public readonly TextDemo.MainForm2 Form;
        public readonly AttributeEditing.ProjectTree Tree;
        public readonly UmlEditor.TreeNodes.ClassDiagramNode Node;
        public readonly DiagramEditing.DiagramEditor Editor;

        public Harness()
        {
            // A static setting, set before the form is created.
            Preferences.AppSettings.ClassDiagramButuri = true;
            Form = new TextDemo.MainForm2();
            Form.Show();
            // Lets the shown form handle its pending messages before its tree is used.
            Application.DoEvents();
            Tree = (AttributeEditing.ProjectTree)Get(Form, "tree");
            Call(Tree, "NewProjectMenu_Click", null, EventArgs.Empty);
            // The first child node of the first project.
            Node = (UmlEditor.TreeNodes.ClassDiagramNode)Tree.Nodes[0].Nodes[0];
            Call(Tree, "OnNodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(Node, MouseButtons.Left, 2, 0, 0));
            // The editor is the first control of the tab page that the double-click stored in the
            // node's Tag.
            Editor = (DiagramEditing.DiagramEditor)((TabPage)Node.Tag).Controls[0];
            Application.DoEvents();
        }

        /// <summary>Places a class box (or a comment) with the background menu and a click.</summary>
        public Comments.ShapeBase Place(string menuItem, int x, int y)
        {
            Call(Editor, "OnCanvasMenuSelected", menuItem);
            Editor.OnMouseDown(null, Mouse(MouseButtons.Left, x, y));
            Editor.OnMouseUp(null, Mouse(MouseButtons.Left, x, y));
            // Returns the most recently added shape, taken as the one just placed.
            return Editor.Shapes[Editor.Shapes.Count - 1];
        }

        /// <summary>Presses at one point, moves through the next, releases at the last.</summary>
        public void Drag(params int[] xy)
        {
            Editor.OnMouseDown(null, Mouse(MouseButtons.Left, xy[0], xy[1]));
            // Every pair after the first is a move, and the last pair is also where the button is
            // released. For example, Drag(1, 2, 3, 4) presses at (1, 2), moves to (3, 4) and
            // releases at (3, 4). With only two values, it presses and releases at the same point
            // with no move.
            for (int i = 2; i < xy.Length; i += 2)
            {
                Editor.OnPanelMouseMove(null, Mouse(MouseButtons.Left, xy[i], xy[i + 1]));
            }
            Editor.OnMouseUp(null, Mouse(MouseButtons.Left, xy[xy.Length - 2], xy[xy.Length - 1]));
        }

        /// <summary>Runs the action with the thread's culture set to the named one.</summary>
        public static void InCulture(string name, Action action)
        {
            // The previous culture is put back in finally, even when the action throws.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        public static MouseEventArgs Mouse(MouseButtons button, int x, int y)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        public static object Get(object target, string field)
        {
            // Walks up the base types, because GetField with NonPublic does not return private
            // fields declared in a base class. Throws MissingMemberException if no type has the
            // field.
            return Find(target.GetType(), t => t.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Matches on name and argument count, and each non-null argument must fit its
            // parameter type. A null argument matches any parameter, so with nulls the first
            // matching overload wins. DeclaredOnly together with the walk means the most derived
            // declaration is found first. Exceptions from the method come back wrapped in
            // TargetInvocationException.
            return Find(target.GetType(), t => Array.Find(t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly),
                m => m.Name == method && m.GetParameters().Length == args.Length
                    && Array.TrueForAll(m.GetParameters(), p => args[p.Position] == null || p.ParameterType.IsInstanceOfType(args[p.Position])))).Invoke(target, args);
        }

        private static T Find<T>(Type type, Func<Type, T> lookup) where T : class
        {
            for (; type != null; type = type.BaseType)
            {
                T member = lookup(type);
                if (member != null)
                {
                    return member;
                }
            }
            throw new MissingMemberException();
        }

        public void Dispose()
        {
            // Clears IsModified on each project's child nodes, so the form is disposed with none
            // of them flagged as modified.
            foreach (TreeNode project in Tree.Nodes)
            {
                foreach (UmlEditor.TreeNodes.BaseTreeNode node in project.Nodes)
                {
                    node.IsModified = false;
                }
            }
            Form.Dispose();
        }
    }
}
