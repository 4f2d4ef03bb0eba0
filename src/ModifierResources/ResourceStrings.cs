/*
 * Lazily builds a single ResourceManager for the assembly that contains ResourceStrings and
 * exposes it with a settable culture override. Manager creates it on first read and returns the
 * cached instance afterwards. Culture only stores and returns the override, since the class
 * defines no string properties that would pass it to a lookup.
 */
namespace ModifierResources {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが
    // ResGen または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ResourceStrings {
        /// <summary>
        /// Null until Manager is first read, then reused.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so an instance carries no state of its own.
        /// </summary>
        internal ResourceStrings() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is passed exactly as written, and resources are looked up in
                    // the assembly that holds this class.
                    resourceMan = new global::System.Resources.ResourceManager("iiijiiji.iiii", typeof(ResourceStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このクラスを使用して、厳密に型指定されたこのリソース クラスのリソース検索を
        ///   オーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Assigning null clears the override; the value is only held in the static field.
            set {
                resourceCulture = value;
            }
        }
    }
}
