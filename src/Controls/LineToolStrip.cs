/*
 * A toolbar of seven relation-line buttons. A click is turned into a LineStyle value and announced
 * through LineStyleChanged. InitializeComponent creates designer buttons captioned
 * "toolStripButton1" to "toolStripButton7" and attaches ItemClicked to the strip.
 * InitializeRelationButtons clears those buttons and adds new image-only buttons whose Text is
 * exactly a case label in the switch. Until it is called, every click maps to None. The button
 * Text works as the lookup key even though only the image is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Controls
{
    /// <summary>
    /// 関連線の種類を選択するツールストリップを表すクラスです。
    /// </summary>
    public class LineToolStrip : ToolStrip
    {
        /// <summary>
        /// タイプイベント動作を表すデリゲートです。
        /// </summary>
        public delegate void LineStyleChangedHandler(LineStyle type);

        /// <summary>
        /// タイプイベントです。
        /// </summary>
        public event LineStyleChangedHandler LineStyleChanged;
        private IContainer components; 
       
        private ToolStripButton associationButton;
        private ToolStripButton compositionButton;
        private ToolStripButton aggregationButton;
        private ToolStripButton generalizationButton;
        private ToolStripButton realizationButton;
        private ToolStripButton dependencyButton;
        private ToolStripButton commentButton;

        /// <summary>
        /// None is the result for any clicked item whose text matches no case.
        /// </summary>
        public enum LineStyle
        {
            None,
            Association,
            Composition,
            Aggregation,
            Generalization,
            Realization,
            Dependency,
            Comment,
        }
        
        
        public LineToolStrip()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the items in a fixed order, from association to comment. Clearing first stops
        /// the designer buttons staying alongside the new ones.
        /// </summary>
        public void InitializeRelationButtons()
        {
            this.Items.Clear();


            this.associationButton = new ToolStripButton();
            this.associationButton.Image = global::TextDemo.Properties.Resources.Association;
            this.associationButton.Text = "Association";
            // Only the image is displayed. Text is still set, because the click handler identifies
            // the button by it.
            this.associationButton.DisplayStyle = ToolStripItemDisplayStyle.Image;

            this.Items.AddRange(new ToolStripItem[] { associationButton });

            this.compositionButton = new ToolStripButton();
            this.compositionButton.Image = global::TextDemo.Properties.Resources.Composition;
            this.compositionButton.Text = "Composition";
            this.compositionButton.DisplayStyle = ToolStripItemDisplayStyle.Image;

            this.Items.AddRange(new ToolStripItem[] { compositionButton });

            this.aggregationButton = new ToolStripButton();
            this.aggregationButton.Image = global::TextDemo.Properties.Resources.Aggregation;
            this.aggregationButton.Text = "Aggregation";
            this.aggregationButton.DisplayStyle = ToolStripItemDisplayStyle.Image;

            this.Items.AddRange(new ToolStripItem[] { aggregationButton });

            this.generalizationButton = new ToolStripButton();
            this.generalizationButton.Image = global::TextDemo.Properties.Resources.Generalization;
            this.generalizationButton.Text = "Generalization";
            this.generalizationButton.DisplayStyle = ToolStripItemDisplayStyle.Image;

            this.Items.AddRange(new ToolStripItem[] { generalizationButton });

            this.realizationButton = new ToolStripButton();
            this.realizationButton.Image = global::TextDemo.Properties.Resources.Realization;
            this.realizationButton.Text = "Realization";
            this.realizationButton.DisplayStyle = ToolStripItemDisplayStyle.Image;

            this.Items.AddRange(new ToolStripItem[] { realizationButton });

            this.dependencyButton = new ToolStripButton();
            this.dependencyButton.Image = global::TextDemo.Properties.Resources.Dependency;
            this.dependencyButton.Text = "Dependency";
            this.dependencyButton.DisplayStyle = ToolStripItemDisplayStyle.Image;

            this.Items.AddRange(new ToolStripItem[] { dependencyButton });

            this.commentButton = new ToolStripButton();
            this.commentButton.Image = global::TextDemo.Properties.Resources.CommentRel;
            this.commentButton.Text = "Comment";
            this.commentButton.DisplayStyle = ToolStripItemDisplayStyle.Image;

            this.Items.AddRange(new ToolStripItem[] { commentButton });
        }
       
                /// <summary>
        /// 各ボタンが押下されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LineToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
          {
              // 選択されたボタンを判定
              String clickedText = e.ClickedItem.Text;
              // Stays None when no case matches.
              LineStyle style = LineStyle.None;
              switch (clickedText)
              {
                  case "Association":
                      style = LineStyle.Association;
                      break;
                  case "Composition":
                      style = LineStyle.Composition;
                      break;
                  case "Aggregation":
                      style = LineStyle.Aggregation;
                      break;
                  case "Generalization":
                      style = LineStyle.Generalization;
                      break;
                  case "Realization":
                      style = LineStyle.Realization;
                      break;
                  case "Dependency":
                      style = LineStyle.Dependency;
                      break;
                  case "Comment":
                      style = LineStyle.Comment;
                      break;
                  default:
                      break;
              }

              // Raised on every click, including clicks that resolve to None, so listeners must
              // handle None.
              if (this.LineStyleChanged != null)
              {
                  this.LineStyleChanged(style);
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

        /// <summary>
        /// Designer setup. These buttons stay on the strip until InitializeRelationButtons removes
        /// them. Their texts match no case in the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineToolStrip));
            this.associationButton = new System.Windows.Forms.ToolStripButton();
            this.compositionButton = new System.Windows.Forms.ToolStripButton();
            this.aggregationButton = new System.Windows.Forms.ToolStripButton();
            this.generalizationButton = new System.Windows.Forms.ToolStripButton();
            this.realizationButton = new System.Windows.Forms.ToolStripButton();
            this.dependencyButton = new System.Windows.Forms.ToolStripButton();
            this.commentButton = new System.Windows.Forms.ToolStripButton();
            this.SuspendLayout();
            // 
            // toolStripButton1
            // 
            this.associationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.associationButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.associationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.associationButton.Name = "toolStripButton1";
            this.associationButton.Size = new System.Drawing.Size(23, 22);
            this.associationButton.Text = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            this.compositionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.compositionButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.compositionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.compositionButton.Name = "toolStripButton2";
            this.compositionButton.Size = new System.Drawing.Size(23, 22);
            this.compositionButton.Text = "toolStripButton2";
            // 
            // toolStripButton3
            // 
            this.aggregationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.aggregationButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.aggregationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.aggregationButton.Name = "toolStripButton3";
            this.aggregationButton.Size = new System.Drawing.Size(23, 22);
            this.aggregationButton.Text = "toolStripButton3";
            // 
            // toolStripButton4
            // 
            this.generalizationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.generalizationButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
            this.generalizationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.generalizationButton.Name = "toolStripButton4";
            this.generalizationButton.Size = new System.Drawing.Size(23, 20);
            this.generalizationButton.Text = "toolStripButton4";
            // 
            // toolStripButton5
            // 
            this.realizationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.realizationButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
            this.realizationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.realizationButton.Name = "toolStripButton5";
            this.realizationButton.Size = new System.Drawing.Size(23, 23);
            this.realizationButton.Text = "toolStripButton5";
            // 
            // toolStripButton6
            // 
            this.dependencyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dependencyButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
            this.dependencyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dependencyButton.Name = "toolStripButton6";
            this.dependencyButton.Size = new System.Drawing.Size(23, 23);
            this.dependencyButton.Text = "toolStripButton6";
            // 
            // toolStripButton7
            // 
            this.commentButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.commentButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
            this.commentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.commentButton.Name = "toolStripButton7";
            this.commentButton.Size = new System.Drawing.Size(23, 23);
            this.commentButton.Text = "toolStripButton7";
            // 
            // LineToolStrip
            // 
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.associationButton,
            this.compositionButton,
            this.aggregationButton,
            this.generalizationButton,
            this.realizationButton,
            this.dependencyButton,
            this.commentButton});
            this.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.LineToolStrip_ItemClicked);
            this.ResumeLayout(false);

        }
    }
}
