/*
 * Options dialog that edits two groups of settings: a code folder bound through a BindingSource to
 * a text box, and font settings shown in a property grid. Both view models load their saved values
 * in the constructor. Their Changed events enable Apply whenever either one reports changes, and
 * Apply saves both before closing, while Close leaves them unsaved.
 */
using System;
using System.Windows.Forms;
using PropertyEditing;
using System.IO;
using Preferences;

namespace TextDemo {
	public class frmOption : System.Windows.Forms.Form {
		private TextDemo.option.OptionFolderViewModel folderViewModel;
		private TextDemo.option.OptionFontViewModel fontViewModel;
		private PropertyEditing.CustomPropertyGrid optionPropertyGrid;

		//Designer
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TextBox txtCodeFolder;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.BindingSource bindingSource;
		private System.Windows.Forms.Label codeFolderLabel;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Button btnFolderSelect;
		private System.ComponentModel.IContainer components = null;

		/// <summary>コンストラクタ</summary>
		public frmOption() {
			// The view models are created before InitializeComponent. The Changed handlers are
			// attached only after LoadSettings, so values loaded at start never reach
			// OnValueChanged.
			this.folderViewModel = new TextDemo.option.OptionFolderViewModel();
			this.fontViewModel = new TextDemo.option.OptionFontViewModel();

			this.InitializeComponent();

			this.folderViewModel.LoadSettings();
			this.fontViewModel.LoadSettings();

			this.folderViewModel.Changed += new TextDemo.option.OptionViewModelBase.ChangedHandler(this.OnValueChanged);
			this.fontViewModel.Changed += new TextDemo.option.OptionViewModelBase.ChangedHandler(this.OnValueChanged);
		}

		/// <summary>表示時イベント</summary>
		private void OnShown(object sender, EventArgs e) {
			// Binding happens when the form is shown, not in the constructor. Apply starts
			// disabled until a view model reports a change.
			this.bindingSource.DataSource = this.folderViewModel;
			this.optionPropertyGrid.SelectedObject = this.fontViewModel;
			this.btnApply.Enabled = false;
		}

		/// <summary>フォルダ参照ボタンが押されたとき</summary>
		private void OnFolderSelectClick(object sender, EventArgs e) {
			// The dialog opens at the typed folder only when that folder exists; otherwise it
			// opens at its own default.
			if (Directory.Exists(this.txtCodeFolder.Text)) {
				this.folderBrowserDialog.SelectedPath = this.txtCodeFolder.Text;
			}
			if (this.folderBrowserDialog.ShowDialog() != DialogResult.OK) {
				return;
			}

			// The view model takes the folder, so it is stored only on Apply and Apply is
			// enabled. The text box is bound to CodeFolder with OnPropertyChanged updates.
			this.folderViewModel.CodeFolder = this.folderBrowserDialog.SelectedPath;
			this.txtCodeFolder.Text = this.folderBrowserDialog.SelectedPath;
		}

		/// <summary>値変更イベント</summary>
		private void OnValueChanged() {
			// Apply stays enabled while either view model has unsaved changes and is disabled only
			// when neither does.
			if (this.folderViewModel.HasChanges()) {
				this.btnApply.Enabled = true;
			} else if (this.fontViewModel.HasChanges()) {
				this.btnApply.Enabled = true;
			} else {
				this.btnApply.Enabled = false;
			}
		}

		/// <summary>適用ボタンが押されたとき</summary>
		private void OnApplyClick(object sender, EventArgs e) {
			// Both view models save, even when only one has changed.
			this.folderViewModel.SaveSettings();
			this.fontViewModel.SaveSettings();
			this.Close();
		}

		/// <summary>閉じるボタンが押されたとき</summary>
		private void OnCloseClick(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
			components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>デザイナ サポートに必要なメソッドです。</summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.txtCodeFolder = new System.Windows.Forms.TextBox();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.codeFolderLabel = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(components);
			this.btnFolderSelect = new System.Windows.Forms.Button();
			this.optionPropertyGrid = new PropertyEditing.CustomPropertyGrid();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// btnApply
			// 
			this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnApply.Location = new System.Drawing.Point(80, 205);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(70, 32);
			this.btnApply.TabIndex = 0;
			this.btnApply.Text = "適用";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.OnApplyClick);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(156, 207);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(71, 29);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "閉じる";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.OnCloseClick);
			// 
			// txtCodeFolder
			// 
			this.txtCodeFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "CodeFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.txtCodeFolder.Location = new System.Drawing.Point(39, 26);
			this.txtCodeFolder.Name = "txtCodeFolder";
			this.txtCodeFolder.Size = new System.Drawing.Size(257, 19);
			this.txtCodeFolder.TabIndex = 2;
			// 
			// label1
			// 
			this.codeFolderLabel.AutoSize = true;
			this.codeFolderLabel.Location = new System.Drawing.Point(12, 11);
			this.codeFolderLabel.Name = "label1";
			this.codeFolderLabel.Size = new System.Drawing.Size(97, 12);
			this.codeFolderLabel.TabIndex = 3;
			this.codeFolderLabel.Text = "コード表示フォルダ：";
			// 
			// ErrorProvider1
			// 
			this.errorProvider.ContainerControl = this;
			this.errorProvider.DataSource = this.bindingSource;
			// 
			// btnFolderSelect
			// 
			this.btnFolderSelect.Location = new System.Drawing.Point(8, 26);
			this.btnFolderSelect.Name = "btnFolderSelect";
			this.btnFolderSelect.Size = new System.Drawing.Size(30, 20);
			this.btnFolderSelect.TabIndex = 4;
			this.btnFolderSelect.Text = "…";
			this.btnFolderSelect.UseVisualStyleBackColor = true;
			this.btnFolderSelect.Click += new System.EventHandler(this.OnFolderSelectClick);
			// 
			// optionPropertyGrid1
			// 
			this.optionPropertyGrid.HelpVisible = false;
			this.optionPropertyGrid.Location = new System.Drawing.Point(35, 59);
			this.optionPropertyGrid.Name = "optionPropertyGrid1";
			this.optionPropertyGrid.Size = new System.Drawing.Size(260, 126);
			this.optionPropertyGrid.TabIndex = 5;
			this.optionPropertyGrid.ToolbarVisible = false;
			// 
			// BindingSource1
			// 
			this.bindingSource.DataSource = typeof(TextDemo.option.OptionFolderViewModel);
			// 
			// frmOption
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(308, 248);
			this.Controls.Add(this.optionPropertyGrid);
			this.Controls.Add(this.btnFolderSelect);
			this.Controls.Add(this.codeFolderLabel);
			this.Controls.Add(this.txtCodeFolder);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnApply);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmOption";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "オプション";
			this.Shown += new System.EventHandler(this.OnShown);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
