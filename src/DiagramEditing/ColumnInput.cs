/*
 * Shows one text box and a close button, and hands the typed text to whatever handler is set in
 * Submitted. Pressing Enter first checks the text with the BoxShape given to SetValidator; if the
 * check fails, an error mark appears and nothing is submitted. The close button submits without
 * any check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DiagramEditing
{
    public class ColumnInput : UserControl
    {
        public SubmitHandler Submitted = null;

        private Comments.BoxShape validator = null;

        public ColumnInput()
        {
            this.InitializeComponent();
        }

        public void SetValidator(Comments.BoxShape shape)
        {
            this.validator = shape;
        }

        public string GetText()
        {
            return this.textBox.Text;
        }

        public void SetText(string text)
        {
            this.textBox.Text = text;
        }

        public void FocusText()
        {
            this.textBox.SelectionStart = 0;
            this.textBox.SelectionLength = 0;
            this.textBox.Select();
        }

        /// <summary>
        /// SetValidator must have been called before Enter is pressed, because the check
        /// dereferences validator. Passing an empty error string clears the mark left by an earlier
        /// failure.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!this.validator.IsValidInput(this.textBox.Text))
                {
                    this.errorProvider.SetError(this.textBox, "形式が不正です");
                    return;
                }
                this.errorProvider.SetError(this.textBox, "");
                if (this.Submitted != null)
                    this.Submitted(this.textBox.Text);
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            if (this.Submitted != null)
                this.Submitted(this.textBox.Text);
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
            this.components = new System.ComponentModel.Container();
            this.textBox = new TextBox();
            this.closeButton = new Button();
            this.errorProvider = new ErrorProvider(this.components);
            ((ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            this.textBox.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.textBox.Location = new System.Drawing.Point(3, 23);
            this.textBox.Name = "textBox1";
            this.textBox.Size = new System.Drawing.Size(321, 21);
            this.textBox.TabIndex = 0;
            this.textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.closeButton.Location = new System.Drawing.Point(279, -1);
            this.closeButton.Name = "btnClose";
            this.closeButton.Size = new System.Drawing.Size(45, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "閉じる";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.errorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider.ContainerControl = this;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.textBox);
            this.Name = "ColumnInputControl";
            this.Size = new System.Drawing.Size(344, 50);
            ((ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components = null;
        private TextBox textBox = null;
        private Button closeButton = null;
        private ErrorProvider errorProvider = null;

        public delegate void SubmitHandler(string textData);
    }
}
