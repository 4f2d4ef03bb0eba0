namespace Preferences {
    /// <summary>
    /// コメント枠の所属先（CommentItem.IsHidden で設定される）
    /// </summary>
    public class CommentHost {
    }
}
