namespace CommentItems {
    /// <summary>
    /// クラス図でコメント枠を表す図のクラスです。
    /// </summary>
    public class CommentItem : Abstractions.DiagramItemData {

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommentItem() {
        }

        #endregion
    }
}
