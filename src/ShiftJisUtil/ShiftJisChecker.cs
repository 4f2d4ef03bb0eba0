/*
 * Reports whether a string has a character outside ASCII and half-width katakana.
 */
namespace ShiftJisUtil {
    /// <summary>
    /// 全角文字の判定
    /// </summary>
    public static class ShiftJisChecker {

        /// <summary>
        /// 文字列に全角文字（Shift_JISで2バイトになる文字）が含まれるか
        /// </summary>
        public static bool IsFullWidth(string text) {
            // Any char above 0x7F outside U+FF61 to U+FF9F counts. An empty string gives false.
            foreach (char c in text) {
                // ASCIIと半角カナは1バイト
                if (0x7F < c && !(0xFF61 <= c && c <= 0xFF9F)) {
                    return true;
                }
            }
            return false;
        }
    }
}
