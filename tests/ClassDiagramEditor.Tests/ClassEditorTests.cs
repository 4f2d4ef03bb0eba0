/*
 * Drives the member editor dialog through its private handlers using Harness reflection, then
 * checks the rows saved on the class box. The first test types declarations, toggles modifier
 * check boxes, edits a type cell and clicks the code-pane gutter before saving. The second loads a
 * box whose lists are null, then moves selected rows down as a block.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace ClassDiagramEditor.Tests
{
    public class ClassEditorTests
    {
        /// <summary>
        /// Acts as typing a line and pressing Enter: it sets the text, then calls the KeyDown
        /// handler of txtAddItem directly.
        /// </summary>
        private static void Type(ItemSettings.ItemEditorForm editor, string line)
        {
            TextBox box = (TextBox)Harness.Get(editor, "txtAddItem");
            box.Text = line;
            Harness.Call(editor, "txtAddItem_KeyDown", box, new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void DeclarationsTypedIntoTheDialogBecomeRowsOfTheClass()
        {
            using (Harness h = new Harness())
            using (ItemSettings.ItemEditorForm editor = new ItemSettings.ItemEditorForm())
            {
                // Places a class box at (20, 20) through the background menu and a click.
                Comments.BoxShape box = (Comments.BoxShape)h.Place("Class", 20, 20);
                editor.LoadState(box);
                editor.Show();
                // The three lines become a field, a property and a method. The final assertions
                // read them back in that order.
                Type(editor, "private static int count = 0;");
                Type(editor, "public string Name { get; set; }");
                Type(editor, "public virtual bool Open(int id, string path)");

                // The new row's modifiers show in the check boxes, and a clashing one is refused,
                // also when it is toggled with the keyboard (Space raises only Click).
                CheckBox staticBox = (CheckBox)Harness.Get(editor, "chkMember1");
                CheckBox constBox = (CheckBox)Harness.Get(editor, "chkMember3");
                Assert.True(staticBox.Checked);
                Harness.Call(constBox, "OnClick", EventArgs.Empty);
                Assert.False(constBox.Checked);
                // The refusal is read from errorProvider1 on chkMember5, not on the box that was
                // clicked.
                Assert.Contains("Static", ((ErrorProvider)Harness.Get(editor, "errorProvider1")).GetError((Control)Harness.Get(editor, "chkMember5")));

                // A short type code completes to the language's type name.
                AttributeEditing.AttributeGrid fields = (AttributeEditing.AttributeGrid)Harness.Get(editor, "dataMemberName");
                // Sets column 2 of the first field row to "l". After the end-edit handler runs,
                // the saved declaration reads long instead of int.
                fields[2, 0].Value = "l";
                Harness.Call(fields, "OnCellEndEdit", fields, new DataGridViewCellEventArgs(2, 0));

                // Clicking the gutter beside a line of the code pane adds that declaration.
                RichTextBox code = (RichTextBox)Harness.Get(editor, "rtbCode");
                Label gutter = (Label)Harness.Get(editor, "label1");
                code.Text = "class A\n{\n    protected double rate;\n}";
                System.Drawing.Point line = gutter.PointToClient(code.PointToScreen(code.GetPositionFromCharIndex(code.GetFirstCharIndexFromLine(2))));
                Harness.Call(editor, "label1_MouseDown", gutter, Harness.Mouse(MouseButtons.Left, 2, line.Y + 2));

                // Saving must leave DialogResult as OK.
                Harness.Call(editor, "btnSave_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, editor.DialogResult);
                // The expected strings pin the exact output. "static" leaves the declaration and
                // shows up as Modifiers "Static", and the spacing in the property and method
                // strings must match character for character.
                Assert.Equal("private long count = 0;", box.Members[0].ToDeclaration());
                Assert.Equal("Static", box.Members[0].Modifiers);
                Assert.Equal("protected double rate;", box.Members[1].ToDeclaration());
                Assert.Equal("public string Name{ get; set;};", box.Properties[0].BuildDeclaration());
                Assert.Equal("Open( id: int, path: string) : bool", box.Methods[0].BuildCallSignature());
            }
        }

        [Fact]
        public void RowsMoveDownAsABlockAndAClassWithoutListsLoads()
        {
            // All three lists are set to null. The test passes here only if LoadState does not
            // throw.
            Comments.BoxShape bare = new Comments.BoxShape(0, 0, 100, 100, 1f);
            bare.Members = null;
            bare.Properties = null;
            bare.Methods = null;
            using (ItemSettings.ItemEditorForm editor = new ItemSettings.ItemEditorForm())
            {
                editor.LoadState(bare);
            }

            Comments.BoxShape box = new Comments.BoxShape(0, 0, 100, 100, 1f);
            foreach (string field in new[] { "private int a;", "private int b;", "private int c;" })
            {
                // Adds fields a, b and c, in that order.
                box.Members.Add(new CodeParsing.MemberParser().ParseField(field));
            }
            using (ItemSettings.ItemEditorForm editor = new ItemSettings.ItemEditorForm())
            {
                editor.LoadState(box);
                editor.Show();
                AttributeEditing.AttributeGrid fields = (AttributeEditing.AttributeGrid)Harness.Get(editor, "dataMemberName");
                // Joins column 3 of the first three rows. The leading "" makes the result a string
                // even when a cell value is null.
                Func<string> names = () => "" + fields[3, 0].Value + fields[3, 1].Value + fields[3, 2].Value;
                fields.ClearSelection();
                fields.Rows[0].Selected = true;
                fields.Rows[1].Selected = true;
                // Rows a and b move down past c, giving "cab", and the selection moves with them
                // to rows 1 and 2.
                fields.MoveDown();
                Assert.Equal("cab", names());
                Assert.True(fields.Rows[1].Selected && fields.Rows[2].Selected);

                // A block selected down to the last row stays.
                fields.ClearSelection();
                fields.Rows[1].Selected = true;
                fields.Rows[2].Selected = true;
                // The block already includes the last row, so the order stays "cab".
                fields.MoveDown();
                Assert.Equal("cab", names());
            }
        }
    }
}
