/*
 * Edits comment text in a borderless multi-line text box. SetTextAndStyle loads a list of lines
 * together with a font and colour. GetLines cuts the text back into pieces at each line start the
 * TextBox reports.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiagramEditing
{
    public class MultiLineInput : UserControl
    {
        public MultiLineInput()
        {
            this.InitializeComponent();
        }

        public void SetTextAndStyle(List<string> lines, System.Drawing.Font font, System.Drawing.Color backColor)
        {
            // The lines are appended with nothing between them, so any break in the result comes
            // from characters already inside the strings.
            string text = string.Empty;
            foreach (string line in lines)
            {
                if (string.IsNullOrEmpty(text))
                {
                    text = line;
                    continue;
                }
                text += line;
            }
            this.textBox.Text = text;
            this.textBox.Font = font;
            this.textBox.BackColor = backColor;
            this.textBox.Select();
        }

        public void SetText(string text)
        {
            this.textBox.Text = text;
        }

        public List<string> GetLines()
        {
            List<string> lines = new List<string>();
            string line = string.Empty;
            int nextStart = -1;
            int lineIndex = 1;
            int start = 0;
            int end = 0;
            int length = this.textBox.Text.Length;
            do
            {
                if (nextStart != -1)
                {
                    end = nextStart - 1;
                    line = this.textBox.Text.Substring(start, end - start + 1);
                    lines.Add(line);
                    start = nextStart;
                }
                nextStart = this.textBox.GetFirstCharIndexFromLine(lineIndex);
                lineIndex++;
            }
            while (nextStart != -1);
            line = this.textBox.Text.Substring(start, length - start);
            lines.Add(line);
            return lines;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.textBox = new TextBox();
            this.SuspendLayout();
            this.textBox.BackColor = SystemColors.Info;
            this.textBox.BorderStyle = BorderStyle.None;
            this.textBox.Dock = DockStyle.Fill;
            this.textBox.Location = new Point(0, 0);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox1";
            this.textBox.Size = new Size(267, 71);
            this.textBox.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.textBox);
            this.Name = "CommentInputControl";
            this.Size = new Size(267, 71);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private IContainer components = null;
        private TextBox textBox = null;
    }
}
