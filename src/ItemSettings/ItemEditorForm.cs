/*
 * Edits one BoxShape's field, property and method lists in three grids, one per tab, with a row of
 * modifier checkboxes above whichever tab is active. LoadState has to be called first: it keeps
 * the model in setting, names and shows the checkboxes from ModifierRules, fills the grids, and
 * restores the tab and the code pane. Clicking a checkbox validates the change and rewrites the
 * selected row's modifier cell, and grid selection events push that cell's modifiers back into the
 * checkboxes. A declaration typed into the add box, or clicked beside a line of the code pane, is
 * parsed and appended to the matching grid. Saving copies the grid records into the model, and
 * every close, saved or not, stores window layout and column widths.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Preferences;
using Comments;
using Model;
using ModifierValidation;
using AttributeEditing;

namespace ItemSettings
{
    public partial class ItemEditorForm : Form
    {
        /// <summary>
        /// Model being edited. Only LoadState assigns it, and saving and closing read it, so
        /// FormClosing dereferences it and LoadState must run before the form is closed.
        /// </summary>
        BoxShape setting;

        #region コンストラクタ ///////////////////////////////////////////////

        /// <summary>
        /// All fifteen modifier checkboxes start hidden; setModifier later shows only those it
        /// gives a name to.
        /// </summary>
        public ItemEditorForm()
        {
            InitializeComponent();

            chkMember1.Visible = false;
            chkMember2.Visible = false;
            chkMember3.Visible = false;
            chkMember4.Visible = false;
            chkMember5.Visible = false;
            cbPropertyEx1.Visible = false;
            cbPropertyEx2.Visible = false;
            cbPropertyEx3.Visible = false;
            cbPropertyEx4.Visible = false;
            cbPropertyEx5.Visible = false;
            chkMethod1.Visible = false;
            chkMethod2.Visible = false;
            chkMethod3.Visible = false;
            chkMethod4.Visible = false;
            chkMethod5.Visible = false;
        }

        /// <summary>
        /// Binds the form to a model and fills it. setModifier runs before the grids are loaded so
        /// the checkboxes already carry their rule names when rows arrive.
        /// </summary>
        public void LoadState(BoxShape itemSetting)
        {
            setting = itemSetting;

            this.setModifier();

            dataMemberName.LoadFromModel(itemSetting);
            dataProperty.LoadFromDefinition(itemSetting);
            dataMethodName.LoadFromModel(itemSetting);

            // SelectedMode is the tab index stored by FormClosing. Setting SelectedIndex to the
            // value it already has raises no SelectedIndexChanged, so initControls is called
            // explicitly to show the matching modifier panel.
            tabControl1.SelectedIndex = itemSetting.SelectedMode;

            this.initControls();

            try
            {
                // The handler is detached while Checked is set so that restoring the saved state
                // does not run the window resizing in tsbtnCodeDisplay_CheckedChanged; the finally
                // block reattaches it even if opening the file throws.
                tsbtnCodeDisplay.CheckedChanged -= new EventHandler(tsbtnCodeDisplay_CheckedChanged);

                if (AppSettings2.CodeDisplay)
                {
                    tsbtnCodeDisplay.Checked = true;

                    splitTop.Panel2Collapsed = false;
                    // The remembered file is reopened only if it still exists; after
                    // btnClear_Click the name is empty, File.Exists returns false, and the pane
                    // stays blank.
                    if (File.Exists(AppSettings.CodeFileName))
                    {
                        string file = AppSettings.CodeFileName;
                        this.openFileCode(file);
                    }
                }
                else
                {
                    tsbtnCodeDisplay.Checked = false;
                    splitTop.Panel2Collapsed = true;
                }
            }
            finally
            {
                tsbtnCodeDisplay.CheckedChanged += new EventHandler(tsbtnCodeDisplay_CheckedChanged);
            }
        }
        #endregion /////////////////////////////////////////////////////////

        #region 初期化 ///////////////////////////////////////////////////////

        /// <summary>
        /// Fills each group of five checkboxes from ModifierRules in list order, so item n names
        /// checkbox n and makes it visible. Items past the fifth are ignored. With fewer items, for
        /// example three field modifiers, chkMember4 and chkMember5 keep their designer text and
        /// stay hidden.
        /// </summary>
        private void setModifier()
        {
            // Typed as ModifierRulesBase but holds ModifierRules, the same class the click
            // handlers use for validation.
            ModifierRulesBase modifierRules = new ModifierRules();

            // メンバ変数修飾子取得
            List<string> fieldModifiers = modifierRules.GetFieldModifiers();
            int idx = 0;
            foreach ( string columnName in fieldModifiers )
            {
                idx++;
                if ( idx == 1 )
                {
                    chkMember1.Text = columnName;
                    chkMember1.Visible = true;
                }
                else if ( idx == 2 )
                {
                    chkMember2.Text = columnName;
                    chkMember2.Visible = true;
                }
                else if ( idx == 3 )
                {
                    chkMember3.Text = columnName;
                    chkMember3.Visible = true;
                }
                else if ( idx == 4 )
                {
                    chkMember4.Text = columnName;
                    chkMember4.Visible = true;
                }
                else if ( idx == 5 )
                {
                    chkMember5.Text = columnName;
                    chkMember5.Visible = true;
                }
            }

            // プロパティ修飾子取得
            List<string> propertyModifiers = modifierRules.GetPropertyModifiers();
            idx = 0;
            foreach ( string columnName in propertyModifiers )
            {
                idx++;
                if ( idx == 1 )
                {
                    cbPropertyEx1.Text = columnName;
                    cbPropertyEx1.Visible = true;
                }
                else if ( idx == 2 )
                {
                    cbPropertyEx2.Text = columnName;
                    cbPropertyEx2.Visible = true;
                }
                else if ( idx == 3 )
                {
                    cbPropertyEx3.Text = columnName;
                    cbPropertyEx3.Visible = true;
                }
                else if ( idx == 4 )
                {
                    cbPropertyEx4.Text = columnName;
                    cbPropertyEx4.Visible = true;
                }
                else if ( idx == 5 )
                {
                    cbPropertyEx5.Text = columnName;
                    cbPropertyEx5.Visible = true;
                }
            }

            // メソッド修飾子取得
            List<string> methodModifiers = modifierRules.GetMethodModifiers();
            idx = 0;
            foreach ( string columnName in methodModifiers )
            {
                idx++;
                if ( idx == 1 )
                {
                    chkMethod1.Text = columnName;
                    chkMethod1.Visible = true;
                }
                else if ( idx == 2 )
                {
                    chkMethod2.Text = columnName;
                    chkMethod2.Visible = true;
                }
                else if ( idx == 3 )
                {
                    chkMethod3.Text = columnName;
                    chkMethod3.Visible = true;
                }
                else if ( idx == 4 )
                {
                    chkMethod4.Text = columnName;
                    chkMethod4.Visible = true;
                }
                else if ( idx == 5 )
                {
                    chkMethod5.Text = columnName;
                    chkMethod5.Visible = true;
                }
            }
        }

        /// <summary>
        /// The three modifier panels share one spot above the tabs. This brings the panel for the
        /// selected tab to the front and hides the other two; an index outside 0 to 2 changes
        /// nothing.
        /// </summary>
        private void initControls()
        {
            if (tabControl1.SelectedIndex == 0)
            {
                pnlMember.BringToFront();
                pnlMember.Visible = true;
                pnlProperty.Visible = false;
                pnlMethod.Visible = false;
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                pnlProperty.BringToFront();
                pnlProperty.Visible = true;
                pnlMember.Visible = false;
                pnlMethod.Visible = false;
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                pnlMethod.BringToFront();
                pnlMethod.Visible = true;
                pnlProperty.Visible = false;
                pnlMember.Visible = false;
            }
        }

        /// <summary>
        /// Runs when the form is first shown and restores the saved bounds. StartPosition is
        /// Manual, so Left and Top are applied exactly as stored.
        /// </summary>
        private void frmItemSetting_Load(object sender, EventArgs e)
        {
            this.Left   = AppSettings2.ItemLeft;
            this.Top    = AppSettings2.ItemTop;
            this.Width  = AppSettings2.ItemWidth;
            this.Height = AppSettings2.ItemHeight;
			
			// Restores the split between the grids and the code pane to its value at the last
			// close.
			splitTop.SplitterDistance = AppSettings2.ItemSplitDistance;
        }

        /// <summary>
        /// Shows the path, remembers it in AppSettings.CodeFileName and loads the whole file into
        /// the code pane. A missing or unreadable file makes StreamReader throw to the caller, so
        /// the callers supply a checked path: LoadState tests File.Exists, and btnFileSelect_Click
        /// passes a path picked in the dialog.
        /// </summary>
        private void openFileCode(string file)
        {
            txtFileName.Text = file;
            AppSettings.CodeFileName = file;

            using (StreamReader sr = new StreamReader(file))
            {
                rtbCode.Text = sr.ReadToEnd();
            }
        }

        #endregion ///////////////////////////////////////////////////////////////

        #region 終了処理////////////////////////////////////////////////////////
        /// <summary>
        /// Runs on every close path, including Save and Close, so layout is stored even when edits
        /// are discarded. Grid records are not written here; only saveItems_Click copies them into
        /// the model.
        /// </summary>
        private void frmItemSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            setting.SelectedMode = tabControl1.SelectedIndex;

            AppSettings2.CodeDisplay = tsbtnCodeDisplay.Checked;

            AppSettings2.ItemLeft = this.Left;
            AppSettings2.ItemTop = this.Top;
            AppSettings2.ItemWidth = this.Width;
            AppSettings2.ItemHeight = this.Height;

            AppSettings2.ItemSplitDistance = splitTop.SplitterDistance;

            // Column widths are stored per model as the strings GetColumnWidths returns, one
            // string per grid.
            setting.MemberColumnLength = dataMemberName.GetColumnWidths();
            setting.PropertyColumnLength = dataProperty.GetColumnWidths();
            setting.MethodColumnLength = dataMethodName.GetColumnWidths();
        }
        #endregion ///////////////////////////////////////////////////////////////

        #region 保存/閉じるボタン操作イベント /////////////////////////////////////

        /// <summary>
        /// Toolbar Save sets the OK result first and then reuses the lower Save button's handler.
        /// That handler ignores its arguments, so null is passed for both.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.saveItems_Click(null, null);
        }

        /// <summary>
        /// Toolbar Close marks the result Cancel and closes without reading the grids; FormClosing
        /// still stores the layout.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region ツールバー操作イベント  ////////////////////////////////////

        /// <summary>
        /// Widens or narrows the window around the code pane. Turning it on with getGridWidth at
        /// 570 and a saved CodeAreaWidth of 500 makes the form 1070 wide and puts the splitter at
        /// 570. Turning it off saves the pane width for next time, collapses the pane and narrows
        /// the form to the splitter position plus 16.
        /// </summary>
        private void tsbtnCodeDisplay_CheckedChanged(object sender, EventArgs e)
        {
            if (tsbtnCodeDisplay.Checked)   // ON
            {
                splitTop.Panel2Collapsed = false;

                this.Width = this.getGridWidth() + AppSettings2.CodeAreaWidth;

                splitTop.SplitterDistance = this.getGridWidth();
            }
            else
            {
                int pos = splitTop.SplitterDistance;
                // Read before collapsing, while Panel2 still has its visible width; after the
                // collapse that width is no longer the pane's size.
                AppSettings2.CodeAreaWidth = splitTop.Panel2.Width;
                splitTop.Panel2Collapsed = true;
                this.Width = splitTop.SplitterDistance + 16;
            }
        }

        /// <summary>
        /// Fits the columns of the active tab's grid to their content while columns 0 and 1 keep
        /// their current width. Columns 2 and up are auto-sized with AllCells, their widths are
        /// captured as a string, auto-sizing is switched off so the user can resize them again, and
        /// the captured widths are applied back with SetColumnWidths.
        /// </summary>
        private void tsbnAutoWidth_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                dataMemberName.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dataMemberName.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                for (int i = 2; i < dataMemberName.ColumnCount; i++)
                {
                    dataMemberName.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                string s = dataMemberName.GetColumnWidths();

                for (int i = 2; i < dataMemberName.ColumnCount; i++)
                {
                    dataMemberName.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }

                dataMemberName.SetColumnWidths(s);
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                // Same steps for the property grid.
                dataProperty.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dataProperty.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                for (int i = 2; i < dataProperty.ColumnCount; i++)
                {
                    dataProperty.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                string s = dataProperty.GetColumnWidths();

                for (int i = 2; i < dataProperty.ColumnCount; i++)
                {
                    dataProperty.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }

                dataProperty.SetColumnWidths(s);
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                // Same steps for the method grid.
                dataMethodName.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dataMethodName.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                for (int i = 2; i < dataMethodName.ColumnCount; i++)
                {
                    dataMethodName.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }

                string s = dataMethodName.GetColumnWidths();

                for (int i = 2; i < dataMethodName.ColumnCount; i++)
                {
                    dataMethodName.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }

                dataMethodName.SetColumnWidths(s);
            }
        }

        /// <summary>
        /// Returns the widest of the three grids plus 50, measured over all tabs so the width suits
        /// whichever tab is shown. Each width is the grid's Left plus its row header width plus
        /// every column width. For example, widths of 444, 520 and 480 give 520 + 50 = 570.
        /// </summary>
        private int getGridWidth()
        {
            int memberGridWidth = dataMemberName.Left + dataMemberName.RowHeadersWidth;
            foreach (DataGridViewColumn column in dataMemberName.Columns)
            {
                memberGridWidth += column.Width;
            }

            int propertyGridWidth = dataProperty.Left + dataProperty.RowHeadersWidth;
            foreach (DataGridViewColumn column in dataProperty.Columns)
            {
                propertyGridWidth += column.Width;
            }

            int methodGridWidth = dataMethodName.Left + dataMethodName.RowHeadersWidth;
            foreach (DataGridViewColumn column in dataMethodName.Columns)
            {
                methodGridWidth += column.Width;
            }

            int rt = 0;
            if (memberGridWidth < propertyGridWidth)
            {
                rt = propertyGridWidth;
            }
            else
            {
                rt = memberGridWidth;
            }

            if ( rt < methodGridWidth )
            {
                rt = methodGridWidth;
            }

            return rt + 50;
        }

        /// <summary>
        /// Lets the user pick a code file. The dialog starts in AppSettings.CodeFolder if that
        /// folder exists, or else in the folder of the file named in the text box if that file
        /// exists. An empty text box leaves InitialDirectory as it was.
        /// </summary>
        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(AppSettings.CodeFolder))
            {
                ofdFile.InitialDirectory = AppSettings.CodeFolder;
            }
            else
            {
                string fileName = txtFileName.Text;

                if (!string.IsNullOrEmpty(fileName))
                {
                    if (new FileInfo(fileName).Exists)
                    {
                        ofdFile.InitialDirectory = Path.GetDirectoryName(fileName);
                    }
                    else
                    {
                        ofdFile.InitialDirectory = "";
                    }
                }
            }

            // Clears the preset name so the dialog does not offer the designer's default file
            // name.
            ofdFile.FileName = "";

            // Cancelling the dialog leaves the current file and the code pane as they are.
            if (ofdFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            AppSettings.CodeFileName = ofdFile.FileName;
            this.openFileCode(AppSettings.CodeFileName);
        }
        #endregion ///////////////////////////////////////////////////////////////

        /// <summary>
        /// Empties the file box, the add box and the code pane and forgets the remembered file, so
        /// the next LoadState finds no file to reopen.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtFileName.Text = "";
            this.txtAddItem.Text = "";
            this.rtbCode.Text = "";
            AppSettings.CodeFileName = "";
        }

        #region 保存 ///////////////////////////////////////////////////////////
        /// <summary>
        /// Replaces the model's three lists with the records read from the grids, then closes,
        /// which runs FormClosing. It is wired to the lower Save button, whose DialogResult is OK,
        /// and is also called by the toolbar Save.
        /// </summary>
        private void saveItems_Click(object sender, EventArgs e)
        {
            List<MemberEntry> memberList = dataMemberName.ReadRecords();
            setting.Members = memberList;

            List<PropertyModel> propertyList = dataProperty.ReadRecords();
            setting.Properties = propertyList;

            List<MethodSignature> methodList = dataMethodName.ReadRecords();
            setting.Methods = methodList;

            this.Close();
        }
        #endregion  ///////////////////////////////////////////////////////////////////////

        #region 閉じるボタン以外の閉じる操作イベント ///////////////////////////////////////
        /// <summary>
        /// Wired to the lower Close button, whose DialogResult is Cancel; it only closes, and the
        /// grids are not read.
        /// </summary>
        private void closeForm_Click( object sender, EventArgs e )
        {
            this.Close();
        }
        #endregion /////////////////////////////////////////////////////////////////////////

        #region タブページ切り替え操作イベント ////////////////////////////////
        /// <summary>
        /// Same panel switch as initControls. It runs whenever the tab changes, whether the user
        /// changes it or addItemEvent selects the tab for a new row.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                pnlMember.BringToFront();
                pnlMember.Visible = true;
                pnlProperty.Visible = false;
                pnlMethod.Visible = false;
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                pnlMethod.Visible = false;
                pnlProperty.BringToFront();
                pnlProperty.Visible = true;
                pnlMember.Visible = false;
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                pnlMethod.BringToFront();
                pnlMethod.Visible = true;
                pnlProperty.Visible = false;
                pnlMember.Visible = false;
            }
        }
        #endregion ///////////////////////////////////////////////////////////////

        #region 追加項目操作イベント /////////////////////////////////////////
        /// <summary>
        /// Enter passes the whole text of the multiline box to addItemEvent, then puts focus back
        /// in the box for the next declaration.
        /// </summary>
        private void txtAddItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.addItemEvent(txtAddItem.Text);
                txtAddItem.Select();
            }
        }

        /// <summary>
        /// 宣言を１つ解析して、メソッド、プロパティ、フィールドの該当するグリッドに行を追加する。
        /// 追加した行を選択して、その修飾子をチェックボックスに反映する
        /// </summary>
        private void addItemEvent(string text)
        {
            CodeParsing.CodeLineParser parser = new CodeParsing.CodeLineParser();
            text = text.Trim();
            // Blank or whitespace-only input, such as a lone Enter, adds nothing.
            if (text == "")
            {
                return;
            }
            // The method test comes first, so any text that ContainsOpenParen accepts goes to the
            // method grid even if it also has a brace. Otherwise a '{' marks a property, and
            // anything else is parsed as a field. A null parse result returns before the box is
            // cleared, so the text stays there to be corrected.
            if (parser.ContainsOpenParen(text))
            {
                MethodSignature method = new CodeParsing.SignatureParser().Parse(text);
                if (method == null)
                {
                    return;
                }
                // Switching the tab first raises SelectedIndexChanged, so the matching modifier
                // panel is showing when the new row is selected.
                tabControl1.SelectedIndex = 2;
                dataMethodName.AddRow(method);
                // Rows.Count - 2 targets the row just before the last one. When the grid ends with
                // its editable new row, that is the row AddRow appended; column 1 is where the
                // current cell is placed.
                dataMethodName.CurrentCell = dataMethodName[1, dataMethodName.Rows.Count - 2];
            }
            else if (text.Contains("{"))
            {
                PropertyModel property = new CodeParsing.DeclarationParser().ParseProperty(text);
                if (property == null)
                {
                    return;
                }
                tabControl1.SelectedIndex = 1;
                dataProperty.AddItem(property);
                dataProperty.CurrentCell = dataProperty[1, dataProperty.Rows.Count - 2];
            }
            else
            {
                MemberEntry field = new CodeParsing.MemberParser().ParseField(text);
                if (field == null)
                {
                    return;
                }
                tabControl1.SelectedIndex = 0;
                dataMemberName.AddRow(field);
                dataMemberName.CurrentCell = dataMemberName[1, dataMemberName.Rows.Count - 2];
            }
            // 追加した宣言は、Enterの改行が入った後で消して次の入力に備える
            this.BeginInvoke((MethodInvoker)delegate { txtAddItem.Clear(); });
        }

        /// <summary>
        /// コード表示欄の横の余白をクリックすると、その行の宣言を追加する
        /// </summary>
        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            // e.Location is relative to the grey label beside the code pane. It is mapped through
            // screen coordinates into rtbCode, and X is fixed at 1 so the character lookup depends
            // only on the clicked height. Both controls start at the same top, so a click 40
            // pixels down the label looks up the text at y=40 in rtbCode.
            System.Drawing.Point point = rtbCode.PointToClient(label1.PointToScreen(e.Location));
            int line = rtbCode.GetLineFromCharIndex(rtbCode.GetCharIndexFromPosition(new System.Drawing.Point(1, point.Y)));
            // The bounds check protects the Lines lookup below from an index outside the text.
            if (line < 0 || rtbCode.Lines.Length <= line)
            {
                return;
            }
            CodeParsing.CodeLineParser parser = new CodeParsing.CodeLineParser();
            string text = rtbCode.Lines[line];
            // 引数が複数行に渡るメソッドは閉じ括弧までつなげる
            if (parser.ContainsOpenParen(text) && !parser.ContainsCloseParen(text))
            {
                text = parser.GetCodeBlock(line, rtbCode);
            }
            // The clicked line goes through the same parsing as typed input, so it lands in the
            // matching grid and also clears the add box.
            this.addItemEvent(text);
        }
        #endregion  ///////////////////////////////////////////////////////////////

        #region メンバー変数修飾子操作イベント /////////////////////////////////////////
        /// <summary>
        /// Splits a comma-joined modifier string, like the one getMemberModifiers builds, into
        /// words for memberCheckEvent. Null or empty input leaves the checkboxes untouched. Split
        /// neither trims nor drops empty pieces, so each piece is compared exactly as written apart
        /// from case.
        /// </summary>
        private void memberKeywordEvent(string keyword)
        {
            if (keyword == null || keyword == "")
            {
                return;
            }

            List<string> words = new List<string>();
            foreach (string item in keyword.Split(new Char[] { ',' }))
            {
                words.Add(item);
            }

            this.memberCheckEvent(words);
        }

        /// <summary>
        /// Unchecks all five field checkboxes, then checks each one whose text equals a word,
        /// ignoring case; words that match none are skipped. For example, the words static and
        /// Const check chkMember1 and chkMember3 when setModifier named them Static and Const.
        /// </summary>
        private void memberCheckEvent(List<string> words)
        {
            // メンバ変数修飾子取得
            chkMember1.Checked = false;
            chkMember2.Checked = false;
            chkMember3.Checked = false;
            chkMember4.Checked = false;
            chkMember5.Checked = false;

            foreach (string str in words)
            {
                string upper = str.ToUpper();
                if (upper.Equals(chkMember1.Text.ToUpper()))
                {
                    chkMember1.Checked = true;
                }
                else if (upper.Equals(chkMember2.Text.ToUpper()))
                {
                    chkMember2.Checked = true;
                }
                else if (upper.Equals(chkMember3.Text.ToUpper()))
                {
                    chkMember3.Checked = true;
                }
                else if (upper.Equals(chkMember4.Text.ToUpper()))
                {
                    chkMember4.Checked = true;
                }
                else if (upper.Equals(chkMember5.Text.ToUpper()))
                {
                    chkMember5.Checked = true;
                }
            }
        }
        #endregion /////////////////////////////////////////////////////////////////////////

        #region プロパティ修飾子操作イベント /////////////////////////////////////////
        /// <summary>
        /// Property counterpart of memberKeywordEvent, feeding propertyCheckEvent.
        /// </summary>
        private void propertyKeywordEvent(string keyword)
        {
            if (keyword == null || keyword == "")
            {
                return;
            }

            List<string> words = new List<string>();
            foreach (string item in keyword.Split(new Char[] { ',' }))
            {
                words.Add(item);
            }

            this.propertyCheckEvent(words);
        }

        /// <summary>
        /// Works like memberCheckEvent over cbPropertyEx1 to cbPropertyEx5.
        /// </summary>
        private void propertyCheckEvent(List<string> words)
        {
            // プロパティ修飾子取得
            cbPropertyEx1.Checked = false;
            cbPropertyEx2.Checked = false;
            cbPropertyEx3.Checked = false;
            cbPropertyEx4.Checked = false;
            cbPropertyEx5.Checked = false;

            foreach (string str in words)
            {
                string upper = str.ToUpper();
                if (upper.Equals(cbPropertyEx1.Text.ToUpper()))
                {
                    cbPropertyEx1.Checked = true;
                }
                else if (upper.Equals(cbPropertyEx2.Text.ToUpper()))
                {
                    cbPropertyEx2.Checked = true;
                }
                else if (upper.Equals(cbPropertyEx3.Text.ToUpper()))
                {
                    cbPropertyEx3.Checked = true;
                }
                else if (upper.Equals(cbPropertyEx4.Text.ToUpper()))
                {
                    cbPropertyEx4.Checked = true;
                }
                else if (upper.Equals(cbPropertyEx5.Text.ToUpper()))
                {
                    cbPropertyEx5.Checked = true;
                }
            }
        }
        #endregion /////////////////////////////////////////////////////////////////////////

        #region メソッド修飾子操作イベント /////////////////////////////////////////
        /// <summary>
        /// Method counterpart of memberKeywordEvent, feeding methodCheckEvent.
        /// </summary>
        private void methodKeywordEvent(string keyword)
        {
            if (keyword == null || keyword == "")
            {
                return;
            }

            List<string> words = new List<string>();
            foreach(string item in keyword.Split(new Char[] { ','}))
            {
                words.Add(item);
            }

            this.methodCheckEvent(words);
        }

        /// <summary>
        /// Works like memberCheckEvent over chkMethod1 to chkMethod5.
        /// </summary>
        private void methodCheckEvent( List<string> words )
        {
            // メソッド修飾子取得
            chkMethod1.Checked = false;
            chkMethod2.Checked = false;
            chkMethod3.Checked = false;
            chkMethod4.Checked = false;
            chkMethod5.Checked = false;

            foreach (string str in words)
            {
                string upper = str.ToUpper();
                if (upper.Equals(chkMethod1.Text.ToUpper()))
                {
                    chkMethod1.Checked = true;
                }
                else if (upper.Equals(chkMethod2.Text.ToUpper()))
                {
                    chkMethod2.Checked = true;
                }
                else if (upper.Equals(chkMethod3.Text.ToUpper()))
                {
                    chkMethod3.Checked = true;
                }
                else if (upper.Equals(chkMethod4.Text.ToUpper()))
                {
                    chkMethod4.Checked = true;
                }
                else if (upper.Equals(chkMethod5.Text.ToUpper()))
                {
                    chkMethod5.Checked = true;
                }
            }
        }
        #endregion /////////////////////////////////////////////////////////////////////////

        #region コントロールチェッククリックイベント

        /// <summary>
        /// Click handler shared by the five field checkboxes. Click is raised after the check state
        /// toggles, so cb.Checked is already the new state. Only the first selected row is edited,
        /// and the grid's new row is skipped.
        /// </summary>
        private void chkMember_Click(object sender, EventArgs e)
        {
            if (dataMemberName.SelectedRows == null || dataMemberName.SelectedRows.Count == 0 || dataMemberName.Rows.Count == 0)
            {
                return;
            }

            int rowIndex = dataMemberName.SelectedRows[0].Index;
            if (dataMemberName.Rows[rowIndex].IsNewRow)
            {
                return;
            }

            // Column 6 holds the row's comma-joined field modifiers. The value read here is from
            // before this click, and the added keyword is validated against it.
            string memberValue = (string)dataMemberName.Rows[rowIndex].Cells[6].Value;

            ModifierRules rules = new ModifierRules();

            CheckBox cb = (CheckBox)sender;

            // Only adding a modifier is validated; unchecking always goes through. A non-empty
            // message undoes the check, shows the message beside chkMember5 and starts timer1,
            // which clears it after its 3000 ms interval.
            if (cb.Checked)
            {
                string message = rules.ValidateFieldModifiers(cb.Text, memberValue);
                if (!string.IsNullOrEmpty(message))
                {
                    // Setting Checked from code raises no Click, so this line does not re-enter
                    // the handler.
                    cb.Checked = !cb.Checked;

                    errorProvider1.SetError(chkMember5, message);
                    timer1.Enabled = true;
                }
            }

            // The cell is rebuilt from all five checkboxes rather than edited in place, so after a
            // rejected click it is rewritten with the previous set. For example, with Static
            // checked and Const rejected, the cell becomes Static.
            string value = this.getMemberModifiers();   // 編集後の値

            dataMemberName.Rows[rowIndex].Cells[6].Value = value;

        }

        /// <summary>
        /// Property version of chkMember_Click: modifiers live in column 8,
        /// ValidatePropertyModifiers checks them, and errors appear beside cbPropertyEx4.
        /// </summary>
        private void chkProperty_Click(object sender, EventArgs e)
        {
            if (dataProperty.SelectedRows == null || dataProperty.SelectedRows.Count == 0 || dataProperty.Rows.Count == 0)
            {
                return;
            }

            int rowIndex = dataProperty.SelectedRows[0].Index;
            if (dataProperty.Rows[rowIndex].IsNewRow)
            {
                return;
            }

            string propertyValue = (string)dataProperty.Rows[rowIndex].Cells[8].Value;
            
            ModifierRules rules = new ModifierRules();

            CheckBox cb = (CheckBox)sender;

            if ( cb.Checked ) 
            {
                string message = rules.ValidatePropertyModifiers( cb.Text , propertyValue );
                if (!string.IsNullOrEmpty(message))
                {
                    cb.Checked = !cb.Checked;

                    errorProvider1.SetError(cbPropertyEx4, message);
                    timer1.Enabled = true;
                }
            }

            string value = this.getPropertyModifiers();   // 編集後の値

            dataProperty.Rows[rowIndex].Cells[8].Value = value;

        }

        /// <summary>
        /// Method version of chkMember_Click: modifiers live in column 7, ValidateMethodModifiers
        /// checks them, and errors appear beside chkMethod4.
        /// </summary>
        private void chkMethod_Click(object sender, EventArgs e)
        {
            if (dataMethodName.SelectedRows == null || dataMethodName.SelectedRows.Count == 0 || dataMethodName.Rows.Count == 0)
            {
                return;
            }

            int rowIndex = dataMethodName.SelectedRows[0].Index;
            if (dataMethodName.Rows[rowIndex].IsNewRow)
            {
                return;
            }
            
            string methodValue = (string)dataMethodName.Rows[rowIndex].Cells[7].Value;
            
            ModifierRules rules = new ModifierRules();

            CheckBox cb = (CheckBox)sender;

            if (cb.Checked) 
            {
                string message = rules.ValidateMethodModifiers( cb.Text , methodValue );
                if (!string.IsNullOrEmpty(message))
                {
                    cb.Checked = !cb.Checked;

                    errorProvider1.SetError(chkMethod4, message);
                    timer1.Enabled = true;
                }
            }

            string value = this.getMethodModifiers();   // 編集後の値

            dataMethodName.Rows[rowIndex].Cells[7].Value = value;

        }
        #endregion

        #region プロパティなどチェックボックスチェックされているかを取得 /////////////


        /// <summary>
        /// Joins the texts of the checked field checkboxes with commas in checkbox order, not click
        /// order. A comma is added only when rt already has text, so there is no leading comma, and
        /// no checks give an empty string. For example, checkboxes 2 and 4 named Readonly and New
        /// give Readonly,New.
        /// </summary>
        private string getMemberModifiers()
        {
            string rt = "";

            // メンバ変数修飾子
            if (chkMember1.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMember1.Text;
            }

            if (chkMember2.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMember2.Text;
            }

            if (chkMember3.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMember3.Text;
            }

            if (chkMember4.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMember4.Text;
            }

            if (chkMember5.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMember5.Text;
            }

            return rt;
        }


        /// <summary>
        /// Same joining for cbPropertyEx1 to cbPropertyEx5; the result is written to property
        /// column 8.
        /// </summary>
        private string getPropertyModifiers()
        {
            string rt = "";

            // プロパティ修飾子
            if (cbPropertyEx1.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += cbPropertyEx1.Text;
            }

            if (cbPropertyEx2.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += cbPropertyEx2.Text;
            }

            if (cbPropertyEx3.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += cbPropertyEx3.Text;
            }

            if (cbPropertyEx4.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += cbPropertyEx4.Text;
            }

            if (cbPropertyEx5.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += cbPropertyEx5.Text;
            }

            return rt;
        }

        /// <summary>
        /// Same joining for chkMethod1 to chkMethod5; the result is written to method column 7.
        /// </summary>
        private string getMethodModifiers()
        {
            string rt = "";

            // メソッド修飾子
            if (chkMethod1.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMethod1.Text;
            }

            if (chkMethod2.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMethod2.Text;
            }

            if (chkMethod3.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMethod3.Text;
            }

            if (chkMethod4.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMethod4.Text;
            }

            if (chkMethod5.Checked)
            {
                if (!string.IsNullOrEmpty(rt))
                {
                    rt += ",";
                }

                rt += chkMethod5.Text;
            }

            return rt;
        }
        #endregion ///////////////////////////////////////////////////////////////////////

        #region データグリッド値取得イベント ///////////////////////////////////////////////
        /// <summary>
        /// The grid raises this when its selection changes and passes the row's modifiers as a
        /// list. A rowIndex of -1 still refreshes the checkboxes from checkList. The new row
        /// returns early, so the checkboxes keep their state, and memberRowAdded then copies that
        /// state into the row being added.
        /// </summary>
        private void memberSelectionChanged(int rowIndex, List<string> checkList)
        {
            if (rowIndex != -1 && dataMemberName.Rows[rowIndex].IsNewRow)
            {
                return;
            }

            // メンバ変数修飾子取得
            this.memberCheckEvent(checkList);
        }

        /// <summary>
        /// Fills column 6 of the appended row from the current checkboxes, so modifiers ticked
        /// while the new row was selected carry into it.
        /// </summary>
        private void memberRowAdded(int rowIndex)
        {
            // メンバ変数修飾子
            string value = this.getMemberModifiers();   // 編集後の値

            dataMemberName.Rows[rowIndex].Cells[6].Value = value;
        }

        /// <summary>
        /// Same as memberSelectionChanged for the property grid and its checkboxes.
        /// </summary>
        private void propertySelectionChanged(int rowIndex, List<string> checkList)
        {
            if (rowIndex != -1 && dataProperty.Rows[rowIndex].IsNewRow)
            {
                return;
            }

            this.propertyCheckEvent(checkList);
        }

        /// <summary>
        /// Fills column 8 of the appended property row from the current checkboxes.
        /// </summary>
        private void propertyRowAdded(int rowIndex)
        {
            // プロパティ修飾子
            string value = this.getPropertyModifiers();   // 編集後の値

            dataProperty.Rows[rowIndex].Cells[8].Value = value;
        }

        /// <summary>
        /// Same as memberSelectionChanged for the method grid and its checkboxes.
        /// </summary>
        private void methodSelectionChanged(int rowIndex, List<string> checkList)
        {
            if (rowIndex != -1 && dataMethodName.Rows[rowIndex].IsNewRow)
            {
                return;
            }

            // メソッド修飾子
            this.methodCheckEvent(checkList);
        }

        /// <summary>
        /// Fills column 7 of the appended method row from the current checkboxes.
        /// </summary>
        private void methodRowAdded(int rowIndex)
        {
            // メソッド修飾子
            string value = this.getMethodModifiers();   // 編集後の値

            dataMethodName.Rows[rowIndex].Cells[7].Value = value;
        }
        #endregion ///////////////////////////////////////////////////////////////////////

        #region ▲▼ボタンイベント ////////////////////////////////////////////////////////
        /// <summary>
        /// Moves the selected row of the active tab's grid up by one; another tab index does
        /// nothing.
        /// </summary>
        private void tsbtnUp_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                dataMemberName.MoveRowUp();
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                dataProperty.MoveRowUp();
            }
            else if ( tabControl1.SelectedIndex == 2 )
            {
                dataMethodName.MoveRowUp();
            }
        }

        /// <summary>
        /// Moves the selected row of the active tab's grid down by one; another tab index does
        /// nothing.
        /// </summary>
        private void tsbtnDown_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 0)
            {
                dataMemberName.MoveRowDown();
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                dataProperty.MoveRowDown();
            }
            else if ( tabControl1.SelectedIndex == 2 )
            {
                dataMethodName.MoveRowDown();
            }
        }
        #endregion ////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Runs once per rejected click: it clears every error the provider shows and stops the
        /// timer, so each message stays visible for one interval.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.errorProvider1.Clear();

            timer1.Enabled = false;
        }
    }
}
