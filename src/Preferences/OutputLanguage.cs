/*
 * Numbers saved in settings; General shares CSharp's value 0, so a stored 0 can't tell them apart.
 */
namespace Preferences {
    /// <summary>
    /// ソースの出力言語（設定ファイルに数値で保存）
    /// </summary>
    public class OutputLanguage {

        public enum Kind {
            CSharp = 0,
            /// <summary>汎用の型名（C#と同じ bool、int、string など）</summary>
            General = CSharp,
            Cpp = 1,
            CppString = 2,
            Java = 3,
            Vba = 4,
            VbScript = 5,
        }
    }
}
