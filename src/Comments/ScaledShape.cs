/*
 * Holds a shape's position and size at the current zoom, plus its fill colour and its selected,
 * highlighted and hidden flags, for subclasses to build on. The four base values always stay in
 * the current zoom: setting Scale converts them from the old factor to the new one, and
 * ScaledWidth divides the zoom back out. Subclasses read and write the protected fields directly,
 * while outside code reads the base values only through the getters.
 */
namespace Comments {
    using System.Drawing;

    /// <summary>
    /// 倍率付きの図形の位置、サイズ、選択状態を保持する基底クラス
    /// </summary>
    public abstract class ScaledShape {

        /// <summary>左端（現在の倍率）</summary>
        protected float baseLeft;

        /// <summary>上端（現在の倍率）</summary>
        protected float baseTop;

        /// <summary>幅（現在の倍率）</summary>
        protected float baseRight;

        /// <summary>高さ（現在の倍率）</summary>
        protected float baseBottom;

        /// <summary>現在の倍率</summary>
        protected float scale = 1;

        /// <summary>倍率で割った位置、サイズ（保存用）</summary>
        protected float scaledLeft;
        protected float scaledTop;
        protected float scaledRight;
        protected float scaledBottom;

        /// <summary>背景色</summary>
        protected Color fillColor = Color.White;

        /// <summary>選択中</summary>
        protected bool isSelected;

        /// <summary>接続先として強調中</summary>
        protected bool isHighlighted;

        /// <summary>削除予定</summary>
        private bool isHidden;

        /// <summary>倍率。位置とサイズを旧倍率から新倍率へ換算する</summary>
        public float Scale {
            get { return this.scale; }
            set {
                // Each base value is divided by the old scale and multiplied by the new one, so
                // the old scale must not be zero. For example, going from 1 to 2 turns a baseLeft
                // of 10 into 20. Setting the same value again leaves the fields untouched.
                if (this.scale != value) {
                    this.baseLeft = this.baseLeft / this.scale * value;
                    this.baseTop = this.baseTop / this.scale * value;
                    this.baseRight = this.baseRight / this.scale * value;
                    this.baseBottom = this.baseBottom / this.scale * value;
                }
                this.scale = value;
            }
        }

        public bool IsSelected {
            get { return this.isSelected; }
            set { this.isSelected = value; }
        }

        public bool IsHighlighted {
            get { return this.isHighlighted; }
            set { this.isHighlighted = value; }
        }

        public bool IsHidden {
            get { return this.isHidden; }
            set { this.isHidden = value; }
        }

        public Color FillColor {
            get { return this.fillColor; }
            set { this.fillColor = value; }
        }

        public float BaseLeft {
            get { return this.baseLeft; }
        }

        public float BaseTop {
            get { return this.baseTop; }
        }

        public float BaseRight {
            get { return this.baseRight; }
        }

        public float BaseBottom {
            get { return this.baseBottom; }
        }

        /// <summary>倍率を除いた右端の位置（印刷時の幅合わせ用）</summary>
        public float ScaledWidth {
            // Adds baseLeft and baseRight, then removes the zoom. For example, 20 and 180 at scale
            // 2 give (20 + 180) / 2 = 100.
            get { return (this.baseLeft + this.baseRight) / this.scale; }
        }
    }
}
