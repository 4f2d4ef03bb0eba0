/*
 * A small form with a multiline text box and three buttons: one shows the box's text in a message
 * box, one fills the box with a fixed kana string, and one shows where the third line starts.
 * InitializeComponent builds the layout and wires the click handlers.
 */
namespace TextDemo {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class MainForm : Form  {
        private IContainer components;
        private ErrorProvider errorProvider;
        private Button button1;
        private TextBox textBox1;
        private Button button2;
        private Button button3;

        public MainForm() {
            InitializeComponent();
        }
    
        void Button1_Click(object sender, EventArgs e ) {
            MessageBox.Show(textBox1.Text);
        }

        void Button2_Click(object sender, EventArgs e ) {
            textBox1.Text = "あいうえおかきくけこさしすせそ";
        }

        void Button3_Click(object sender, EventArgs e ) {
            int index = 0;
            // Line numbers are zero-based, so 2 asks for the index of the first character of the
            // third line.
            index = textBox1.GetFirstCharIndexFromLine(2);
            MessageBox.Show(index.ToString());
        }

        protected override void Dispose(bool disposing) {
            // components owns the ErrorProvider, so disposing the container releases it too.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            components = new Container();
            errorProvider = new ErrorProvider(components);
            button1 = new Button();
            textBox1 = new TextBox();
            button2 = new Button();
            button3 = new Button();
            ((ISupportInitialize)(errorProvider)).BeginInit();
            this.SuspendLayout();
            errorProvider.ContainerControl = this;
            button1.Location = new Point(32, 316);
            button1.Name = "button1";
            button1.Size = new Size(77, 58);
            button1.TabIndex = 1;
            button1.Text = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(Button1_Click);
            textBox1.AcceptsReturn = true;
            textBox1.Font = new Font("MS UI Gothic", 27.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            textBox1.Location = new Point(32, 47);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(224, 242);
            textBox1.TabIndex = 2;
            button2.Location = new Point(126, 316);
            button2.Name = "button2";
            button2.Size = new Size(64, 58);
            button2.TabIndex = 3;
            button2.Text = "button2";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(Button2_Click);
            button3.Location = new Point(245, 317);
            button3.Name = "button3";
            button3.Size = new Size(70, 56);
            button3.TabIndex = 4;
            button3.Text = "button3";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(Button3_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(459, 386);
            this.Controls.Add(button3);
            this.Controls.Add(button2);
            this.Controls.Add(textBox1);
            this.Controls.Add(button1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((ISupportInitialize)(errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
