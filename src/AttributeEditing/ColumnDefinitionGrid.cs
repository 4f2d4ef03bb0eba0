/*
 * A WinForms grid that shows a list of ParameterModel records as rows with four columns (No, data
 * type, physical name and logical name) and reads the user's edits back into new ParameterModel
 * objects. ShowRecords sets up the columns and layout and then calls FillRows, which clears the
 * grid and adds one row per record. ReadRecords later turns every row except the new-row
 * placeholder into a model. Event handlers wired in InitializeComponent keep the rows consistent
 * while the user edits: they renumber the No column after a delete, pass the data type through a
 * converter, fill in an empty data type and switch the IME for the logical-name column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace AttributeEditing
{
    /// <summary>
    /// カラム情報を表示するDGVのクラス
    /// </summary>
    public class ColumnDefinitionGrid : ReorderableDataGrid
    {
        #region プロパティ

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColumnDefinitionGrid()
        {
            // Wires the context menu and the CellEndEdit, CellEnter and RowLeave handlers, so
            // every instance edits the same way before any data is loaded.
            this.InitializeComponent();
        }

        /// <summary>
        /// データを設定する。
        /// </summary>
        /// <param name="parameters"></param>
        public void ShowRecords(List<Model.ParameterModel> parameters) {

            // The columns are added on each call, and the code below reaches them by position (0
            // to 3), so this order must match the cell indexes used in FillRows, ReadRecords and
            // the handlers.
            this.Columns.Add("No", "No");
            this.Columns.Add("データ型", "データ型");
            this.Columns.Add("物理名", "物理名");
            this.Columns.Add("論理名", "論理名");
            this.RowHeadersVisible = true;
            this.AllowUserToAddRows = true;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MultiSelect = false;
            // Narrows the row header by 15 pixels from its current width.
            this.RowHeadersWidth -= 15;
            this.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Columns[0].ReadOnly = true;
            this.Columns[0].Width = 30;
            this.Columns[1].Width = 70;
            this.Columns[2].Width = 95;
            this.Columns[3].Width = 95;
            this.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

            // Column 3 holds the logical name.
            this.FillRows(parameters);

            // Rows.Count includes the new-row placeholder, which is left out, so the last loaded
            // record is selected and an empty list selects nothing.
            int count = Rows.Count - 1;
            if (0 < count)
            {
                // With three records, Rows.Count is 4, count is 3, and row 2 (the third record) is
                // selected.
                this.Rows[count - 1].Selected = true;
            }
        }

        /// <summary>
        /// 行データを設定する。
        /// </summary>
        /// <param name="parameters"></param>
        public void FillRows(List<Model.ParameterModel> parameters) {
            try
            {
                // A null list returns before the existing rows are cleared, so the grid keeps what
                // it showed before; the finally block still runs.
                if (parameters == null)
                {
                    return;
                }

                //行を全てクリアする。
                base.ClearRows();

                // The base row-added handling is turned off while records are loaded in bulk and
                // turned back on in finally, even if adding a row throws.
                this.DetachRowAddedHandler();
                foreach (Model.ParameterModel parameter in parameters)
                {
                    //行を追加。
                    this.Rows.Add(new object[] {this.Rows.Count.ToString(),
                                       parameter.TypeName, parameter.ParamName, parameter.LogicalName });

                }
            }
            finally
            {
                this.AttachRowAddedHandler();
            }
        }

        /// <summary>
        /// CellEnterイベントハンドラを解除する。
        /// </summary>
        public void UnhookCellEnter()
        {
            // Removes the handler that switches the IME per column, so entering the logical-name
            // cell no longer turns on Hiragana input.
            this.CellEnter -= new DataGridViewCellEventHandler(this.ColumnDefinitionGrid_CellEnter);
        }

        /// <summary>
        /// データを取得する。
        /// </summary>
        /// <returns></returns>
        public List<Model.ParameterModel> ReadRecords()
        {
            List<Model.ParameterModel> records = new List<Model.ParameterModel>();

            Model.ParameterModel parameter = null;
            foreach (DataGridViewRow row in this.Rows)
            {
                // The new-row placeholder is skipped, so an empty grid yields an empty list rather
                // than one blank record.
                if (!row.IsNewRow)
                {
                    parameter = new Model.ParameterModel();
                    // EditedFormattedValue is read instead of Value, so text still being typed in
                    // a cell is included; the No column is not read back, because numbering comes
                    // from row order.
                    parameter.TypeName = Convert.ToString(row.Cells[1].EditedFormattedValue);
                    parameter.ParamName = Convert.ToString(row.Cells[2].EditedFormattedValue);
                    parameter.LogicalName = Convert.ToString(row.Cells[3].EditedFormattedValue);

                    records.Add(parameter);
                }
            }

            return records;
        }

        /// <summary>
        /// 削除イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteMenuItem_Click(object sender, System.EventArgs e)
        {
            // Row indexes come first from the selected cells and, if there are none, from the
            // selected rows.
            List<int> intList = this.GetSelectedCellRowIndexes();
            if (intList.Count == 0)
            {
                intList = this.GetSelectedRowIndexes();
            }
            //削除処理
            foreach (int colIndex in intList)
            {
                //行が新規行の場合は削除しない。
                if (!this.Rows[colIndex].IsNewRow)
                {
                    this.Rows.RemoveAt(colIndex);
                }
            }
            //行Noの振り直し
            int i = 0;
            // j is fixed before the loop at the row count minus the placeholder. For example,
            // three data rows plus the placeholder give j = 3, and rows 0 to 2 get "1" to "3".
            for (int j = this.Rows.Count - 1; i < j; i++)
            {
                this.Rows[i].Cells[0].Value = (i + 1).ToString();
            }
        }

        /// <summary>
        /// CellEndEditイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnDefinitionGrid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Only the data-type column (index 1) is processed; edits in other columns are left as
            // typed.
            if (e.ColumnIndex == 1)
            {
                //データ型名を取得する。
                if (this.nameConverter != null)
                {
                    string dataType = System.Convert.ToString(this[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                    string converted = this.nameConverter.Map(dataType);
                    // When a converter is set, the typed type name is replaced with what Map
                    // returns; when none is set, the typed text stays.
                    this[e.ColumnIndex, e.RowIndex].Value = converted;
                }
            }
        }

        /// <summary>
        /// 各セルフォーカス時、IMEの設定を行う。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnDefinitionGrid_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row, which has no cell to edit, so the IME is
            // left unchanged.
            if (e.RowIndex != -1)
            {
                //論理名は日本語入力。
                if (e.ColumnIndex == 3)
                {
                    this.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
                }
                else
                {
                    this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
                }
            }
        }

        /// <summary>
        /// DataGridViewのCellから行が抜ける時のイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColumnDefinitionGrid_RowLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The placeholder row is skipped, so leaving it does not turn it into a real row with
            // a default type.
            if (!this.Rows[e.RowIndex].IsNewRow)
            {
                //データ型名の値が無い場合（新規行以外）
                if (this.Rows[e.RowIndex].Cells[1].Value == null ||
                    System.Convert.ToString(this.Rows[e.RowIndex].Cells[1].Value) == "")
                {
                    // A non-new row that is left with its data type empty, whether null or "",
                    // gets "string", so ReadRecords never returns an empty type for such a row.
                    this.Rows[e.RowIndex].Cells[1].Value = "string";
                }
            }
        }

        /// <summary>
        /// リソースを破棄します。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it also frees the menu; the check
            // covers the case where it was never created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Container created in InitializeComponent that owns the context menu and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Menu that holds the delete item, whose Click handler removes rows and renumbers the
        /// rest.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容
        /// をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItem1
            // 
            this.deleteMenuItem.Name = "toolStripMenuItem1";
            this.deleteMenuItem.Size = new System.Drawing.Size(100, 22);
            this.deleteMenuItem.Text = "削除";
            this.deleteMenuItem.Click += new System.EventHandler(this.DeleteMenuItem_Click);
            // 
            // ColumnDefinitionGrid
            // 
            this.RowTemplate.Height = 21;
            this.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ColumnDefinitionGrid_CellEndEdit);
            this.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ColumnDefinitionGrid_CellEnter);
            this.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.ColumnDefinitionGrid_RowLeave);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
