/*
 * An unchanging rectangle stored as left, top, width and height. Right, Bottom and the centre
 * coordinates are computed on every read.
 */
namespace Connectors
{
    #region クラス ElementBounds
    /// <summary>
    /// 長方形を表すクラス
    /// </summary>
    public class ElementBounds
    {
        #region          変数
        /// <summary>
        /// The only constructor overwrites all four -1 initial values.
        /// </summary>
        private float left = -1;
        private float top = -1;
        private float width = -1;
        private float height = -1;
        #endregion

        #region          プロパティ
        //図形の左座標取得
        public float Left
        {
            get { return left; }
        }

        //図形の上座標取得
        public float Top
        {
            get { return top; }
        }

        //図形の右座標取得
        public float Right
        {
            // Example: Left 10 and Width 30 give Right 40, and CenterX is 10 + 15 = 25. Negative
            // widths are not rejected, so Right can lie left of Left.
            get { return (left + width); }
        }

        //図形の下座標取得
        public float Bottom
        {
            get { return (top + height); }
        }

        //図形の中心x座標取得
        public float CenterX
        {
            get { return left + width / 2; }
        }

        //図形の中心y座標取得
        public float CenterY
        {
            get { return top + height / 2; }
        }

        //図形の横幅取得
        public float Width
        {
            get { return width; }
        }

        //図形の縦幅取得
        public float Height
        {
            get { return height; }
        }
        #endregion

        #region コンストラクタ
        //コンストラクタ
        public ElementBounds(float left, float top, float width, float height)
        {
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
        }
        #endregion
    }
    #endregion
}
