namespace ItemSettings
{
    partial class ItemEditorForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemEditorForm));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.splitTop = new System.Windows.Forms.SplitContainer();
            this.pnlProperty = new System.Windows.Forms.Panel();
            this.groupProperty = new System.Windows.Forms.GroupBox();
            this.cbPropertyEx5 = new System.Windows.Forms.CheckBox();
            this.cbPropertyEx4 = new System.Windows.Forms.CheckBox();
            this.cbPropertyEx3 = new System.Windows.Forms.CheckBox();
            this.cbPropertyEx2 = new System.Windows.Forms.CheckBox();
            this.cbPropertyEx1 = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataMemberName = new AttributeEditing.AttributeGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.dataProperty = new AttributeEditing.AttributeGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.dataMethodName = new AttributeEditing.OperationGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsbtnClose = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCodeDisplay = new System.Windows.Forms.ToolStripButton();
            this.tsbnAutoWidth = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnUp = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDown = new System.Windows.Forms.ToolStripButton();
            this.pnlMember = new System.Windows.Forms.Panel();
            this.groupMember = new System.Windows.Forms.GroupBox();
            this.chkMember4 = new System.Windows.Forms.CheckBox();
            this.chkMember5 = new System.Windows.Forms.CheckBox();
            this.chkMember3 = new System.Windows.Forms.CheckBox();
            this.chkMember2 = new System.Windows.Forms.CheckBox();
            this.chkMember1 = new System.Windows.Forms.CheckBox();
            this.pnlMethod = new System.Windows.Forms.Panel();
            this.groupMethod = new System.Windows.Forms.GroupBox();
            this.chkMethod5 = new System.Windows.Forms.CheckBox();
            this.chkMethod4 = new System.Windows.Forms.CheckBox();
            this.chkMethod3 = new System.Windows.Forms.CheckBox();
            this.chkMethod2 = new System.Windows.Forms.CheckBox();
            this.chkMethod1 = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAddItem = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnFileSelect = new System.Windows.Forms.Button();
            this.rtbCode = new System.Windows.Forms.RichTextBox();
            this.ofdFile = new System.Windows.Forms.OpenFileDialog();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTop)).BeginInit();
            this.splitTop.Panel1.SuspendLayout();
            this.splitTop.Panel2.SuspendLayout();
            this.splitTop.SuspendLayout();
            this.pnlProperty.SuspendLayout();
            this.groupProperty.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataMemberName)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataProperty)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataMethodName)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.pnlMember.SuspendLayout();
            this.groupMember.SuspendLayout();
            this.pnlMethod.SuspendLayout();
            this.groupMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(12, -1);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 41);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.saveItems_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(90, -1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(76, 40);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.closeForm_Click);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitMain.IsSplitterFixed = true;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitMain.Panel1.Controls.Add(this.splitTop);
            this.splitMain.Panel2.Controls.Add(this.btnSave);
            this.splitMain.Panel2.Controls.Add(this.btnClose);
            this.splitMain.Size = new System.Drawing.Size(1144, 835);
            this.splitMain.SplitterDistance = 786;
            this.splitMain.TabIndex = 4;
            // 
            // splitTop
            // 
            this.splitTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTop.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitTop.Location = new System.Drawing.Point(0, 0);
            this.splitTop.Name = "splitTop";
            this.splitTop.Panel1.Controls.Add(this.pnlProperty);
            this.splitTop.Panel1.Controls.Add(this.tabControl1);
            this.splitTop.Panel1.Controls.Add(this.toolStrip1);
            this.splitTop.Panel1.Controls.Add(this.pnlMember);
            this.splitTop.Panel1.Controls.Add(this.pnlMethod);
            this.splitTop.Panel2.Controls.Add(this.btnClear);
            this.splitTop.Panel2.Controls.Add(this.label3);
            this.splitTop.Panel2.Controls.Add(this.txtAddItem);
            this.splitTop.Panel2.Controls.Add(this.label2);
            this.splitTop.Panel2.Controls.Add(this.label1);
            this.splitTop.Panel2.Controls.Add(this.txtFileName);
            this.splitTop.Panel2.Controls.Add(this.btnFileSelect);
            this.splitTop.Panel2.Controls.Add(this.rtbCode);
            this.splitTop.Size = new System.Drawing.Size(1144, 786);
            this.splitTop.SplitterDistance = 621;
            this.splitTop.TabIndex = 0;
            // 
            // pnlProperty
            // 
            this.pnlProperty.Controls.Add(this.groupProperty);
            this.pnlProperty.Location = new System.Drawing.Point(4, 36);
            this.pnlProperty.Name = "pnlProperty";
            this.pnlProperty.Size = new System.Drawing.Size(472, 44);
            this.pnlProperty.TabIndex = 9;
            // 
            // groupProperty
            // 
            this.groupProperty.Controls.Add(this.cbPropertyEx5);
            this.groupProperty.Controls.Add(this.cbPropertyEx4);
            this.groupProperty.Controls.Add(this.cbPropertyEx3);
            this.groupProperty.Controls.Add(this.cbPropertyEx2);
            this.groupProperty.Controls.Add(this.cbPropertyEx1);
            this.groupProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupProperty.Location = new System.Drawing.Point(0, 0);
            this.groupProperty.Name = "groupProperty";
            this.groupProperty.Size = new System.Drawing.Size(472, 44);
            this.groupProperty.TabIndex = 4;
            this.groupProperty.TabStop = false;
            this.groupProperty.Text = "プロパティ修飾子";
            // 
            // cbPropertyEx5
            // 
            this.cbPropertyEx5.AutoSize = true;
            this.cbPropertyEx5.Location = new System.Drawing.Point(295, 18);
            this.cbPropertyEx5.Name = "chkProperty5";
            this.cbPropertyEx5.Size = new System.Drawing.Size(58, 16);
            this.cbPropertyEx5.TabIndex = 5;
            this.cbPropertyEx5.Text = "Sealed";
            this.cbPropertyEx5.UseVisualStyleBackColor = true;
            this.cbPropertyEx5.Click += new System.EventHandler(this.chkProperty_Click);
            // 
            // cbPropertyEx4
            // 
            this.cbPropertyEx4.AutoSize = true;
            this.cbPropertyEx4.Location = new System.Drawing.Point(225, 18);
            this.cbPropertyEx4.Name = "chkProperty4";
            this.cbPropertyEx4.Size = new System.Drawing.Size(67, 16);
            this.cbPropertyEx4.TabIndex = 3;
            this.cbPropertyEx4.Text = "Override";
            this.cbPropertyEx4.UseVisualStyleBackColor = true;
            this.cbPropertyEx4.Click += new System.EventHandler(this.chkProperty_Click);
            // 
            // cbPropertyEx3
            // 
            this.cbPropertyEx3.AutoSize = true;
            this.cbPropertyEx3.Location = new System.Drawing.Point(155, 18);
            this.cbPropertyEx3.Name = "chkProperty3";
            this.cbPropertyEx3.Size = new System.Drawing.Size(68, 16);
            this.cbPropertyEx3.TabIndex = 2;
            this.cbPropertyEx3.Text = "Abstract";
            this.cbPropertyEx3.UseVisualStyleBackColor = true;
            this.cbPropertyEx3.Click += new System.EventHandler(this.chkProperty_Click);
            // 
            // cbPropertyEx2
            // 
            this.cbPropertyEx2.AutoSize = true;
            this.cbPropertyEx2.Location = new System.Drawing.Point(85, 18);
            this.cbPropertyEx2.Name = "chkProperty2";
            this.cbPropertyEx2.Size = new System.Drawing.Size(58, 16);
            this.cbPropertyEx2.TabIndex = 1;
            this.cbPropertyEx2.Text = "Virtual";
            this.cbPropertyEx2.UseVisualStyleBackColor = true;
            this.cbPropertyEx2.Click += new System.EventHandler(this.chkProperty_Click);
            // 
            // cbPropertyEx1
            // 
            this.cbPropertyEx1.AutoSize = true;
            this.cbPropertyEx1.Location = new System.Drawing.Point(15, 18);
            this.cbPropertyEx1.Name = "chkProperty1";
            this.cbPropertyEx1.Size = new System.Drawing.Size(54, 16);
            this.cbPropertyEx1.TabIndex = 0;
            this.cbPropertyEx1.Text = "Static";
            this.cbPropertyEx1.UseVisualStyleBackColor = true;
            this.cbPropertyEx1.Click += new System.EventHandler(this.chkProperty_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(0, 86);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(621, 700);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataMemberName);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(613, 674);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "メンバ変数";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataMemberName
            // 
            this.dataMemberName.AllowUserToResizeRows = false;
            this.dataMemberName.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataMemberName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataMemberName.Location = new System.Drawing.Point(3, 3);
            this.dataMemberName.Name = "memberItemDataGridView1";
            this.dataMemberName.RowTemplate.Height = 21;
            this.dataMemberName.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataMemberName.Size = new System.Drawing.Size(607, 668);
            this.dataMemberName.TabIndex = 0;
            this.dataMemberName.SelectionSnapshotChanged += new AttributeEditing.ReorderableDataGrid.SelectionChangedHandler(this.memberSelectionChanged);
            this.dataMemberName.RowAppended += new AttributeEditing.ReorderableDataGrid.RowAddedHandler(this.memberRowAdded);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.dataProperty);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(613, 674);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "プロパティ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // dataProperty
            // 
            this.dataProperty.AllowUserToResizeRows = false;
            this.dataProperty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataProperty.Location = new System.Drawing.Point(3, 3);
            this.dataProperty.Name = "propertyItemDataGridView1";
            this.dataProperty.RowTemplate.Height = 21;
            this.dataProperty.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataProperty.Size = new System.Drawing.Size(607, 668);
            this.dataProperty.TabIndex = 0;
            this.dataProperty.SelectionSnapshotChanged += new AttributeEditing.ReorderableDataGrid.SelectionChangedHandler(this.propertySelectionChanged);
            this.dataProperty.RowAppended += new AttributeEditing.ReorderableDataGrid.RowAddedHandler(this.propertyRowAdded);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataMethodName);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(613, 674);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "メソッド";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // dataMethodName
            // 
            this.dataMethodName.AllowUserToResizeRows = false;
            this.dataMethodName.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataMethodName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataMethodName.Location = new System.Drawing.Point(3, 3);
            this.dataMethodName.Name = "methodItemDataGridView1";
            this.dataMethodName.RowTemplate.Height = 21;
            this.dataMethodName.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataMethodName.Size = new System.Drawing.Size(607, 668);
            this.dataMethodName.TabIndex = 0;
            this.dataMethodName.SelectionSnapshotChanged += new AttributeEditing.ReorderableDataGrid.SelectionChangedHandler(this.methodSelectionChanged);
            this.dataMethodName.RowAppended += new AttributeEditing.ReorderableDataGrid.RowAddedHandler(this.methodRowAdded);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSave,
            this.tsbtnClose,
            this.tsbtnCodeDisplay,
            this.tsbnAutoWidth,
            this.toolStripSeparator1,
            this.tsbtnUp,
            this.tsbtnDown});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(621, 33);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSave.Image")));
            this.tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSave.Name = "tsbtnSave";
            this.tsbtnSave.Size = new System.Drawing.Size(36, 30);
            this.tsbtnSave.Text = "保存";
            this.tsbtnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tsbtnClose
            // 
            this.tsbtnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnClose.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnClose.Image")));
            this.tsbtnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClose.Name = "tsbtnClose";
            this.tsbtnClose.Size = new System.Drawing.Size(48, 30);
            this.tsbtnClose.Text = "閉じる";
            this.tsbtnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tsbtnCodeDisplay
            // 
            this.tsbtnCodeDisplay.Checked = true;
            this.tsbtnCodeDisplay.CheckOnClick = true;
            this.tsbtnCodeDisplay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnCodeDisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnCodeDisplay.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnCodeDisplay.Image")));
            this.tsbtnCodeDisplay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCodeDisplay.Name = "tsbtnCodeDisplay";
            this.tsbtnCodeDisplay.Size = new System.Drawing.Size(72, 30);
            this.tsbtnCodeDisplay.Text = "コード表示";
            this.tsbtnCodeDisplay.CheckedChanged += new System.EventHandler(this.tsbtnCodeDisplay_CheckedChanged);
            // 
            // tsbnAutoWidth
            // 
            this.tsbnAutoWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbnAutoWidth.Image = ((System.Drawing.Image)(resources.GetObject("tsbnAutoWidth.Image")));
            this.tsbnAutoWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnAutoWidth.Name = "tsbnAutoWidth";
            this.tsbnAutoWidth.Size = new System.Drawing.Size(72, 30);
            this.tsbnAutoWidth.Text = "幅自動調整";
            this.tsbnAutoWidth.Click += new System.EventHandler(this.tsbnAutoWidth_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
            // 
            // tsbtnUp
            // 
            this.tsbtnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnUp.Image")));
            this.tsbtnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnUp.Name = "tsbtnUp";
            this.tsbtnUp.Size = new System.Drawing.Size(24, 30);
            this.tsbtnUp.Text = "▲";
            this.tsbtnUp.Click += new System.EventHandler(this.tsbtnUp_Click);
            // 
            // tsbtnDown
            // 
            this.tsbtnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDown.Image")));
            this.tsbtnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDown.Name = "tsbtnDown";
            this.tsbtnDown.Size = new System.Drawing.Size(24, 30);
            this.tsbtnDown.Text = "▼";
            this.tsbtnDown.Click += new System.EventHandler(this.tsbtnDown_Click);
            // 
            // pnlMember
            // 
            this.pnlMember.Controls.Add(this.groupMember);
            this.pnlMember.Location = new System.Drawing.Point(4, 36);
            this.pnlMember.Name = "pnlMember";
            this.pnlMember.Size = new System.Drawing.Size(435, 44);
            this.pnlMember.TabIndex = 1;
            // 
            // groupMember
            // 
            this.groupMember.Controls.Add(this.chkMember4);
            this.groupMember.Controls.Add(this.chkMember5);
            this.groupMember.Controls.Add(this.chkMember3);
            this.groupMember.Controls.Add(this.chkMember2);
            this.groupMember.Controls.Add(this.chkMember1);
            this.groupMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMember.Location = new System.Drawing.Point(0, 0);
            this.groupMember.Name = "groupMember";
            this.groupMember.Size = new System.Drawing.Size(435, 44);
            this.groupMember.TabIndex = 0;
            this.groupMember.TabStop = false;
            this.groupMember.Text = "メンバ変数修飾子";
            // 
            // chkMember4
            // 
            this.chkMember4.AutoSize = true;
            this.chkMember4.Location = new System.Drawing.Point(225, 18);
            this.chkMember4.Name = "chkMember4";
            this.chkMember4.Size = new System.Drawing.Size(46, 16);
            this.chkMember4.TabIndex = 4;
            this.chkMember4.Text = "New";
            this.chkMember4.UseVisualStyleBackColor = true;
            this.chkMember4.Click += new System.EventHandler(this.chkMember_Click);
            // 
            // chkMember5
            // 
            this.chkMember5.AutoSize = true;
            this.chkMember5.Location = new System.Drawing.Point(295, 18);
            this.chkMember5.Name = "chkMember5";
            this.chkMember5.Size = new System.Drawing.Size(66, 16);
            this.chkMember5.TabIndex = 3;
            this.chkMember5.Text = "Violatile";
            this.chkMember5.UseVisualStyleBackColor = true;
            this.chkMember5.Click += new System.EventHandler(this.chkMember_Click);
            // 
            // chkMember3
            // 
            this.chkMember3.AutoSize = true;
            this.chkMember3.Location = new System.Drawing.Point(155, 18);
            this.chkMember3.Name = "chkMember3";
            this.chkMember3.Size = new System.Drawing.Size(54, 16);
            this.chkMember3.TabIndex = 2;
            this.chkMember3.Text = "Const";
            this.chkMember3.UseVisualStyleBackColor = true;
            this.chkMember3.Click += new System.EventHandler(this.chkMember_Click);
            // 
            // chkMember2
            // 
            this.chkMember2.AutoSize = true;
            this.chkMember2.Location = new System.Drawing.Point(85, 18);
            this.chkMember2.Name = "chkMember2";
            this.chkMember2.Size = new System.Drawing.Size(71, 16);
            this.chkMember2.TabIndex = 1;
            this.chkMember2.Text = "Readonly";
            this.chkMember2.UseVisualStyleBackColor = true;
            this.chkMember2.Click += new System.EventHandler(this.chkMember_Click);
            // 
            // chkMember1
            // 
            this.chkMember1.AutoSize = true;
            this.chkMember1.Location = new System.Drawing.Point(15, 18);
            this.chkMember1.Name = "chkMember1";
            this.chkMember1.Size = new System.Drawing.Size(54, 16);
            this.chkMember1.TabIndex = 2;
            this.chkMember1.Text = "Static";
            this.chkMember1.UseVisualStyleBackColor = true;
            this.chkMember1.Click += new System.EventHandler(this.chkMember_Click);
            // 
            // pnlMethod
            // 
            this.pnlMethod.Controls.Add(this.groupMethod);
            this.pnlMethod.Location = new System.Drawing.Point(4, 36);
            this.pnlMethod.Name = "pnlMethod";
            this.pnlMethod.Size = new System.Drawing.Size(472, 44);
            this.pnlMethod.TabIndex = 8;
            // 
            // groupMethod
            // 
            this.groupMethod.Controls.Add(this.chkMethod5);
            this.groupMethod.Controls.Add(this.chkMethod4);
            this.groupMethod.Controls.Add(this.chkMethod3);
            this.groupMethod.Controls.Add(this.chkMethod2);
            this.groupMethod.Controls.Add(this.chkMethod1);
            this.groupMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupMethod.Location = new System.Drawing.Point(0, 0);
            this.groupMethod.Name = "groupMethod";
            this.groupMethod.Size = new System.Drawing.Size(472, 44);
            this.groupMethod.TabIndex = 4;
            this.groupMethod.TabStop = false;
            this.groupMethod.Text = "メソッド修飾子";
            // 
            // chkMethod5
            // 
            this.chkMethod5.AutoSize = true;
            this.chkMethod5.Location = new System.Drawing.Point(295, 18);
            this.chkMethod5.Name = "chkMethod5";
            this.chkMethod5.Size = new System.Drawing.Size(62, 16);
            this.chkMethod5.TabIndex = 5;
            this.chkMethod5.Text = "Internal";
            this.chkMethod5.UseVisualStyleBackColor = true;
            this.chkMethod5.Click += new System.EventHandler(this.chkMethod_Click);
            // 
            // chkMethod4
            // 
            this.chkMethod4.AutoSize = true;
            this.chkMethod4.Location = new System.Drawing.Point(225, 18);
            this.chkMethod4.Name = "chkMethod4";
            this.chkMethod4.Size = new System.Drawing.Size(67, 16);
            this.chkMethod4.TabIndex = 3;
            this.chkMethod4.Text = "Override";
            this.chkMethod4.UseVisualStyleBackColor = true;
            this.chkMethod4.Click += new System.EventHandler(this.chkMethod_Click);
            // 
            // chkMethod3
            // 
            this.chkMethod3.AutoSize = true;
            this.chkMethod3.Location = new System.Drawing.Point(155, 18);
            this.chkMethod3.Name = "chkMethod3";
            this.chkMethod3.Size = new System.Drawing.Size(68, 16);
            this.chkMethod3.TabIndex = 2;
            this.chkMethod3.Text = "Abstract";
            this.chkMethod3.UseVisualStyleBackColor = true;
            this.chkMethod3.Click += new System.EventHandler(this.chkMethod_Click);
            // 
            // chkMethod2
            // 
            this.chkMethod2.AutoSize = true;
            this.chkMethod2.Location = new System.Drawing.Point(85, 18);
            this.chkMethod2.Name = "chkMethod2";
            this.chkMethod2.Size = new System.Drawing.Size(58, 16);
            this.chkMethod2.TabIndex = 1;
            this.chkMethod2.Text = "Virtual";
            this.chkMethod2.UseVisualStyleBackColor = true;
            this.chkMethod2.Click += new System.EventHandler(this.chkMethod_Click);
            // 
            // chkMethod1
            // 
            this.chkMethod1.AutoSize = true;
            this.chkMethod1.Location = new System.Drawing.Point(15, 18);
            this.chkMethod1.Name = "chkMethod1";
            this.chkMethod1.Size = new System.Drawing.Size(54, 16);
            this.chkMethod1.TabIndex = 0;
            this.chkMethod1.Text = "Static";
            this.chkMethod1.UseVisualStyleBackColor = true;
            this.chkMethod1.Click += new System.EventHandler(this.chkMethod_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(97, 12);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(37, 25);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "クリア";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "ファイル";
            // 
            // txtAddItem
            // 
            this.txtAddItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddItem.Location = new System.Drawing.Point(7, 61);
            this.txtAddItem.Multiline = true;
            this.txtAddItem.Name = "txtAdddItem";
            this.txtAddItem.Size = new System.Drawing.Size(482, 39);
            this.txtAddItem.TabIndex = 5;
            this.txtAddItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAddItem_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "追加項目";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(7, 106);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 680);
            this.label1.TabIndex = 3;
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.Location = new System.Drawing.Point(136, 15);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(349, 19);
            this.txtFileName.TabIndex = 2;
            // 
            // btnFileSelect
            // 
            this.btnFileSelect.Location = new System.Drawing.Point(60, 12);
            this.btnFileSelect.Name = "btnFileSelect";
            this.btnFileSelect.Size = new System.Drawing.Size(37, 25);
            this.btnFileSelect.TabIndex = 1;
            this.btnFileSelect.Text = "…";
            this.btnFileSelect.UseVisualStyleBackColor = true;
            this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);
            // 
            // rtbCode
            // 
            this.rtbCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbCode.Location = new System.Drawing.Point(38, 106);
            this.rtbCode.Name = "richTextBox1";
            this.rtbCode.Size = new System.Drawing.Size(472, 677);
            this.rtbCode.TabIndex = 0;
            this.rtbCode.Text = "";
            this.rtbCode.WordWrap = false;
            // 
            // ofdFile
            // 
            this.ofdFile.FileName = "openFileDialog1";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ItemEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1144, 835);
            this.Controls.Add(this.splitMain);
            this.Name = "frmItemSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "項目編集";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmItemSetting_FormClosing);
            this.Load += new System.EventHandler(this.frmItemSetting_Load);
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            this.splitTop.Panel1.ResumeLayout(false);
            this.splitTop.Panel2.ResumeLayout(false);
            this.splitTop.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitTop)).EndInit();
            this.splitTop.ResumeLayout(false);
            this.pnlProperty.ResumeLayout(false);
            this.groupProperty.ResumeLayout(false);
            this.groupProperty.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataMemberName)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataProperty)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataMethodName)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlMember.ResumeLayout(false);
            this.groupMember.ResumeLayout(false);
            this.groupMember.PerformLayout();
            this.pnlMethod.ResumeLayout(false);
            this.groupMethod.ResumeLayout(false);
            this.groupMethod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private AttributeEditing.AttributeGrid dataMemberName;
        private AttributeEditing.OperationGrid dataMethodName;
        private AttributeEditing.AttributeGridView dataProperty;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbtnCodeDisplay;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.SplitContainer splitTop;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.Button btnFileSelect;
        private System.Windows.Forms.RichTextBox rtbCode;
        private System.Windows.Forms.OpenFileDialog ofdFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtAddItem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripButton tsbnAutoWidth;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ToolStripButton tsbtnSave;
        private System.Windows.Forms.ToolStripButton tsbtnClose;
        private System.Windows.Forms.GroupBox groupProperty;
        private System.Windows.Forms.CheckBox cbPropertyEx4;
        private System.Windows.Forms.CheckBox cbPropertyEx3;
        private System.Windows.Forms.CheckBox cbPropertyEx2;
        private System.Windows.Forms.CheckBox cbPropertyEx1;
        private System.Windows.Forms.CheckBox cbPropertyEx5;
        private System.Windows.Forms.GroupBox groupMember;
        private System.Windows.Forms.CheckBox chkMember4;
        private System.Windows.Forms.CheckBox chkMember5;
        private System.Windows.Forms.CheckBox chkMember3;
        private System.Windows.Forms.CheckBox chkMember2;
        private System.Windows.Forms.CheckBox chkMember1;
        private System.Windows.Forms.Panel pnlMethod;
        private System.Windows.Forms.Panel pnlMember;
        private System.Windows.Forms.Panel pnlProperty;
        private System.Windows.Forms.GroupBox groupMethod;
        private System.Windows.Forms.CheckBox chkMethod5;
        private System.Windows.Forms.CheckBox chkMethod4;
        private System.Windows.Forms.CheckBox chkMethod3;
        private System.Windows.Forms.CheckBox chkMethod2;
        private System.Windows.Forms.CheckBox chkMethod1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbtnUp;
        private System.Windows.Forms.ToolStripButton tsbtnDown;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
