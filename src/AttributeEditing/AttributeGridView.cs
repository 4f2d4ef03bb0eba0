/*
 * Grid for editing PropertyModel entries in nine fixed columns: number, access, type, physical
 * name, logical name, initial value, Set and Get checkboxes, and modifiers. It builds on
 * ReorderableDataGrid for row moves, numbering and change events. LoadFromDefinition builds the
 * columns and fills rows through ShowItems, AddItem appends one row, and ReadRecords turns the
 * rows back into models. While code adds rows, the handlers meant for rows the user commits
 * through the new-row placeholder are detached, then re-attached in finally blocks. Other events
 * fill row defaults, convert typed type names and report the selected row's modifiers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Model;
using Comments;

namespace AttributeEditing
{
	public class AttributeGridView
	: ReorderableDataGrid
	{
		private System.ComponentModel.IContainer components = null;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem toolStripMenuItem1;

		public AttributeGridView()
		{
			// The base constructor has already set its own context menu, so the menu set here
			// replaces it and right-click delete goes to DeleteSelectedRows.
			InitializeComponent();
		}

		/// <summary>
		/// Columns are appended, so indexes 0 to 8 here and in ReadRecords hold only when the grid
		/// starts with no columns. SetDefaultFlags stays off for the whole build, so loaded rows
		/// keep their stored Set/Get values.
		/// </summary>
		public void LoadFromDefinition(BoxShape definition)
		{
			try
			{
				{
					// 追加イベント無効
					RowsAdded -= new DataGridViewRowsAddedEventHandler(SetDefaultFlags);
				}


				{
					Columns.Add("No", "No");
					DataGridViewComboBoxColumn accessColumn = new DataGridViewComboBoxColumn();
					accessColumn.Name = "識別子";
						accessColumn.Items.Add("+");
						accessColumn.Items.Add("-");
						accessColumn.Items.Add("#");
						accessColumn.Items.Add("~");
						accessColumn.Items.Add("# ~");
					Columns.Add(accessColumn);

					Columns.Add("DataType", "データ型");
					Columns.Add("Butsuri", "物理名");
					Columns.Add("Ronri", "論理名");
					Columns.Add("InitValue", "初期値");

					// Set
					DataGridViewCheckBoxColumn checkBoxColumn1 = new DataGridViewCheckBoxColumn();
					checkBoxColumn1.HeaderText = "Set";
					Columns.Add(checkBoxColumn1);

					// Get
					checkBoxColumn1 = new DataGridViewCheckBoxColumn();
					checkBoxColumn1.HeaderText = "Get";
					Columns.Add(checkBoxColumn1);

					// Modifiers
					Columns.Add("Modifiers", "修飾子");
				}

				RowHeadersVisible = true;
				AllowUserToAddRows = true;
				SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				MultiSelect = true;
				RowHeadersWidth -= 15;

				Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				Columns[0].Resizable = DataGridViewTriState.False;
				Columns[1].Resizable = DataGridViewTriState.False;
				Columns[6].Resizable = DataGridViewTriState.False;
				Columns[7].Resizable = DataGridViewTriState.False;

				Columns[0].Width = 30;
				Columns[1].Width = 50;
				Columns[6].Width = 45;
				Columns[7].Width = 45;
				Columns[8].Width = 200;

				// Sorting is off on all nine columns, so row order changes only through the base
				// class's move methods, which keep the number column in place.
				Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
				Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
				Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
				Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
				Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
				Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
				Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
				Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;
				Columns[8].SortMode = DataGridViewColumnSortMode.NotSortable;

				// 列幅を設定
				SetColumnWidths(definition.PropertyColumnLength);

				ShowItems(definition.Properties);

				// 行を選択
				if(definition.Properties != null && definition.Properties.Count != 0)
				{
					// With no properties, index -1 and an empty string give listeners an empty
					// flag list.
					NotifySelectionChanged(0, definition.Properties[0].Modifiers);
				}
				else
				{
					NotifySelectionChanged(-1, "");
				}
			}
			finally
			{
				// 追加イベント有効
				RowsAdded += new DataGridViewRowsAddedEventHandler(SetDefaultFlags);
			}
		}

		/// <summary>
		/// 表示
		/// </summary>
		public void ShowItems(List<PropertyModel> items)
		{
			// ClearRows leaves NumberAddedRow attached, so it is detached again here; otherwise
			// each added row would renumber the row above it. SelectionChanged is also off while
			// filling. SetDefaultFlags stays attached unless LoadFromDefinition made the call.
			try
			{
				base.ClearRows();
				this.DetachRowAddedHandler();

				{
					// 行の選択時イベント無効
					SelectionChanged -= new EventHandler(NotifyCurrentModifiers);
				}

				// Each row's number is Rows.Count before the add, which with the new-row
				// placeholder present gives 1, 2, 3 and so on. A null list shows no rows.
				foreach(PropertyModel item in items ?? new List<PropertyModel>())
				{
					Rows.Add( new object[]{
						Rows.Count.ToString(),
						item.Access,
						item.PropertyType,
						item.PropertyName,
						item.LogicalName,
						item.InitialValue,
						item.HasSetter,
						item.HasGetter,
						item.Modifiers
						}
					);
				}
			}
			finally
			{
				this.AttachRowAddedHandler();

				// 行の選択時イベント有効
				SelectionChanged += new EventHandler(NotifyCurrentModifiers);
			}
		}

		/// <summary>
		/// Both add handlers are off, so the stored Set/Get values survive. The number is
		/// Rows.Count, placeholder included: three rows plus the placeholder give "4".
		/// </summary>
		public void AddItem(PropertyModel item)
		{
			try
			{
				this.DetachRowAddedHandler();
				RowsAdded -= new DataGridViewRowsAddedEventHandler(SetDefaultFlags);

				Rows.Add( new object[]{
					Rows.Count.ToString(),
					item.Access,
					item.PropertyType,
					item.PropertyName,
					item.LogicalName,
					item.InitialValue,
					item.HasSetter,
					item.HasGetter,
					item.Modifiers
					}
				);
			}
			finally
			{
				this.AttachRowAddedHandler();
				RowsAdded += new DataGridViewRowsAddedEventHandler(SetDefaultFlags);
			}
		}
		/// <summary>
		///	表からデータを取得
		/// </summary>
		/// <returns></returns>
		public List<PropertyModel> ReadRecords()
		{
			// EditedFormattedValue includes text still being edited. The placeholder is skipped,
			// column 0 is not read, and an empty type becomes "string", the same default
			// ApplyRowDefaults writes.
			List<PropertyModel> items = new List<PropertyModel>();

			PropertyModel item = null;
			for(int count=Rows.Count, rowIndex=0; rowIndex<count; rowIndex++)
			{
				if(!Rows[rowIndex].IsNewRow)
				{
					item = new PropertyModel();
					item.Access = Convert.ToString(Rows[rowIndex].Cells[1].EditedFormattedValue);
					item.PropertyType = Convert.ToString(Rows[rowIndex].Cells[2].EditedFormattedValue);
					if(item.PropertyType == "")
					{
						item.PropertyType = "string";
					}
					item.PropertyName = Convert.ToString(Rows[rowIndex].Cells[3].EditedFormattedValue);
					item.LogicalName = Convert.ToString(Rows[rowIndex].Cells[4].EditedFormattedValue);
					item.InitialValue = Convert.ToString(Rows[rowIndex].Cells[5].EditedFormattedValue);
					item.HasSetter = Convert.ToBoolean(Rows[rowIndex].Cells[6].EditedFormattedValue);
					item.HasGetter = Convert.ToBoolean(Rows[rowIndex].Cells[7].EditedFormattedValue);
					item.Modifiers = Convert.ToString(Rows[rowIndex].Cells[8].EditedFormattedValue);

					items.Add(item);
				}
			}

			return items;
		}

		#region UI event
		/// <summary>
		/// メニュー - 削除
		/// </summary>
		private void DeleteSelectedRows(object sender,EventArgs e)
		{
			// Rows of selected cells come first, and whole selected rows are the fallback; both
			// lists are ascending with no duplicates.
			List<int> indexes = GetSelectedCellRowIndexes();
			if(indexes.Count == 0)
			{
				indexes = GetSelectedRowIndexes();
			}

			// Removing from the highest index down keeps the indexes still to be removed pointing
			// at the same rows.
			for(int i=indexes.Count-1; i>=0; i--) 
			{
				if(!Rows[indexes[i]].IsNewRow)
				{
					Rows.RemoveAt(indexes[i]);
				}
			}

			// 行番号振り直し
			{
				int number = 0;
				// The loop stops before the last row, the placeholder, and gives the other rows 1,
				// 2, 3 in display order.
				for(int count=Rows.Count-1, rowIndex=0; rowIndex<count; rowIndex++)
				{
					Rows[rowIndex].Cells[0].Value = (number+1).ToString();
					number++;
				}
			}
		}

		/// <summary>
		///	識別子のコンボボックス対応
		/// </summary>
		private void ShowAccessDropDown(object sender,DataGridViewCellEventArgs e)
		{
			// A single click on the access column starts editing and drops the list open. The
			// as-cast gives null when no combo editor is showing.
			if(e.ColumnIndex == 1)
			{
				BeginEdit(false);
				
				DataGridViewComboBoxEditingControl comboBox = this.EditingControl as DataGridViewComboBoxEditingControl;
				if (comboBox != null)
				{
					comboBox.DroppedDown = true;
				}
			}
		}
		/// <summary>
		/// 行追加
		/// </summary>
		private void SetDefaultFlags(object sender,DataGridViewRowsAddedEventArgs e)
		{
			// When the user commits the placeholder, the event reports the fresh placeholder. At
			// index 2, typing adds a new one at 3, so row 2 gets Set and Get checked. A grid with
			// only the placeholder is left alone. RowAppended gets the unclamped index.
			int idx = e.RowIndex - 1;
			if(idx < 0)
			{
				idx = 0;
			}
			if(Rows[0].IsNewRow)
			{
				return;
			}
			Rows[idx].Cells[6].Value = true;
			Rows[idx].Cells[7].Value = true;

			NotifyRowAdded(e.RowIndex-1);
		}
		/// <summary>
		///	データ型の日本語を変換 
		/// </summary>
		private void ConvertTypeName(object sender, DataGridViewCellEventArgs e)
		{
			// With no mapper, for a language CreateStrategy does not list, the typed text stays as
			// it is.
			if(e.ColumnIndex == 2 && nameConverter != null)
			{
				string beforStr = Convert.ToString(this[e.ColumnIndex,
				e.RowIndex].EditedFormattedValue);
				string afterStr = nameConverter.Map(beforStr);
				this[e.ColumnIndex,e.RowIndex].Value = afterStr;
			}
		}
		/// <summary>
		/// セル選択でIMEをON
		/// </summary>
		private void SwitchImeMode(object sender, DataGridViewCellEventArgs e)
		{
			// Header events carry row -1 and leave the IME setting unchanged.
			if(e.RowIndex == -1)
			{
				return;
			}

			if(e.ColumnIndex == 4)
			{
				// Switches the IME to Hiragana on the logical-name column; other columns leave
				// the IME alone.
				ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			}
			else
			{
				ImeMode = System.Windows.Forms.ImeMode.NoControl;
			}
		}
		/// <summary>
		///	フォーカス離脱
		/// </summary>
		private void ApplyRowDefaults(object sender, DataGridViewCellEventArgs e)
		{
			if(Rows[e.RowIndex].IsNewRow)
			{
				return;
			}

			// Access defaults only when null; type defaults when null or empty.
			if(Rows[e.RowIndex].Cells[1].Value == null)
			{
				Rows[e.RowIndex].Cells[1].Value = "+";
			}

			if(Rows[e.RowIndex].Cells[2].Value == null || Rows[e.RowIndex].Cells[2].Value.ToString() == "")
			{
				Rows[e.RowIndex].Cells[2].Value = "string";
			}
		}

		/// <summary>
		/// 選択変更
		/// </summary>
		private void NotifyCurrentModifiers(object sender, EventArgs e)
		{
			// Only the first entry of SelectedRows is reported. The placeholder reports -1, and a
			// null modifiers cell becomes an empty flag list.
			if(SelectedRows == null || SelectedRows.Count == 0)
			{
				return;
			}

			int idx = SelectedRows[0].Index;

			if(Rows[idx].IsNewRow)
			{
				NotifySelectionChanged(-1, "");
				return;
			}
			
			string desc = (string)Rows[idx].Cells[8].Value;
				
			NotifySelectionChanged(idx, desc);
		}
		#endregion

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
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem1});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
			this.toolStripMenuItem1.Text = "削除";
			this.toolStripMenuItem1.Click += new EventHandler(this.DeleteSelectedRows);
			// 
			// paramGridView
			// 
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.RowTemplate.Height = 21;
			this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.CellClick += new DataGridViewCellEventHandler(this.ShowAccessDropDown);
			this.CellEndEdit += new DataGridViewCellEventHandler(this.ConvertTypeName);
			this.CellEnter += new DataGridViewCellEventHandler(this.SwitchImeMode);
			this.RowLeave += new DataGridViewCellEventHandler(this.ApplyRowDefaults);
			this.RowsAdded += new DataGridViewRowsAddedEventHandler(this.SetDefaultFlags);
			this.SelectionChanged += new EventHandler(this.NotifyCurrentModifiers);
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

    #endregion

    }
}
