/*
 * Reads and writes a diagram as XML, with a SettingList root whose first child is Name and whose
 * later children each describe one item. Loading returns only the nodes whose first attribute is
 * Class, each read by the serializer. Saving writes only ClassItem objects. Before writing, the
 * existing file is copied to a .bak file beside it, and a failed write restores that copy before
 * the error is raised.
 */
namespace DiagramPersistence {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;

    /// <summary>
    /// ダイアグラム（IDiagram）のXml情報を読み込み・出力するクラスです
    /// </summary>
    public class DiagramFile {

        // 図IO管理クラスのインスタンス
        readonly Serialization.DiagramSerializer serializer = new Serialization.DiagramSerializer();

        /// <summary>
        /// ダイアグラム保存ファイルを読込
        /// </summary>
        /// <param name="path">XMLファイルパス</param>
        /// <param name="name">ダイアグラム名</param>
        /// <returns>ダイアグラム表示用リスト</returns>
        public List<Abstractions.DiagramItemData> LoadDiagram(string path, out string name) {

            List<Abstractions.DiagramItemData> items = new List<Abstractions.DiagramItemData>();
            name = "";

            XmlDocument doc = new XmlDocument();
            // With no resolver set, external references in the file are not fetched.
            doc.XmlResolver = null;

            doc.Load(path);
            // ChildNodes[1] is the root because the XML declaration that SaveDiagram writes is
            // node 0, and the root's first child is Name. These indexes assume that layout.
            name = doc.ChildNodes[1].ChildNodes[0].InnerText;
            XmlNode root = doc.ChildNodes[1];

            int count = root.ChildNodes.Count;
            // Starts at 1 to skip the Name element.
            for (int i = 1; i < count; i++) {
                XmlNode node = root.ChildNodes[i];
                // Only the first attribute is checked, and nodes whose first attribute is not
                // Class are skipped.
                if (node.Attributes[0].InnerText == "Class") {
                    ClassItems.ClassItem item = this.serializer.ReadDiagram(node);
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// XMLファイル出力
        /// </summary>
        /// <param name="path">XMLファイルパス</param>
        /// <param name="name">ダイアグラム名</param>
        /// <param name="items">ダイアグラムの描画情報</param>
        public void SaveDiagram(string path, string name, List<Abstractions.DiagramItemData> items) {

            XmlTextWriter writer = null;

            // The backup is made before the writer opens the file, because opening it for writing
            // replaces the old contents.
            this.CreateBackup(path);

            try {

                writer = new System.Xml.XmlTextWriter(path, System.Text.Encoding.UTF8);

                writer.Formatting = System.Xml.Formatting.Indented;

                writer.WriteStartDocument();
                writer.WriteStartElement("SettingList");

                writer.WriteStartElement("Name");
                writer.WriteString(name);
                writer.WriteEndElement();

                foreach (Abstractions.DiagramItemData data in items) {

                    // The exact type is compared, so a subclass of ClassItem is not written.
                    if (data.GetType() == typeof(ClassItems.ClassItem)) {
                        ClassItems.ClassItem item = (ClassItems.ClassItem)data;
                        this.serializer.WriteDiagram(writer, item);
                    }
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();

            } catch (Exception ex) {
                // The writer is closed to release the file, then the backup is restored before the
                // error is rethrown. The new exception keeps only the message and the path, not
                // the original stack.
                if (writer != null) {
                    writer.Close();
                }
                this.RestoreBackup(path);
                throw new Exception("データファイル[" + path + "]の書き込み中にエラーが発生しました。\n\n" +
                                        "【エラー内容】" + ex.Message);
            }
        }

        /// <summary>
        /// ファイルのbackupを作る
        /// </summary>
        private void CreateBackup(string path) {

            // フォルダーのパス
            string folder = System.IO.Path.GetDirectoryName(path);

            // 拡張子を除いたファイル名
            string fileName = System.IO.Path.GetFileNameWithoutExtension(path);

            // バックアップファイルのパス
            string backupPath = folder + "\\" + fileName + ".bak";

            try {

                if (System.IO.File.Exists(path)) {
                    // Any earlier .bak file is overwritten, and when the target does not exist
                    // yet, no copy is made. For data\chart.xml the backup is data\chart.bak.
                    System.IO.File.Copy(path, backupPath, true);
                }

            } catch (Exception ex) {
                throw new Exception("データファイル[" + path + "]のbackupコピー時にエラーが発生しました。\n\n" +
                                        "【エラー内容】" + ex.Message);
            }

        }

        /// <summary>
        /// ファイルのbackupから元のファイルに戻す
        /// </summary>
        private void RestoreBackup(string path) {

            // フォルダーのパス
            string folder = System.IO.Path.GetDirectoryName(path);

            // 拡張子を除いたファイル名
            string fileName = System.IO.Path.GetFileNameWithoutExtension(path);

            // バックアップファイルのパス
            string backupPath = folder + "\\" + fileName + ".bak";

            try {

                if (System.IO.File.Exists(backupPath)) {
                    // Restore errors are swallowed, so the caller sees the write error rather than
                    // a restore error.
                    System.IO.File.Copy(backupPath, path, true);
                }

            } catch {
            }

        }

    }
}
