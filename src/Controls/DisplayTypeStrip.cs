/*
 * A two-button toolbar that switches diagram labels between physical and logical names. Only one
 * of the two buttons may be checked at a time. The strip's ItemClicked handler keeps the pair
 * opposite, writes the choice to Preferences.AppSettings.ClassDiagramButuri and raises
 * NameModeChanged with that value. InitializeComponent creates image buttons with designer texts.
 * InitializeItems clears them and puts in text buttons whose captions are exactly the strings
 * ItemClicked compares against, so it must be called before clicks map to a mode.
 * SelectPhysicalName and SelectLogicalName set the pair from code without raising the event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Controls
{
    /// <summary>
    /// 物名、論名を切替えを行うボタンのコントロールです
    /// </summary>
    public class DisplayTypeStrip : ToolStrip
    {
        /// <summary>
        /// タイトル、物名、論名、座標を表示する領域のデリゲートです
        /// </summary>
        public delegate void DisplayTypeChangedHandler(bool isPhysicalName);

        private System.ComponentModel.IContainer components;
        private ToolStripButton physicalNameButton;
        private ToolStripButton logicalNameButton;

        /// <summary>
        /// 物名、論名ボタンがクリックされたときのイベント
        /// </summary>
        public event DisplayTypeChangedHandler NameModeChanged;

        public DisplayTypeStrip()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer buttons with new text buttons and resets the mode to physical. The
        /// new buttons get no Click handlers. Only the strip-level ItemClicked handler, which
        /// survives Items.Clear, reacts to them.
        /// </summary>
        public void InitializeItems()
        {
            this.Items.Clear();

            this.physicalNameButton = new ToolStripButton();
            this.physicalNameButton.Text = "物理名";
            this.physicalNameButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            // CheckOnClick makes each click toggle the button itself. The handlers below then set
            // the other button to the opposite state.
            this.physicalNameButton.CheckOnClick = true;

            this.Items.AddRange(new ToolStripItem[] { physicalNameButton });

            this.logicalNameButton = new ToolStripButton();
            this.logicalNameButton.Text = "論理名";
            this.logicalNameButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.logicalNameButton.CheckOnClick = true;

            this.Items.AddRange(new ToolStripItem[] { this.logicalNameButton });

            // Physical is the starting mode. Logical is left unchecked.
            physicalNameButton.Checked = true;
        }

        /// <summary>
        /// 物名のボタンが押下状態にする
        /// </summary>
        public void SelectPhysicalName()
        {
            this.physicalNameButton.Checked = true;
            this.logicalNameButton.Checked = false;
        }

        /// <summary>
        /// 論名のボタンが押下状態にする
        /// </summary>
        public void SelectLogicalName()
        {
            logicalNameButton.Checked = true;
            physicalNameButton.Checked = false;
        }
    
        /// <summary>
        /// Attached in InitializeComponent only to the designer-created button. After the first
        /// toggle, it sets the other button to the opposite state.
        /// </summary>
        private void PhysicalNameButton_Click(object sender, EventArgs e)
        {
            if (this.physicalNameButton.Checked)
            {
                this.logicalNameButton.Checked = false;

                return;
            }
            this.logicalNameButton.Checked = true;
        }

        private void LogicalNameButton_Click(object sender, EventArgs e)
        {
           
            if (this.logicalNameButton.Checked)
            {
                this.physicalNameButton.Checked = false;
                
                return;
            }
            this.physicalNameButton.Checked = true;
        }

        private void LogicalNameButton_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The branches treat a button's Checked as its state before the click flips it. For
        /// example, clicking a checked physical button checks logical and stores false. Clicks on
        /// buttons whose text is neither caption change no state but still raise the event.
        /// </summary>
        private void DisplayTypeStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            //物理名
            if (e.ClickedItem.Text == "物理名")
            {
                if (physicalNameButton.Checked)
                {
                    this.logicalNameButton.Checked = true;
                    // The setting is written before the event, so listeners read the same value
                    // they are passed.
                    Preferences.AppSettings.ClassDiagramButuri = false;
                }
                else
                {
                    this.logicalNameButton.Checked = false;
                    Preferences.AppSettings.ClassDiagramButuri = true;
                }
            }
           //論理名
            else if (e.ClickedItem.Text == "論理名")
            {
                if (logicalNameButton.Checked)
                {
                    this.physicalNameButton.Checked = true;
                    Preferences.AppSettings.ClassDiagramButuri = true;
                }
                else
                {
                    this.physicalNameButton.Checked = false;
                    Preferences.AppSettings.ClassDiagramButuri = false;
                }
            }

            //物名か論理名変更のイベントがコールした場合
            if (this.NameModeChanged != null)
            {
                // Passes true for physical names and false for logical names.
                this.NameModeChanged(Preferences.AppSettings.ClassDiagramButuri);
            }
        }
   

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose(); 
            } 
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayTypeStrip));
            this.physicalNameButton = new System.Windows.Forms.ToolStripButton();
            this.logicalNameButton = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            // 
            // toolStripButton1
            // 
            this.physicalNameButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.physicalNameButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.physicalNameButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.physicalNameButton.Name = "toolStripButton1";
            this.physicalNameButton.Size = new System.Drawing.Size(23, 22);
            this.physicalNameButton.Text = "toolStripButton1";
            this.physicalNameButton.Click += new System.EventHandler(this.PhysicalNameButton_Click);
            // 
            // toolStripButton2
            // 
            this.logicalNameButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.logicalNameButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.logicalNameButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.logicalNameButton.Name = "toolStripButton2";
            this.logicalNameButton.Size = new System.Drawing.Size(23, 22);
            this.logicalNameButton.Text = "toolStripButton2";
            this.logicalNameButton.CheckedChanged += new System.EventHandler(this.LogicalNameButton_CheckedChanged);
            this.logicalNameButton.Click += new System.EventHandler(this.LogicalNameButton_Click);
            // 
            // DisplayTypeStrip
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.physicalNameButton,
            this.logicalNameButton});
            this.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DisplayTypeStrip_ItemClicked);
            this.ResumeLayout(false);

        }
    }
}
