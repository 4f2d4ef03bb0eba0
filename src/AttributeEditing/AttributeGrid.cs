/*
 * Shows a class diagram's member list as an editable grid with seven fixed columns: row number,
 * access symbol combo, data type, physical name, logical name, initial value and modifiers.
 * LoadFromModel builds the columns and fills rows from a BoxShape, and ReadRecords reads them back
 * into new MemberEntry objects by the same column indexes, so both must change together. Rows
 * added by FillRows and AddRow are added with RowsAdded handlers detached, so they do not reach
 * NotifyRowAdded. Selection changes report the selected row index and its modifiers text through
 * NotifySelectionChanged, with -1 and an empty string for the new-row placeholder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Model;
using Comments;

namespace AttributeEditing {
    /// <summary>
    /// クラス図-フィールド定義一覧のクラスです。
    /// </summary>
    public class AttributeGrid : ReorderableDataGrid {
        #region コンストラクタ
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public AttributeGrid() {
            // Creates the context menu and subscribes the cell, row, selection and RowsAdded
            // handlers that the methods below rely on.
            InitializeComponent();
        }
        #endregion      

        #region 公開メソッド
        /// <summary>
        /// フィールド定義一覧を初期化します。
        /// </summary>
        /// <param name="classdiagram">クラス図情報</param>
        public void LoadFromModel(BoxShape classdiagram) {
            // Expects a grid with no columns yet, because columns are appended rather than
            // replaced; the try/finally restores the OnRowsAdded subscription even if setup or
            // filling throws.
            try {
                //ヘッダーを設定
                this.RowsAdded -= new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
                // Column 0 holds a 1-based row number; it is made read-only below and renumbered
                // by OnDeleteClick.
                this.Columns.Add("No", "No");
                // Column 1 is a combo limited to these five access symbols; OnCellClick opens its
                // list on a single click and OnRowLeave fills in "+" when it is null.
                DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
                combo.Name = "識別子"; 
                combo.Items.Add("+");
                combo.Items.Add("-");
                combo.Items.Add("#");
                combo.Items.Add("~");
                combo.Items.Add("# ~");
                Columns.Add(combo);
                // Columns 2 to 6 are plain text; their indexes are what FillRows writes and
                // ReadRecords reads, so inserting a column shifts every index used in this class.
                this.Columns.Add("データ型", "データ型");
                this.Columns.Add("物理名", "物理名");
                this.Columns.Add("論理名", "論理名");
                this.Columns.Add("初期値", "初期値");
                this.Columns.Add("修飾子", "修飾子");
                this.RowHeadersVisible = true;
                // Keeps the trailing user-add row, which ReadRecords, OnDeleteClick, OnRowLeave
                // and OnSelectionChanged all recognise through IsNewRow.
                this.AllowUserToAddRows = true;

                //行単位選択を許可
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.MultiSelect = true;
                    
                // Narrows the row header strip by 15 pixels from its current width.
                this.RowHeadersWidth = this.RowHeadersWidth - 15;

                //行インデックスの「列単位自動リサイズ」を禁止　※手動で幅を調整してくらさい。
                this.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.Columns[0].ReadOnly = true;
                // Neither the number column nor the combo column can be resized by dragging.
                this.Columns[0].Resizable = DataGridViewTriState.False;
                this.Columns[1].Resizable = DataGridViewTriState.False;

                //デフォルトの列幅を狭める
                this.Columns[0].Width = 30;
                this.Columns[1].Width = 50;
                this.Columns[5].Width = 74;
                this.Columns[6].Width = 200;

                //なんかよくわからんがHWNDでハンドルエラーになるのでNotSortableしておく。
                this.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Runs after the fixed defaults above, so any widths it sets from the stored
                // member column lengths replace them.
                this.SetColumnWidths(classdiagram.MemberColumnLength);
                // Filled while OnRowsAdded is still detached, so loading the model does not report
                // added rows.
                this.FillRows(classdiagram.Members);

                // Reports the first member as selected, or -1 with an empty modifiers string when
                // the list is null or empty, the same pair OnSelectionChanged sends for the
                // user-add row.
                if (classdiagram.Members != null && classdiagram.Members.Count != 0) {
                    this.NotifySelectionChanged(0, classdiagram.Members[0].Modifiers);
                } else {
                    this.NotifySelectionChanged(-1, "");
                }
            } finally {
                this.RowsAdded += new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            }
        }

        /// <summary>
        /// フィールド情報を一覧に表示します。
        /// </summary>
        /// <param name="fields">フィールド情報</param>
        private void FillRows(List<MemberEntry> fields) {
            try {
                // The No value written for each entry is Rows.Count before the add; with the
                // user-add row present that count is one higher than the real rows, so an empty
                // grid numbers its first entry 1.
                base.ClearRows();
                // Detaching comes after the clear, so only the adds below run without the base
                // class's row-added handling; the finally reattaches it even if an add throws.
                this.DetachRowAddedHandler();

                // A null list shows no rows.
                foreach (MemberEntry field in fields ?? new List<MemberEntry>()) {
                    // Cell order must match the column order set in LoadFromModel and read back in
                    // ReadRecords.
                    Rows.Add(new object[] { Rows.Count.ToString(), field.AccessSymbol,  field.DataType, field.PhysicalName, field.LogicalName, field.InitialValue, field.Modifiers});
                }
            } finally {
                this.AttachRowAddedHandler();
            }
        }

        /// <summary>
        /// 画面に行情報を追加する。
        /// </summary>
        /// <param name="field">フィールド情報</param>
        public void AddRow(MemberEntry field) {
            try {
                // Both the base row-added handling and OnRowsAdded are detached so a row added
                // from code raises no NotifyRowAdded; the finally reattaches both either way.
                this.DetachRowAddedHandler();

                this.RowsAdded -= new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);

                // Same cell order as FillRows; while the user-add row exists, Rows.Count gives the
                // next number in sequence, e.g. 3 for a grid showing two members.
                Rows.Add(new object[] { Rows.Count.ToString(), field.AccessSymbol, field.DataType, field.PhysicalName, field.LogicalName, field.InitialValue, field.Modifiers });
            } finally {
                this.AttachRowAddedHandler();
                this.RowsAdded += new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            }
        }
        /// <summary>
        /// 保持している情報をオブジェクトにして返します。
        /// </summary>
        /// <returns>クラス図の情報</returns>
        public List<MemberEntry> ReadRecords() {
            // Builds fresh MemberEntry objects from the cells instead of updating the model passed
            // to LoadFromModel, so each call returns a new list.
            List<MemberEntry> fields = new List<MemberEntry>();

            MemberEntry item = null;
            foreach (DataGridViewRow row in Rows) {
                // The user-add row is skipped, so a grid with no real rows returns an empty list.
                if (!row.IsNewRow) {
                    item = new MemberEntry();
                    // EditedFormattedValue includes text still being typed in the current cell,
                    // and Convert.ToString turns a null cell into an empty string, so unfilled
                    // cells come back as "".
                    item.AccessSymbol = Convert.ToString(row.Cells[1].EditedFormattedValue);
                    item.DataType = Convert.ToString(row.Cells[2].EditedFormattedValue);
                    item.PhysicalName = Convert.ToString(row.Cells[3].EditedFormattedValue);
                    item.LogicalName = Convert.ToString(row.Cells[4].EditedFormattedValue);
                    item.InitialValue = Convert.ToString(row.Cells[5].EditedFormattedValue);
                    item.Modifiers = Convert.ToString(row.Cells[6].EditedFormattedValue);

                    fields.Add(item);
                }
            }
            return fields;
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 行選択状態のレコードを削除します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnDeleteClick(object sender, EventArgs e) {
            // Uses the indexes from GetSelectedCellRowIndexes and falls back to
            // GetSelectedRowIndexes when that list is empty.
            List<int> selectRowIndex = this.GetSelectedCellRowIndexes();
            if (selectRowIndex.Count == 0) {
                selectRowIndex = this.GetSelectedRowIndexes();
            }

            // The user-add row cannot be removed, so it is skipped; indexes are removed in the
            // order the list gives them.
            foreach (int index in selectRowIndex) {
                if (!Rows[index].IsNewRow) {
                    Rows.RemoveAt(index);
                }
            }

            // Renumbers the No column from 1, stopping before the last row, the user-add row: with
            // three rows left plus that row, Count is 4 and the loop writes 1, 2, 3.
            int no = 0;
            for (int i = 0, loopCnt = (Rows.Count - 1); i < loopCnt; i++) {
                Rows[i].Cells[0].Value = (no + 1).ToString();
                no = no + 1;
            }
        }

        #region イベント処理
        /// <summary>
        /// " 修飾子列のセルを単クリックでコンボボックスを表示します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e) {

            // Only the access combo column reacts: BeginEdit(false) starts editing without
            // selecting text, then the combo list is dropped open so one click is enough.
            if (e.ColumnIndex == 1) {
                this.BeginEdit(false);
                DataGridViewComboBoxEditingControl comboBox = this.EditingControl as DataGridViewComboBoxEditingControl;
                if (comboBox != null) {
                    comboBox.DroppedDown = true;
                }
            }
        }

        /// <summary>
        /// データ型をチェックします。大文字を小文字に変換します。
        /// </summary>
        /// <param name="sender">イベントを発行したオブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // Only the data type column is passed through nameConverter, and only when one is set;
            // the mapped text replaces the cell value after editing ends.
            if (e.ColumnIndex == 2) {
                if (this.nameConverter != null) {
                    string head = Convert.ToString(this[e.ColumnIndex, e.RowIndex].EditedFormattedValue);
                    string conv = this.nameConverter.Map(head);
                    this[e.ColumnIndex, e.RowIndex].Value = conv;
                }
            }
        }
        /// <summary>
        /// イベントハンドラ：セルがフォーカスされたときのイベントです
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void OnCellEnter(object sender, DataGridViewCellEventArgs e) {
            // Header cells report row -1 and are ignored; entering the logical name column
            // switches the IME to Hiragana and any other cell sets NoControl.
            if (e.RowIndex != -1) {
                if (e.ColumnIndex == 4) {
                    this.ImeMode = ImeMode.Hiragana;
                } else {
                    this.ImeMode = ImeMode.NoControl;
                }
            }
        }

        /// <summary>
        /// 行から離れたときの処理です。"修飾子","データ型"が未入力であれば自動で値を設定します。
        /// </summary>
        /// <param name="sender">イベントの発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnRowLeave(object sender, DataGridViewCellEventArgs e) {
            // Only null values are replaced, and never on the user-add row: access defaults to "+"
            // and data type to "string".
            if (!Rows[e.RowIndex].IsNewRow) {
                if (Rows[e.RowIndex].Cells[1].Value == null) {
                    Rows[e.RowIndex].Cells[1].Value = "+";
                }
                if (Rows[e.RowIndex].Cells[2].Value == null) {
                    Rows[e.RowIndex].Cells[2].Value = "string";
                }
            }
        }

        /// <summary>
        /// 選択行が変更されたときに呼び出されます。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントのデータ</param>
        private void OnSelectionChanged(object sender, EventArgs e) {
            if (SelectedRows == null || SelectedRows.Count == 0) {
                return;
            }

            // With MultiSelect on, only the first entry of SelectedRows is reported; the user-add
            // row sends -1 and "", any other row its index and the modifiers text in column 6.
            int index = SelectedRows[0].Index;
            if (Rows[index].IsNewRow) {
                NotifySelectionChanged(-1, "");
            }
            else {
                string modifiers = (string)Rows[index].Cells[6].Value;
                this.NotifySelectionChanged(index, modifiers);
            }
        }

        /// <summary>
        /// 行が追加されたときの処理です。
        /// </summary>
        /// <param name="sender">イベントの発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            // Reached only for rows added while OnRowsAdded is attached, which excludes rows
            // loaded by LoadFromModel and added by AddRow.
            this.NotifyRowAdded(e.RowIndex);
        }

        #endregion
        #endregion

        #region デザイナによって生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// 右クリックでポップアップ表示するメニューです。
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// contextMenuStrip1で使用しているメニューアイテムです。
        /// </summary>
        private ToolStripMenuItem toolStripMenuItem1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Releases the container that owns the context menu created in InitializeComponent
            // before the base grid is disposed.
            if (disposing && (components != null)) {
                components.Dispose();        }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the one-item context menu whose 削除 entry calls OnDeleteClick and subscribes the
        /// event handlers; the RowsAdded subscription made here is the one LoadFromModel and AddRow
        /// remove and restore.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItem1.Text = "削除";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // AttributeGrid
            // 
            this.RowTemplate.Height = 21;
            this.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            this.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellEndEdit);
            this.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellEnter);
            this.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnRowLeave);
            this.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            this.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
