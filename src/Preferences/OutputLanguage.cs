namespace Preferences {
    /// <summary>
    /// ソースの出力言語（設定ファイルに数値で保存）
    /// </summary>
    public class OutputLanguage {

        public enum Kind {
            CSharp = 0,
            Cpp = 1,
            CppString = 2,
            General = 3,
            Java = 4,
            Vba = 5,
            VbScript = 6,
        }
    }
}
