/*
 * Dialog that edits a parameter list in a grid and condenses it into a one-line summary. The
 * caller fills the grid with SetItems. Save also closes the dialog with OK; it reads the rows back
 * and builds the summary. After that, GetItems and ParameterSummary return the results. GetItems
 * returns null until Save has been clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Model;
using Preferences;
using AttributeEditing;

namespace ItemSettings
{
	/// <summary>
	///	引数 
	/// </summary>
	public class ParameterSettingForm
	: Form
	{
		private List<ParameterModel> parameters;
		private IContainer components = null;
		string parameterSummary;
		private Button btnSave;
		private Button btnEnd;
		private ColumnDefinitionGrid parameterGrid;

		public string ParameterSummary
		{
			get{return parameterSummary;}
		}

		public ParameterSettingForm()
		{
			InitializeComponent();
			parameterSummary = "";
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
		}

		private void OnFormShown(object sender, EventArgs e)
		{
			parameterGrid.UnhookCellEnter();
		}
		/// <summary>
		///	表に値を設定
		/// </summary>
		/// <param name="items"></param>
		public void SetItems(List<ParameterModel> items)
		{
			parameterGrid.ShowRecords(items);
		}

		/// <summary>
		///	書いてもらった情報をこちらに変更
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSaveClick(object sender, EventArgs e)
		{
			// Each parameter becomes "type label" with trimmed parts, joined by ", ". The text is
			// appended to the current summary, which the constructor sets to empty.
			parameters = parameterGrid.ReadRecords();

			string typeName = "";
			string paramName = "";
			string logicalName = "";
			string label = "";

			foreach(ParameterModel parameter in parameters)
			{
				typeName = "";
				paramName = "";
				logicalName = "";

				if(!string.IsNullOrEmpty(parameter.TypeName))
				{
					typeName = parameter.TypeName.Trim();
				}

				if(!string.IsNullOrEmpty(parameter.ParamName))
				{
					paramName = parameter.ParamName.Trim();
				}
				if(!string.IsNullOrEmpty(parameter.LogicalName))
				{
					logicalName = parameter.LogicalName.Trim();
				}

				label = "";
				// With the physical-name setting on, the name is shown in preference to the
				// logical name; otherwise the logical name comes first.
				if(AppSettings.ClassDiagramButuri)
				{
					if(!string.IsNullOrEmpty(paramName))
					{
						label = paramName;
					}
					else if(!string.IsNullOrEmpty(logicalName))
					{
						label = logicalName;
					}
					else
					{
						label = "";
					}
				}
				else
				{
					if(!string.IsNullOrEmpty(logicalName))
					{
						label = logicalName;
					}
					else if(!string.IsNullOrEmpty(paramName))
					{
						label = paramName;
					}
					else
					{
						label = "";
					}
				}

				// With ClassDiagramButuri on, (int, count, no logical name) and (string, no name,
				// title) give "int count, string title". An empty type still leaves the space
				// before the label.
				if(parameterSummary == "")
				{
					parameterSummary = parameterSummary + typeName + " " + label;
				}
				else
				{
					parameterSummary = parameterSummary + ", " + typeName + " " + label;
				}
			}
		}
		public List<ParameterModel> GetItems()
		{
			return parameters;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSave = new System.Windows.Forms.Button();
			this.btnEnd = new System.Windows.Forms.Button();
			this.parameterGrid = new ColumnDefinitionGrid();
			((System.ComponentModel.ISupportInitialize)(this.parameterGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(12, 283);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(64, 32);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "保存";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.OnSaveClick);
			// 
			// btnEnd
			// 
			this.btnEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEnd.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnEnd.Location = new System.Drawing.Point(82, 284);
			this.btnEnd.Name = "btnEnd";
			this.btnEnd.Size = new System.Drawing.Size(72, 31);
			this.btnEnd.TabIndex = 1;
			this.btnEnd.Text = "閉じる";
			this.btnEnd.UseVisualStyleBackColor = true;
			// 
			// parameterGrid
			// 
			this.parameterGrid.AllowUserToResizeRows = false;
			this.parameterGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.parameterGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.parameterGrid.Location = new System.Drawing.Point(12, 12);
			this.parameterGrid.Name = "paramItemDataGridView1";
			this.parameterGrid.RowTemplate.Height = 21;
			this.parameterGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.parameterGrid.Size = new System.Drawing.Size(400, 262);
			this.parameterGrid.TabIndex = 2;
			// 
			// frmParamSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(424, 324);
			this.Controls.Add(this.parameterGrid);
			this.Controls.Add(this.btnEnd);
			this.Controls.Add(this.btnSave);
			this.Name = "frmParamSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "引数設定画面";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.Shown += new System.EventHandler(this.OnFormShown);
			((System.ComponentModel.ISupportInitialize)(this.parameterGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
