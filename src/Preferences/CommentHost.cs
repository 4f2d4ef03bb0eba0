namespace Preferences {
    /// <summary>
    /// コメント枠の所属先（CommentItem.Host で設定される）
    /// </summary>
    public class CommentHost {
    }
}
