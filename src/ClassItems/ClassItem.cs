/*
 * Holds one diagram item's shape list; the constructor does not create the list, so it stays null
 * until it is assigned.
 */
namespace ClassItems {
    /// <summary>
    /// 図の情報を管理するクラスです
    /// </summary>
    public class ClassItem : Abstractions.DiagramItemData {

        /// <summary>
        /// 図
        /// </summary>
        private System.Collections.Generic.List<Comments.ShapeBase> shapes;
        public System.Collections.Generic.List<Comments.ShapeBase> Shapes {
            get {
                return this.shapes;
            }
            set {
                // The setter keeps the caller's list itself, so later changes to that list show
                // here.
                this.shapes = value;
            }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClassItem() {
            
        }
    }
}
