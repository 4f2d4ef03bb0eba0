/*
 * Shows a class diagram's method list as an editable grid: row number, access combo, return type,
 * physical name, logical name, parameter text, an edit button and modifiers. Each row keeps its
 * parameter list in Tag next to the text in column 5; editing that text by hand clears Tag, and
 * ReadRecords and the parameter dialog then reparse it with ParseParameters. LoadFromModel keeps
 * the BoxShape so the dialog, opened from the button or by Enter on it, can write parameters into
 * its Methods list. Rows added by LoadFromModel and AddRow skip NotifyRowAdded.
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
    /// クラス図-メソッド定義一覧のクラスです。
    /// </summary>
    public class OperationGrid : ReorderableDataGrid {
        /// <summary>
        /// 表示中のクラス図情報です。
        /// </summary>
        private BoxShape shape;

        #region コンストラクタ
        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public OperationGrid() {
            // Registers the context menu, the cell, key, row, selection and data-error handlers,
            // and the RowsAdded subscription that LoadFromModel and AddRow temporarily remove.
            this.InitializeComponent();
        }
        #endregion      

        #region 公開メソッド
        /// <summary>
        /// メソッド定義一覧を初期化します。
        /// </summary>
        /// <param name="classdiagram">クラス図情報</param>
        public void LoadFromModel(BoxShape classdiagram) {
            // Appends columns, so the grid is expected to have none yet; the diagram is kept in
            // shape because ShowParameterDialog writes edited parameters back into shape.Methods
            // by row index.
            try {
                //ハンドラを外しておく
                this.RowsAdded -= new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);

                //外部プロパティを更新
                this.shape = classdiagram;

                //ヘッダーを設定
                this.Columns.Add("No", "No");
                // Same five access symbols as the member grid; OnDataError handles a cell holding
                // "# !", which is not among them.
                DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
                combo.Name = "識別子";

                #region "+, -, #, ~, # ~"
                combo.Items.Add("+");
                combo.Items.Add("-");
                combo.Items.Add("#");
                combo.Items.Add("~");
                combo.Items.Add("# ~");
                #endregion

                this.Columns.Add(combo);
                this.Columns.Add("戻り値型", "戻り値型");
                this.Columns.Add("物理名", "物理名");
                this.Columns.Add("論理名", "論理名");
                // Column 5 shows the parameter list as text, while the structured list lives in
                // the row's Tag.
                this.Columns.Add("引数", "引数");
                //編集ボタン
                DataGridViewButtonColumn button = new DataGridViewButtonColumn();
                // Column 6 is the edit button; OnCellContentClick and OnKeyDown open the parameter
                // dialog from it, and FillRows and AddRow put an empty string in it that
                // ReadRecords never reads.
                button.Name = "編集";
                //テキストはTrueで有効化すること。
                button.UseColumnTextForButtonValue = true;
                button.Text = "編集";
                this.Columns.Add(button);

                // Modifiers land in column 7, after the button, so ReadRecords and
                // OnSelectionChanged read index 7 here rather than 6 as in the member grid.
                this.Columns.Add("修飾子", "修飾子");

                this.RowHeadersVisible = true;
                this.AllowUserToAddRows = true;

                //行単位選択を許可
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.MultiSelect = true;

                // Narrows the row header by 15 pixels, as the member grid does.
                this.RowHeadersWidth = this.RowHeadersWidth - 15;

                //行インデックスの「列単位自動リサイズ」を禁止　※手動で幅を調整してくらさい。
                this.Columns[0].Resizable = DataGridViewTriState.False;
                this.Columns[1].Resizable = DataGridViewTriState.False;

                //デフォルトの列幅を狭める
                this.Columns[0].Width = 30;            //No
                this.Columns[1].Width = 50;            //識別子
                this.Columns[2].Width = 65;            //戻り値型
                this.Columns[3].Width = 90;            //物理名
                this.Columns[4].Width = 90;            //論理名
                this.Columns[5].Width = 100;            //引数
                this.Columns[6].Width = 45;            //編集ボタン
                this.Columns[7].Width = 200;            //画面表示名

                //なんかよくわからんがHWNDでハンドルエラーになるのでNotSortableしておく。
                this.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[6].SortMode = DataGridViewColumnSortMode.NotSortable;
                this.Columns[7].SortMode = DataGridViewColumnSortMode.NotSortable;

                // Runs after the fixed widths above, so any stored method column lengths it
                // applies override them.
                this.SetColumnWidths(classdiagram.MethodColumnLength);
                // Filled while OnRowsAdded is detached, so loading reports no added rows.
                this.FillRows(classdiagram.Methods);

                //最初の項目一覧を表示
                if (classdiagram.Methods != null && classdiagram.Methods.Count != 0) {
                    // Sends the first method's modifiers, or -1 and "" when there are none, the
                    // same pair OnSelectionChanged sends for the user-add row.
                    this.NotifySelectionChanged(0, classdiagram.Methods[0].Modifiers);
                }
                else {
                    this.NotifySelectionChanged(-1, "");
                }
            } finally {
                //ハンドラ再度つける
                this.RowsAdded += new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            }
        }

        /// <summary>
        /// メソッド情報を一覧に表示します。
        /// </summary>
        /// <param name="methods">メソッド情報</param>
        public void FillRows(List<MethodSignature> methods) {
            // For each method writes its BuildParamList text to column 5, an empty button cell and
            // its modifiers, and keeps item.Parameters in Tag; a null list leaves the grid empty.
            try {
                this.ClearRows();
                this.DetachRowAddedHandler();

                // rowidx counts the rows added here from -1, so it is the index of the row just
                // added as long as ClearRows left no real rows; the user-add row stays after them.
                int rowidx = -1;
                foreach (MethodSignature item in methods ?? new List<MethodSignature>()) {
                    //引数名の作成
                    string args = item.BuildParamList();
                    // The No value is Rows.Count before the add, which already counts the user-add
                    // row, so the first method is numbered 1.
                    Rows.Add(new object[] { Rows.Count.ToString(), item.AccessLevel, item.ReturnType, item.PhysicalName, item.LogicalName, args, "", item.Modifiers});
                    rowidx = rowidx + 1;
                    Rows[rowidx].Tag = item.Parameters;
                }
            } finally {
                // Reattached even if BuildParamList or an add throws.
                this.AttachRowAddedHandler();
            }
        }

        /// <summary>
        /// 画面に行情報を追加する。
        /// </summary>
        /// <param name="method">メソッド情報</param>
        public void AddRow(MethodSignature method) {
            try {
                // Both the base row-added handling and OnRowsAdded are detached so a row added
                // from code reaches neither; the finally restores both.
                this.DetachRowAddedHandler();

                this.RowsAdded -= new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);

                // Rows.Add places the row before the user-add row, at index rowCount - 1: with two
                // methods shown plus that row, rowCount is 3 and the new row lands at index 2,
                // where Tag is then set.
                int rowCount = Rows.Count;
                // Column 5 takes the stored ParameterText here, whereas FillRows builds it with
                // BuildParamList.
                Rows.Add(new object[] { Rows.Count.ToString(), method.AccessLevel, method.ReturnType, method.PhysicalName, method.LogicalName, method.ParameterText, "", method.Modifiers });

                Rows[rowCount - 1].Tag = method.Parameters;

            } finally {
                this.AttachRowAddedHandler();
                this.RowsAdded += new DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            }

        }

        /// <summary>
        /// 保持している情報をオブジェクトにして返します。
        /// </summary>
        /// <returns>メソッド情報</returns>
        public List<MethodSignature> ReadRecords() {
            // Creates new MethodSignature objects from the cells; text still in an open editor is
            // included because EditedFormattedValue is read.
            List<MethodSignature> methods = new List<MethodSignature>();

            foreach (DataGridViewRow row in Rows) {
                if (!row.IsNewRow) {
                    MethodSignature item = new MethodSignature();
                    item.AccessLevel = Convert.ToString(row.Cells[1].EditedFormattedValue);
                    item.ReturnType = Convert.ToString(row.Cells[2].EditedFormattedValue);
                    item.PhysicalName = Convert.ToString(row.Cells[3].EditedFormattedValue);
                    item.LogicalName = Convert.ToString(row.Cells[4].EditedFormattedValue);
                    item.ParameterText = Convert.ToString(row.Cells[5].EditedFormattedValue);
                    // A null Tag means the text was edited by hand or no list was stored, so the
                    // text is parsed; otherwise the list kept by FillRows, AddRow or the dialog is
                    // used as is.
                    if (row.Tag == null) {
                        item.Parameters = this.ParseParameters(item.ParameterText);
                    }
                    else {
                        item.Parameters= (List<ParameterModel>)row.Tag;
                    }
                    // Column 6 is the button and is skipped; modifiers come from column 7.
                    item.Modifiers = Convert.ToString(row.Cells[7].EditedFormattedValue);
                    methods.Add(item);
                }
            }

            return methods;
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 行選択状態のレコードを削除します。
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnDeleteClick(object sender, EventArgs e) {
            // Takes indexes from GetSelectedCellRowIndexes, or from GetSelectedRowIndexes when
            // that is empty, and removes each one except the user-add row.
            List<int> selectedRowIndexes = this.GetSelectedCellRowIndexes();
            if (selectedRowIndexes.Count == 0) {
                selectedRowIndexes = this.GetSelectedRowIndexes();
            }

            foreach (int index in selectedRowIndexes) {
                if (!Rows[index].IsNewRow) {
                    Rows.RemoveAt(index);
                }
            }

            // Renumbers column 0 from 1 over every row but the last, the user-add row; with two
            // rows left Count is 3 and the loop writes 1 and 2.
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

            // A single click in the access column starts editing and drops the combo list open at
            // once.
            if (e.ColumnIndex == 1) {
                this.BeginEdit(false);
                DataGridViewComboBoxEditingControl comboBox = this.EditingControl as DataGridViewComboBoxEditingControl;
                if (comboBox != null) {
                    comboBox.DroppedDown = true;
                }
            }
        }

       
        /// <summary>
        /// セルのボタンを押したときの処理です。
        /// </summary>
        /// <param name="sender">イベント発行</param>
        /// <param name="e">イベント引数</param>
        private void OnCellContentClick(object sender, DataGridViewCellEventArgs e) {

            // Matches the column by its runtime type name, so only the edit button column opens
            // the dialog.
            if (((DataGridView)sender).Columns[e.ColumnIndex].GetType().Name == "DataGridViewButtonColumn") {
                this.ShowParameterDialog(e.RowIndex);
            }

        }

        /// <summary>
        /// 引数の設定画面を表示します。
        /// </summary>
        /// <param name="rowindex">表示する行番号</param>
        private void ShowParameterDialog(int rowindex) {
            // Header clicks arrive as row -1 and are ignored; shape must already be set by
            // LoadFromModel.
            if (rowindex == -1) {
                return;
            }

            ItemSettings.ParameterSettingForm dlg = new ItemSettings.ParameterSettingForm();
            // Pads shape.Methods with empty entries until rowindex is valid, so rows added in the
            // grid can be written below: with 2 methods and rowindex 4, entries 2, 3 and 4 are
            // added.
            for (int i = this.shape.Methods.Count; i < rowindex + 1; i++) {
                this.shape.Methods.Add(new MethodSignature());
            }

            // The dialog starts from the row's stored list when there is one, otherwise from the
            // column 5 text parsed by ParseParameters.
            List<ParameterModel> methodarg = (List<ParameterModel>)Rows[rowindex].Tag;
            if (methodarg != null) {
                dlg.SetItems(methodarg);
            } else {
                string methodargstr = (string)Rows[rowindex].Cells[5].EditedFormattedValue;
                List<ParameterModel> methodargs = this.ParseParameters(methodargstr);
                dlg.SetItems(methodargs);
            }
            

            // Any result other than OK leaves the model, the cell and Tag unchanged; the dialog is
            // disposed on both paths.
            if (dlg.ShowDialog() != DialogResult.OK) {
                dlg.Dispose();
                return;
            }

            // On OK the chosen parameters and their summary text go into the model entry at this
            // row index.
            this.shape.Methods[rowindex].Parameters = dlg.GetItems();
            this.shape.Methods[rowindex].ParameterText = dlg.ParameterSummary;
            // Writing column 5 fires OnCellValueChanged, which clears Tag, so Tag is set only
            // after this line; swapping the two would leave the row without its list.
            this[5, rowindex].Value = this.shape.Methods[rowindex].ParameterText;
            Rows[rowindex].Tag = dlg.GetItems();
            dlg.Dispose();
        }

        /// <summary>
        /// データ型をチェックします。大文字を小文字に変換します。
        /// </summary>
        /// <param name="sender">イベントを発行したオブジェクト</param>
        /// <param name="e">イベントのデータ</param>
        private void OnCellEndEdit(object sender, DataGridViewCellEventArgs e) {
            // When nameConverter is set, the return type text is mapped through it once editing
            // ends and written back.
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
            // Entering the logical name column switches the IME to Hiragana and any other cell
            // sets NoControl; header row -1 is ignored.
            if (e.RowIndex != -1) {
                if (e.ColumnIndex == 4) {
                    this.ImeMode = ImeMode.Hiragana;
                } else {
                    this.ImeMode = ImeMode.NoControl;
                }
            }
        }

        /// <summary>
        /// 行から離れたときの処理です。"修飾子","戻り値型"が未入力であれば自動で値を設定します。
        /// </summary>
        /// <param name="sender">イベントの発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnRowLeave(object sender, DataGridViewCellEventArgs e) {
            // Empty strings as well as nulls get defaults here: "+" for access and "void" for
            // return type, except on the user-add row.
            if (!Rows[e.RowIndex].IsNewRow) {
                if (Rows[e.RowIndex].Cells[1].Value == null || Convert.ToString(Rows[e.RowIndex].Cells[1].Value) == "") {
                    Rows[e.RowIndex].Cells[1].Value = "+";
                }
                if (Rows[e.RowIndex].Cells[2].Value == null || Convert.ToString(Rows[e.RowIndex].Cells[2].Value) == "") {
                    Rows[e.RowIndex].Cells[2].Value = "void";
                }
            }
        }

        /// <summary>
        /// ユーザーがキーを押した時の処理です。
        /// </summary>
        /// <param name="sender">イベントの発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnKeyDown(object sender, KeyEventArgs e) {
            // Enter on the button column opens the parameter dialog for the current row; the key
            // is marked handled so the grid does not act on it as well.
            if (e.KeyCode == Keys.Return && this.CurrentCell.ColumnIndex == 6) {
                e.Handled = true;
                int rowIndex = this.CurrentCell.RowIndex;
                this.ShowParameterDialog(rowIndex);
                return;
            }
        }

        /// <summary>
        /// 選択行が変更されたときに呼び出されます。
        /// </summary>
        /// <param name="sender">イベントの発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnSelectionChanged(object sender, EventArgs e) {
            if (SelectedRows == null || SelectedRows.Count == 0) {
                return;
            }

            // Only the first selected row is reported: the user-add row as -1 with "", any other
            // row with its index and the modifiers in column 7.
            int index = SelectedRows[0].Index;
            if (Rows[index].IsNewRow) {
                NotifySelectionChanged(-1, "");
            }
            else {
                string modifiers = (string)Rows[index].Cells[7].Value;
                this.NotifySelectionChanged(index, modifiers);
            }
        }

        /// <summary>
        /// 行が追加されたときの処理です。
        /// </summary>
        /// <param name="sender">イベントの発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            // Reached only for adds made while OnRowsAdded is attached, which excludes
            // LoadFromModel and AddRow.
            this.NotifyRowAdded(e.RowIndex);
        }

        /// <summary>
        /// セルの更新が終了したときに呼び出されます。
        /// </summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">イベントのデータ</param>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e) {
            //引数のみ編集が発生した場合は内部で持っている情報とずれるため削除する。
            if (e.ColumnIndex == 5) {
                // Once the parameter text is edited by hand the stored list no longer matches it,
                // so the Tag is cleared and ReadRecords or the dialog reparses the text.
                Rows[e.RowIndex].Tag = null;
            }
        }
        #endregion
        /// <summary>
        /// 引数の情報をリストにして戻します。
        /// </summary>
        /// <param name="source">変換元の情報</param>
        /// <returns>引数の情報</returns>
        public List<ParameterModel> ParseParameters(string source) {
            // Splits on every comma, trims each piece and skips empty ones, letting
            // ParseDeclaration read each declaration: "int a, string b" gives two parameters and
            // ", ," gives none; source must not be null because Split is called on it.
            List<ParameterModel>  parameters = new List<ParameterModel> ();
            string[] split = source.Split(new char[] { ',' });
            ParameterModel parameter = null;
            foreach (string arg in split) {
                string  trimmed = arg.Trim();
                if (!string.IsNullOrEmpty(trimmed)) {
                    //引数名
                    parameter = new ParameterModel ();
                    parameter.ParseDeclaration(trimmed);
                    parameters.Add(parameter);
                }
            }
            return parameters;
        }

        /// <summary>
        /// 引数の情報をクラス図の表示用文字にして返します。
        /// </summary>
        /// <param name="arglist">引数一覧</param>
        /// <returns>クラス図の表示用の引数文字列</returns>
        public string FormatParameters(List<ParameterModel> arglist) {
            // Joins each parameter as type, a space and a display name, separated by ", "; with
            // ClassDiagramButuri on the physical name is preferred over the logical one, otherwise
            // the reverse.
            string typename = "";       //データ型
            string physicalName = "";        //物理名
            string logicalName = "";        //論理名
            string shownName = "";        //画面表示用の名称
            string result = "";     //引数の文字列

            foreach (ParameterModel arg in arglist) {
                typename = arg.TypeName;            //データ型
                physicalName = arg.ParamName;             //物理名
                logicalName = arg.LogicalName;             //論理名

                shownName = "";

                //画面表示用の項目名を決める
                if (Preferences.AppSettings.ClassDiagramButuri) {           //物理名優先の場合
                    if (!string.IsNullOrEmpty(physicalName)) {
                        shownName = physicalName;
                    }
                    else if (!string.IsNullOrEmpty(logicalName)) {
                        shownName = logicalName;
                    }
                    else {
                        // With both names empty the display name is "", so the entry is the type
                        // followed by a space.
                        shownName = "";
                    }
                }
                else {                      //論理名優先の場合
                    if (!string.IsNullOrEmpty(logicalName)) {
                        shownName = logicalName;
                    }
                    else if (!string.IsNullOrEmpty(physicalName)) {
                        shownName = physicalName;
                    }
                    else {
                        shownName = "";
                    }
                }

                // For int count and string name with physical names preferred, result becomes "int
                // count" and then "int count, string name".
                if (result == "") {
                    result = result + typename + " " + shownName;
                }
                else {
                    result = result + ", " + typename + " " + shownName;
                }
            }
            return result;
        }

        /// <summary>
        /// セルの値が不正であった場合に例外が発行されます。
        /// </summary>
        /// <param name="sender">イベントの発行オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void OnDataError(object sender, DataGridViewDataErrorEventArgs e) {
            try {
                // A combo cell holding "# !", not one of the five items, is changed to "#"; the
                // rethrown exception, like any other here including one from a null cell value,
                // ends in the empty catch, so no data error goes further.
                if(e.Exception.Message == "DataGridViewComboBoxCell value is not valid." && Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "# !") {
                    Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "#";
                }
                throw e.Exception;
            } catch (Exception) {
                ;
            }
        }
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
            // Disposes the container owning the context menu before the base grid is disposed.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// メソッドの設定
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
            // OperationGrid
            // 
            this.RowTemplate.Height = 21;
            this.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            this.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellContentClick);
            this.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellEndEdit);
            this.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellEnter);
            this.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged);
            this.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OnDataError);
            this.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnRowLeave);
            this.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            this.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
