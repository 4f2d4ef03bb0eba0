/*
 * Plain data holder for one diagram item: a vertical extent as Top and Bottom, a caption, an order
 * number, a kind and a text. Every property can be set freely with no checks. Top is not kept
 * above Bottom, and nothing ties Order to position or to other items.
 */
using System.Drawing;

namespace Rendering
{
    #region				クラス				DiagramItem
    public class DiagramItem
    {

        #region             変数
        private float top;
        private float bottom;
        private string caption;
        private int order;
        private ItemKind kind;
        private string text;
        #endregion

        #region     プロパティ
        //上端
        public float Top
        {
            get { return top; }
            set { top = value; }
        }

        //下端
        public float Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        //項目名
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        //項目id
        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        //境界種別
        public ItemKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        //行の宣言
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        #endregion

        #region     列挙体
        /// <summary>
        /// Normal is 0 and the later members count up from it: Bold 1, Dashed 2, Hidden 3.
        /// </summary>
        public enum ItemKind
        {
            Normal = 0,
            Bold,
            Dashed,
            Hidden
        }
        #endregion

        #region     コンストラクタ
        //コンストラクタ
        public DiagramItem()
        {
            // Top, Bottom, Caption, Order and Text keep their type defaults: zero or null.
            Kind = ItemKind.Normal;
        }
        #endregion

    }
    #endregion

}
