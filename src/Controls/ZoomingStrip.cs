/*
 * A ToolStripItem slider for zoom factors from 0.1 to 4, with 1 at the centre. ZoomValue clamps
 * incoming values, and only an actual change raises ZoomValueChanged and repaints. Pressing or
 * dragging with the left button passes the pointer's X, and whether no modifier key is held, to
 * UpdateValueFromPosition. Painting draws a track line with a tick at the centre, then the thumb
 * image. The thumb is placed on a piecewise-linear scale: the left half covers 0.1 to 1 and the
 * right half covers 1 to 4.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
using TextDemo.Properties;
using Resources = TextDemo.Properties.Resources;

namespace Controls
{
    /// <summary>
    /// Zoomスライダです。
    /// </summary>
    [DefaultEvent("ZoomValueChanged")]
    [DefaultProperty("ZoomValue")]
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public partial class ZoomingStrip : ToolStripItem
    {
        /// <summary>
        /// Limits enforced by the ZoomValue setter. DrawTrackbar's scale assumes these same values:
        /// 0.9 is 1 minus MinZoom, and 3 is MaxZoom minus 1.
        /// </summary>
        private const float MaxZoom = 4f;
        private const float MinZoom = 0.1f;
        private const float DefaultZoom = 1f;
        private const int DefaultWidth = 100;
        private const Int32 Spacing = 4;
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// 値が変更されたイベントの宣言
        /// </summary>
        public event EventHandler ZoomValueChanged;
        /// <summary>
        /// Starts at 1, so the thumb starts at the centre.
        /// </summary>
        private float _value = 1f;
        
      
        public ZoomingStrip()
        {
            this.InitializeComponent();
        }
       
        /// <summary>
        /// Zoom倍率
        /// </summary>
        public float ZoomValue
        {
            get
            { return _value; }
            // Clamps first, so setting 5 stores 4 and setting 0.05 stores 0.1.
            set
            {
                //  上限
                if (value > MaxZoom)
                    value = MaxZoom;
                //  下限
                if (value < MinZoom)
                    value = MinZoom;

                // An equal value after clamping raises no event. Setting 6 while already at 4
                // leaves everything as it is.
                if (this._value != value)
                {
                    //  値を変更して再描画
                    this._value = value;
                    this.OnZoomValueChanged(EventArgs.Empty);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// デフォルトのサイズ
        /// </summary>
        protected override Size DefaultSize
        {
            // Width defaults to DefaultWidth; height comes from the base item.
            get { return new Size(DefaultWidth, base.DefaultSize.Height); }
        }

        /// <summary>
        /// 好適なサイズを取得する
        /// </summary>
        /// <param name="constrainingSize"></param>
        /// <returns></returns>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            // Never asks for less than 100 pixels of width.
            return new Size(Math.Max(DefaultWidth, this.Size.Width), this.Size.Height);
        }

        /// <summary>
        /// Zoom値が変更されたイベント
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnZoomValueChanged(EventArgs e)
        {
            if (this.ZoomValueChanged != null)
                this.ZoomValueChanged(this, e);
        }
       
        /// <summary>
        /// マウスダウン時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.Enabled && e.Button == MouseButtons.Left)
            {
                // The flag is true only when no modifier key is held during the press.
                bool fromCenter = (Control.ModifierKeys == Keys.None);
                
                this.UpdateValueFromPosition(e.X, fromCenter);
            }
        }
       
        /// <summary>
        /// マウス移動時の処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.Enabled && e.Button == MouseButtons.Left)
            {
                bool fromCenter = (Control.ModifierKeys == Keys.None);
                
                this.UpdateValueFromPosition(e.X, fromCenter);
            }
        }
        
        /// <summary>
        /// ペイントイベントがコントロールに乗っ取られたとき動作
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var g = e.Graphics;
            
            // The centre of the item is where zoom 1 sits, marked by the tick drawn below.
            Point pt = new Point(this.Width / 2, this.Height / 2);
            // ペンのオフセット
            var thumbWidth = ThumbWidth / 2;

            // The track is inset by half a thumb at each end, so the thumb image stays inside the
            // item at both 0.1 and 4.
            var start = thumbWidth;
            var end = this.Width - thumbWidth;
            
            // The tick is 6 pixels tall, centred on the track.
            var tickTop = pt.Y - 3;
            var tickBottom = pt.Y + 3;
            //  針の線
            var pen = this.Enabled ? EnabledPen : DisabledPen;
            // スライダの基盤描画
            g.DrawLine(pen, start, pt.Y, end, pt.Y);
            g.DrawLine(pen, pt.X, tickTop, pt.X, tickBottom);
            // スライダのトラックバー描画
            if (this.Enabled)
            {
                DrawTrackbar(g, TrackBarThumbState.Normal);
            }
            else
            {
                DrawTrackbar(g, TrackBarThumbState.Disabled);
            }
        }
        
        /// <summary>
        /// トラックバーの描画
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="state"></param>
        private void DrawTrackbar(Graphics graphics, TrackBarThumbState state)
        {
            // Width/2 - ThumbWidth/2 uses integer division. With Width 100 and a 10-pixel thumb it
            // is 45. Value 0.1 gives x 5, value 1 gives 50 and value 4 gives 95, which are the
            // track's ends and centre.
            int x = 0;

            if (this._value < 1)
            {
                // Left half. For example, 0.46 gives 45/0.9 * 0.36 = 18, plus 5, so x is 23.
                x = (int)Math.Round((this.Width / 2 - ThumbWidth / 2) / 0.9f * (this._value - 0.1f)) + ThumbWidth / 2;
            }
            else
            {
                // Right half. For example, 2.2 gives 45/3 * 1.2 = 18, plus 50, so x is 68.
                x = (int)Math.Round((this.Width / 2 - ThumbWidth / 2) / 3f * (this._value - 1f)) + this.Width / 2;
            }

            var image = (state == TrackBarThumbState.Disabled) ? Resources.DisabledSlider : Resources.Slider;

            // Centres the thumb image vertically, and horizontally on x.
            var top = this.Height / 2 - ThumbHeight / 2;
            var left = x - ThumbWidth / 2;

            graphics.DrawImage(image, left, top, ThumbWidth, ThumbHeight);
        }       

        /// <summary>
        /// コントロールを破棄する
        /// </summary>
        /// <param name="disposing">
        /// アンマネージ リソースと共にマネージ リソースを解放する場合
        /// は true <see langword="を指定する" />。
        /// 解放する場合は false を指定する。
        /// </param>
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
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// The thumb size is read once from the slider image and is used both for drawing and for
        /// the scale above.
        /// </summary>
        private static readonly Int32 ThumbWidth = Resources.Slider.Width;
        private static readonly Int32 ThumbHeight = Resources.Slider.Height;

        /// <summary>
        /// These are shared system pens; this class uses them without disposing them.
        /// </summary>
        private static readonly Pen EnabledPen = SystemPens.ControlDarkDark;
        private static readonly Pen DisabledPen = SystemPens.ControlDark;
    }
}
