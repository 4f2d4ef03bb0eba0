/*
 * Dialog that lists the class boxes of a diagram, all checked at first, and writes a source file
 * for each checked one into the code folder taken from the app settings. SetFigures must be called
 * before the output button is used, because OnOutputClick walks the same figure list to pair
 * shapes with list positions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace UmlEditor.Formatting {
    public class CodeOutputForm : Form {
		private List<Comments.ShapeBase> shapes;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckedListBox classListBox;
		private System.Windows.Forms.Button btnOutput;
		private System.Windows.Forms.Button btnClose;

		public CodeOutputForm() {
			this.InitializeComponent();
		}

		/// <summary>
		/// Only BoxShape figures are listed, each one checked and in figure order; other shapes are
		/// left out of the list but stay in the stored figures.
		/// </summary>
		public void SetFigures(List<Comments.ShapeBase> figures) {
			this.shapes = figures;

			foreach (Comments.ShapeBase shape in figures) {
				if (shape is Comments.BoxShape) {
					this.classListBox.Items.Add(((Comments.BoxShape)shape).ClassName, true);
				}
			}
		}

		/// <summary>
		/// Writes one file per BoxShape that is checked in the list, named after its class.
		/// </summary>
		private void OnOutputClick(object sender, EventArgs e) {
			string folder = Preferences.AppSettings.CodeFolder;
			string className = string.Empty;
			string fileName = string.Empty;
			CodeFormatter formatter = null;

			formatter = new VisibilityFormatter();

			// The list holds the BoxShape entries in figure order, so index counts them.
			int index = 0;
			foreach (Comments.ShapeBase shape in this.shapes) {
				// && short-circuits, so index advances only for BoxShape figures and stays aligned
				// with the list box positions.
				if (shape is Comments.BoxShape && this.classListBox.GetItemChecked(index++)) {
					string code = formatter.Format((Comments.BoxShape)shape);
					className = ((Comments.BoxShape)shape).ClassName;

					//保存先のファイル名
					fileName = folder + "\\" + className + ".cs";

					//同じファイル名が存在しているときは、「_」等から始まる文字列を付けて保存する
					int suffix = 0;
					// An existing file is never overwritten: if Foo.cs exists, Foo_1.cs is tried,
					// then Foo_2.cs, until a free name is found.
					while (System.IO.File.Exists(fileName)) {
						suffix++;
						fileName = folder + "\\" + className + "_" + suffix.ToString() + ".cs";
					}

					//StreamWriterオブジェクトの作成
					using (StreamWriter sw = new StreamWriter(fileName, false)) {
						sw.WriteLine(code);
					}
				}
			}
		}

		private void OnCloseClick(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.classListBox = new System.Windows.Forms.CheckedListBox();
			this.btnOutput = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkedListBox1
			// 
			this.classListBox.FormattingEnabled = true;
			this.classListBox.Location = new System.Drawing.Point(12, 64);
			this.classListBox.Name = "checkedListBox1";
			this.classListBox.Size = new System.Drawing.Size(325, 312);
			this.classListBox.TabIndex = 0;
			// 
			// btnOutput
			// 
			this.btnOutput.Location = new System.Drawing.Point(90, 381);
			this.btnOutput.Name = "btnOutput";
			this.btnOutput.Size = new System.Drawing.Size(79, 31);
			this.btnOutput.TabIndex = 1;
			this.btnOutput.Text = "出力";
			this.btnOutput.UseVisualStyleBackColor = true;
			this.btnOutput.Click += new System.EventHandler(this.OnOutputClick);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(178, 381);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(81, 30);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.OnCloseClick);
			// 
			// frmCodeOutput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(349, 419);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOutput);
			this.Controls.Add(this.classListBox);
			this.Name = "frmCodeOutput";
			this.Text = "コード出力";
			this.ResumeLayout(false);
		}
	}
}
