using System.Drawing;

namespace Rendering
{
    #region				クラス				DiagramItem
    /// <summary>
    /// Plain holder of one item's display values; no property checks its input.
    /// </summary>
    public class DiagramItem
    {

        #region             変数
        private float thickness;
        private float size;
        private string caption;
        private int order;
        private ItemKind kind;
        private string note;
        #endregion

        #region     プロパティ
        //x座標
        public float Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }

        //y座標
        public float Size
        {
            get { return size; }
            set { size = value; }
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

        //引数名
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        #endregion

        #region     列挙体
        /// <summary>
        /// Normal is 0 so an unset value reads as Normal; the constructor sets it anyway.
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
            // Thickness, Size, Caption, Order and Note keep their type defaults: zero or null.
            Kind = ItemKind.Normal;
        }
        #endregion

    }
    #endregion

}
