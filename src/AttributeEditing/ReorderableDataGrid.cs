/*
 * DataGridView base for tables whose column 0 holds a 1-based row number and whose last row is the
 * new-row placeholder. Rows move by swapping the values of every column except the number, so
 * numbers stay in order while data moves; moves work on whole selected rows, or else on the rows
 * of selected cells. NumberAddedRow numbers rows the user commits through the placeholder, and
 * subclasses detach it around rows they add from code. The class also holds a type-name mapper
 * chosen by output language, saves and restores column widths as a comma list, raises selection
 * and row-added events, and adjusts Backspace, Ctrl+V and Ctrl+C.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Preferences;
using TypeNames.Mapping;

namespace AttributeEditing
{
	public class ReorderableDataGrid
	: DataGridView
	{
		/// <summary>
		/// 選択された識別子の文字列を持つ配列
		/// </summary>
		public delegate void SelectionChangedHandler(int index,List<string> lstFlag);
		/// <summary>
		/// 行が追加された時のイベント
		/// </summary>
		public delegate void RowAddedHandler(int index);

		#region members
		/// <summary>
		/// 変換したり、補完したりするのに必要
		/// </summary>
		protected TypeNameMapper nameConverter;
		/// <summary>
		/// 入力のレイジーイベントで必要
		/// </summary>
		private DataGridViewTextBoxEditingControl editingTextBox;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem tsMenuDelete;
		#endregion

		#region event
		/// <summary>
		/// Raised by NotifySelectionChanged with a row index, -1 for none, and that row's modifiers
		/// split on commas.
		/// </summary>
		public event SelectionChangedHandler SelectionSnapshotChanged;
		/// <summary>
		/// Raised by NotifyRowAdded with whatever index the caller passes.
		/// </summary>
		public event RowAddedHandler RowAppended;
		#endregion

		public ReorderableDataGrid()
		{
			InitializeComponent();
			// A subclass's InitializeComponent runs after this and can replace this menu, as
			// AttributeGridView does.
			ContextMenuStrip = contextMenuStrip1;
			// The mapper follows the application language setting until SetNameStrategy replaces
			// it.
			nameConverter = CreateStrategy(AppSettings.Language);
		}

		public void SetNameStrategy(OutputLanguage.Kind language)
		{
			nameConverter = CreateStrategy(language);
		}

		/// <summary>
		/// 言語に応じた型名の変換を生成
		/// </summary>
		protected TypeNameMapper CreateStrategy(OutputLanguage.Kind language)
		{
			// Kinds not listed here return null, and ConvertTypeName checks for that before
			// mapping.
			TypeNameMapper mapper = null;

			if(language == OutputLanguage.Kind.Cpp)
			{
				mapper = new CppTypeMapper();
			}
			else if(language == OutputLanguage.Kind.CppString)
			{
				mapper = new CppStringTypeMapper();
			}
			else if(language == OutputLanguage.Kind.General)
			{
				mapper = new GeneralTypeMapper();
			}
			else if(language == OutputLanguage.Kind.Java)
			{
				mapper = new JavaTypeMapper();
			}
			else if(language == OutputLanguage.Kind.Vba)
			{
				mapper = new VbaTypeMapper();
			}
			else if(language == OutputLanguage.Kind.VbScript)
			{
				mapper = new VbScriptTypeMapper();
			}

			return mapper;
		}

		/// <summary>
		///	選択行を１つ上にする
		/// </summary>
		public void MoveUp()
		{
			// Whole selected rows are tried first. When they move nothing, because none are
			// selected or the top row is among them, the rows of selected cells are used instead.
			if(!MoveSelectedRowsUp())
			{
				MoveSelectedCellRowsUp();
			}
		}

		/// <summary>
		/// 行のスワップ
		/// </summary>
		/// <returns></returns>
		private bool MoveSelectedRowsUp()
		{
			bool moved = false;

			if((SelectedRows == null) || (SelectedRows.Count == 0))
			{
				return moved;
			}

			// 選択行を取得
			List<int> indexes = GetSelectedRowIndexes();
			// The list is ascending, so a 0 at the front means the top row is selected and the
			// whole block stays put.
			if(indexes[0] == 0)
			{
				return moved;
			}

			object buf = null;

			moved = true;

			// 上へ移動
			foreach(int idx in indexes)
			{
				// Walking top-down keeps a block in order: with rows 2 and 3 selected, their data
				// ends at 1 and 2 and old row 1 ends at 3. Column 0 is skipped so numbers stay
				// put, and the selection follows the data.
				Rows[idx].Selected = false;
				Rows[idx-1].Selected = true;

				for(int i=Columns.Count, j=1; j<i; j++)
				{
					buf = Rows[idx-1].Cells[j].Value;
					Rows[idx-1].Cells[j].Value = Rows[idx].Cells[j].Value;
					Rows[idx].Cells[j].Value = buf;
				}
			}

			return moved;
		}

		/// <summary>
		/// 行のスワップ
		/// </summary>
		/// <returns></returns>
		private void MoveSelectedCellRowsUp()
		{
			if((SelectedCells == null) || (SelectedCells.Count == 0))
			{
				return;
			}

			// 選択行を取得
			List<int> indexes = GetSelectedCellRowIndexes();
			// Same steps as MoveSelectedRowsUp, driven by the rows of selected cells, with no
			// result returned.
			if(indexes[0] == 0)
			{
				return;
			}

			object buf = null;

			// 上へ移動
			foreach(int idx in indexes)
			{
				Rows[idx].Selected = false;
				Rows[idx-1].Selected = true;

				for(int i=Columns.Count, j=1; j<i; j++)
				{
					buf = Rows[idx-1].Cells[j].Value;
					Rows[idx-1].Cells[j].Value = Rows[idx].Cells[j].Value;
					Rows[idx].Cells[j].Value = buf;
				}
			}
		}

		/// <summary>
		///	選択行一つ下にする
		/// </summary>
		public void MoveDown()
		{
			if(!MoveSelectedRowsDown())
			{
				MoveSelectedCellRowsDown();
			}
		}

		private bool MoveSelectedRowsDown()
		{
			// Works like MoveSelectedRowsUp toward the bottom and needs the placeholder to be the
			// last row.
			bool moved = false;

			if((SelectedRows == null) || (SelectedRows.Count == 0))
			{
				return moved;
			}

			// 選択行を取得
			List<int> indexes = GetSelectedRowIndexes();

			// 表示行（選択順ではなく一番下の選択行）
			int lastIndex = indexes[indexes.Count-1];

			// Add行を含めた行数
			int rowCount = Rows.Count;

			// Add行の直前
			if(lastIndex >= (rowCount-2))
			{
				// Rows.Count - 1 is the placeholder and Rows.Count - 2 the last real row: with
				// four real rows plus the placeholder, a block ending at index 3 cannot move.
				return moved;
			}

			object buf = null;

			moved = true;

			// 下へ移動（下の行から動かすので、まとまった行の並びが崩れない）
			indexes.Reverse();
			foreach(int idx in indexes)
			{
				Rows[idx].Selected = false;
				Rows[idx+1].Selected = true;

				for(int i=Columns.Count, j=1; j<i; j++)
				{
					buf = Rows[idx+1].Cells[j].Value;
					Rows[idx+1].Cells[j].Value = Rows[idx].Cells[j].Value;
					Rows[idx].Cells[j].Value = buf;
				}
			}

			return moved;
		}

		private void MoveSelectedCellRowsDown()
		{
			// Cell-based version of MoveSelectedRowsDown, with the same bottom limit.
			if((SelectedCells == null) || (SelectedCells.Count == 0))
			{
				return;
			}

			// 選択行を取得
			List<int> indexes = GetSelectedCellRowIndexes();

			// 表示行（選択順ではなく一番下の選択行）
			int lastIndex = indexes[indexes.Count-1];

			// Add行を含めた行数
			int rowCount = Rows.Count;

			// Add行の直前
			if(lastIndex >= (rowCount-2))
			{
				return;
			}

			object buf = null;

			// 下へ移動（下の行から動かすので、まとまった行の並びが崩れない）
			indexes.Reverse();
			foreach(int idx in indexes)
			{
				Rows[idx].Selected = false;
				Rows[idx+1].Selected = true;

				for(int i=Columns.Count, j=1; j<i; j++)
				{
					buf = Rows[idx+1].Cells[j].Value;
					Rows[idx+1].Cells[j].Value = Rows[idx].Cells[j].Value;
					Rows[idx].Cells[j].Value = buf;
				}
			}
		}

		protected List<int> GetSelectedRowIndexes()
		{
			// A SortedList keyed by row index removes duplicates and sorts, so the result is
			// ascending whatever the selection order. An empty selection gives an empty list.
			SortedList<int, int> sorted = new SortedList<int, int>();

			// 重複を取り除く
			int count = SelectedRows.Count;
			for(int idx=0; idx<count; idx++)
			{
				DataGridViewRow cell = SelectedRows[idx];
				if(!sorted.ContainsKey(cell.Index))
				{
					sorted.Add(cell.Index,cell.Index);
				}
			}

			List<int> indexes = new List<int>();

			// セルは選択順番で返却されるので振り分ける
			foreach(int value in sorted.Keys)
			{
				indexes.Add(value);
			}

			return indexes;
		}
		protected List<int> GetSelectedCellRowIndexes()
		{
			// Same as for rows: a full-row selection of rows 4 and 1 across nine columns yields
			// [1, 4].
			SortedList<int, int> sorted = new SortedList<int, int>();

			// 重複を取り除く
			int count = SelectedCells.Count;
			for(int idx=0; idx<count; idx++)
			{
				DataGridViewCell cell = SelectedCells[idx];
				if(!sorted.ContainsKey(cell.RowIndex))
				{
					sorted.Add(cell.RowIndex, cell.RowIndex);
				}
			}

			List<int> indexes = new List<int>();

			// セルは選択順番で返却されるので振り分ける
			foreach(int value in sorted.Keys)
			{
				indexes.Add(value);
			}

			return indexes;
		}

		/// <summary>
		/// 行追加時の番号を不検出
		/// </summary>
		public void DetachRowAddedHandler()
		{
			// Removing is a no-op when the handler is not attached, but each AttachRowAddedHandler
			// adds one more subscription. Attach only after a detach, or NumberAddedRow runs twice
			// per add.
			RowsAdded -= new DataGridViewRowsAddedEventHandler(this.NumberAddedRow);
		}

		/// <summary>
		/// 行追加時に番号をふる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NumberAddedRow(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// On a user commit, a new placeholder appears at e.RowIndex, so the committed row is
			// e.RowIndex - 1 and gets Rows.Count - 1. With rows 0 and 1 filled, typing in row 2
			// adds a placeholder at 3 and row 2 gets "3". It returns while the first row is the
			// placeholder.
			int idx = e.RowIndex-1;
			if(idx < 0)
			{
				idx = 0;
			}
			if(Rows[0].IsNewRow)
			{
				return;
			}
			Rows[idx].Cells[0].Value = (Rows.Count-1).ToString();
		}

		/// <summary>
		/// 行追加時の番号を検出
		/// </summary>
		public void AttachRowAddedHandler()
		{
			RowsAdded += new DataGridViewRowsAddedEventHandler(this.NumberAddedRow);
		}

		/// <summary>
		///	リフレッシュ
		/// </summary>
		public void ClearRows()
		{
			// The handler is off during the clear and back on afterward, so a single existing
			// subscription stays single.
			RowsAdded -= new DataGridViewRowsAddedEventHandler(this.NumberAddedRow);
			this.Rows.Clear();
			RowsAdded += new DataGridViewRowsAddedEventHandler(this.NumberAddedRow);
		}

		/// <summary>
		///	レイジーイベント
		/// </summary>
		private void BeginEditOnDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// フォーカス直接 起動
			this.BeginEdit(false);
		}

		/// <summary>
		/// キープレスでデータ型イベントを破棄
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HandleGridKeyDown(object sender, KeyEventArgs e)
		{
			// BACK実行で、Deleteイベント破棄するため
			if(e.KeyCode == Keys.Back)
			{
				// Backspace empties the current cell and starts editing it without selecting its
				// text.
				int i = this.CurrentCell.ColumnIndex;
				int j = this.CurrentCell.RowIndex;
				this[i,j].Value = "";
				this.BeginEdit(false);
				return;
			}

			// Ctrl+Vコピペで型補完を防ぐケース
			if(e.Control && e.KeyCode == Keys.V)
			{
				// BeginEdit raises EditingControlShowing first, and HookEditingControl stores the
				// text-box editor there, so the clipboard text goes into the editor just opened.
				int idx = this.CurrentCell.ColumnIndex;
				int idxRow = this.CurrentCell.RowIndex;
				string text = Clipboard.GetText();
				this.BeginEdit(false);

				if(editingTextBox != null)
				{
					editingTextBox.Text = text;
				}
			}
		}

		/// <summary>
		///	削除メニュー
		/// </summary>
		private void DeleteRows(object sender, EventArgs e)
		{
			// Bound to this class's own delete menu; the placeholder row is never removed.
			foreach(DataGridViewRow row in SelectedRows)
			{
				if(!row.IsNewRow)
				{
					Rows.Remove(row);
				}
			}
			
			// 行番号振り直し
			{
				// Only real rows are counted, so numbers run 1, 2, 3 after any deletion.
				int number = 0;
				foreach(DataGridViewRow row in Rows)
				{
					if(!row.IsNewRow)
					{
						number++;
						row.Cells[0].Value = number.ToString();
					}
				}
			}
		}

		/// <summary>
		/// 列幅を取得
		/// </summary>
		public string GetColumnWidths()
		{
			string widths = string.Empty;

			// Starts at column 2, skipping the first two columns; three remaining columns give
			// something like "80,120,90".
			for(int i=Columns.Count,j=2; j<i; j++)
			{
				if(widths == string.Empty)
				{
					widths = Columns[j].Width.ToString();
				}
				else
				{
					widths = widths + "," + Columns[j].Width.ToString();
				}
			}

			return widths;
		}

		/// <summary>
		///	列幅を変更
		/// </summary>
		/// <param name="widths"></param>
		public void SetColumnWidths(string widths)
		{
			// Reads the format GetColumnWidths writes, with value i going to column i + 2. Null or
			// empty changes nothing. The first value that fails to parse or apply ends the loop
			// silently and keeps the widths already set.
			if(string.IsNullOrEmpty(widths))
			{
				return;
			}

			string []values = widths.Split(new char[]{','});
			int count = values.Length;
			try
			{
				for(int idx=0; idx<count; idx++)
				{
					Columns[idx + 2].Width = Convert.ToInt32(values[idx]);
				}
			}
			catch
			{
			}
		}

		public void NotifySelectionChanged(int index, string modifiers)
		{
			// Splits on commas without trimming: "static,final" gives ["static", "final"], while
			// "a, b" keeps the space in " b". Null or empty gives an empty list.
			List<string> flags = new List<string>();

			if(modifiers != null && modifiers != "")
			{
				foreach(string flag in modifiers.Split(new char[]{','}))
				{
					flags.Add(flag);
				}
			}

			if(this.SelectionSnapshotChanged != null)
			{
				this.SelectionSnapshotChanged(index,flags);
			}
		}

		public void NotifyRowAdded(int index)
		{
			if(RowAppended != null)
			{
				RowAppended(index);
			}
		}

		/// <summary>
		/// 右クリックメニューから上を押す
		/// </summary>
		public void MoveRowUp()
		{
			if((SelectedRows == null) || (SelectedRows.Count == 0))
			{
				return;
			}

			// Only the first entry of SelectedRows moves. EditedFormattedValue carries a pending
			// edit along with its row, and RefreshEdit then reloads the open editor from the
			// swapped value.
			int idx = SelectedRows[0].Index;
			// 上限行
			if(idx == 0)
			{
				return;
			}
			object buf = null;
			int i = Columns.Count;
			// ID列は除外
			for(int j=1; j<i; j++)
			{
				buf = Rows[idx].Cells[j].EditedFormattedValue;
				Rows[idx].Cells[j].Value = Rows[idx-1].Cells[j].EditedFormattedValue;
				Rows[idx-1].Cells[j].Value = buf;
			}
			RefreshEdit();
			Rows[idx].Selected = false;
			Rows[idx-1].Selected = true;
		}
		public void MoveRowDown()
		{
			if((SelectedRows == null) || (SelectedRows.Count == 0))
			{
				return;
			}

			// The same swap toward the row below; with five real rows plus the placeholder, index
			// 4 is the lowest row that cannot move.
			int idx = SelectedRows[0].Index;
			// 下限行（Add行を選んでいる時も動かさない）
			if(idx >= Rows.Count-2)
			{
				return;
			}
			object buf = null;
			int i = Columns.Count;
			// ID列は除外
			for(int j=1; j<i; j++)
			{
				buf = Rows[idx].Cells[j].EditedFormattedValue;
				Rows[idx].Cells[j].Value = Rows[idx+1].Cells[j].EditedFormattedValue;
				Rows[idx+1].Cells[j].Value = buf;
			}
			RefreshEdit();
			Rows[idx+1].Selected = true;
			Rows[idx].Selected = false;
		}

		/// <summary>
		/// 型補完込みのデータグリッドで入力のレイジーイベント時に実行
		/// </summary>
		private void HookEditingControl(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if(e.Control is DataGridViewTextBoxEditingControl)
			{
				// The -= before += keeps a single PreviewKeyDown subscription if the grid hands
				// out the same editor again.
				editingTextBox = (DataGridViewTextBoxEditingControl)e.Control;
				editingTextBox.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.KeepCopyShortcut);
				editingTextBox.PreviewKeyDown += new PreviewKeyDownEventHandler(this.KeepCopyShortcut);

				return;
			}
		}

		/// <summary>
		///	ctrl+cを指定で型補完防ぐ
		/// </summary>
		private void KeepCopyShortcut(object sender, PreviewKeyDownEventArgs e)
		{
			// Marking Ctrl+C as an input key lets the editing text box handle it itself instead of
			// the grid preprocessing it.
			if (e.Control && e.KeyCode == Keys.C)
			{
				e.IsInputKey = true;
			}
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuDelete});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
			// 
			// tsMenuDelete
			// 
			this.tsMenuDelete.Name = "tsMenuDelete";
			this.tsMenuDelete.Size = new System.Drawing.Size(100, 22);
			this.tsMenuDelete.Text = "削除";
			this.tsMenuDelete.Click += new System.EventHandler(this.DeleteRows);
			// 
			// paramGridView
			// 
			this.AllowUserToResizeRows = false;
			this.RowTemplate.Height = 21;
			this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.BeginEditOnDoubleClick);
			this.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.HookEditingControl);
			this.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.NumberAddedRow);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleGridKeyDown);
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

    #endregion
	}
}
