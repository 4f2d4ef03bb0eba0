/*
 * A node in a layout tree that holds the logical position, size and corner radius of one drawn
 * figure, together with a scale factor that starts at 1.0. It also holds flags for whether the
 * node is updatable or shown, two lists of LayoutItemRecord, links to two child LayoutNode
 * instances and a Markers.NodeMarker. Every field is private and sits behind a private property
 * with a plain getter and setter. No member is public, so code outside this class cannot read or
 * set any of this state.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;

namespace LayoutTree
{
    /// <summary>
    /// 図形の位置・サイズ情報を保持するクラス
    /// </summary>
    public class LayoutNode
    {
        #region メンバ変数
        //基準倍率
        private float scale = 1.0f;
        /// <summary>
        /// The base scale factor; it starts at 1.0, which leaves logical sizes unchanged.
        /// </summary>
        private float Scale 
        {
            get { return scale; }
            set { scale = value; }
        }
        
        private int x;// x座標(論理座標)
        private int X
        {
            get { return x; }
            set { x = value; }
        }
        private int y;// y座標(論理座標)
        private int Y
        {
            get { return y; }
            set { y = value; }
        }
        private int width;// 横幅(論理座標)
        private int Width
        {
            get { return width; }
            set { width = value; }
        }
        private int height;// 高さ(論理座標)
        private int Height
        {
            get { return height; }
            set { height = value; }
        }
        private int cornerSize;// 角丸サイズ(論理座標)
        private int CornerSize
        {
            get { return cornerSize; }
            set { cornerSize = value; }
        }
        private bool isUpdatable;// 更新可能かどうか？
        private bool IsUpdatable
        {
            get { return isUpdatable; }
            set { isUpdatable = value; }
        }
        private bool isShown;// 表示中かどうか？
        private bool IsShown
        {
            get { return isShown; }
            set { isShown = value; }
        }
        /// <summary>
        /// Both item lists start out empty rather than null, so code can add to them without a null
        /// check; the child nodes and the marker start out null.
        /// </summary>
        private List<LayoutItemRecord> firstItems = new List<LayoutItemRecord>();
        private List<LayoutItemRecord> FirstItems
        {
            get { return firstItems; }
            set { firstItems = value; }
        }
        private List<LayoutItemRecord> secondItems = new List<LayoutItemRecord>();
        private List<LayoutItemRecord> SecondItems
        {
            get { return secondItems; }
            set { secondItems = value; }
        }
        private LayoutNode firstNode;
        private LayoutNode FirstNode
        {
            get { return firstNode; }
            set { firstNode = value; }
        }
        private LayoutNode secondNode;
        private LayoutNode SecondNode
        {
            get { return secondNode; }
            set { secondNode = value; }
        }
        private Markers.NodeMarker marker;
        private Markers.NodeMarker Marker
        {
            get { return marker; }
            set { marker = value; }
        }
        /// <summary>
        /// The index starts at -1, which is outside any list, so no item is selected until this is
        /// set.
        /// </summary>
        int selectedIndex = -1;// 選択対象のインデックス。
        private int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; }
        }
        #endregion
    }
}
