namespace Preferences {
    /// <summary>
    /// 図と要素の種類
    /// </summary>
    public class UmlTypes {

        /// <summary>図の要素の種類（図ファイルの Language に数値で保存）</summary>
        public enum ElementType {
            Class = 0,
        }

        /// <summary>ツリーの図の種類</summary>
        public enum DiagramType {
            ClassDiagram = 0,
        }
    }
}
