/*
 * Keeps window and splitter layout values in static fields, shared by every instance and every
 * caller. LoadFromFolder reads them from VisualProperty.settings in the given folder, and
 * SaveToFolder writes them there as XML. The reader ignores element names and takes values by
 * position, so it depends on SaveToFolder's write order. If the file is missing, the current
 * values stay. If reading fails in any way, every value is reset to its default and an error box
 * is shown.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace Preferences
{
    public class AppSettings2
    {
        public static Int32 MainLeft = 100;
        public static Int32 MainTop = 100;
        public static Int32 MainWidth = 500;
        public static Int32 MainHeight = 500;
        public static Int32 MainSplitterDistance = 50;
        public static Boolean CodeDisplay = true;
        public static Int32 ItemLeft = 100;
        public static Int32 ItemTop = 100;
        public static Int32 ItemWidth = 500;
        public static Int32 ItemHeight = 500;
        public static Int32 ItemSplitDistance = 250;
        public static Int32 CodeAreaWidth = 250;

        /// <summary>
        /// Any exception here, including a missing element, a null node or text that does not
        /// parse, falls through to the catch. That resets all twelve values, not only the one that
        /// failed.
        /// </summary>
        public void LoadFromFolder(String folder)
        {
            //現行版のファイルを調べる場合
            try
            {
                // Builds the path with a backslash separator, the same way SaveToFolder does.
                var path = folder + @"\VisualProperty.settings";

                // With no file, returns before touching any field, so earlier values are kept.
                if (!(new FileInfo(path).Exists))
                {
                    return;
                }

                var doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while loading.
                doc.XmlResolver = null;
                doc.Load(path);
                Int32 i = 0;
                // Index 1 skips the XML declaration that WriteStartDocument puts first, which
                // leaves the Settings element. Without a declaration, index 1 is null and the
                // catch runs.
                XmlNode set = doc.ChildNodes.Item(1);

                //最左位置
                MainLeft = ParseInt(set.ChildNodes[i].InnerText);

                //最上位置
                i++;
                MainTop = ParseInt(set.ChildNodes[i].InnerText);

                //幅
                i++;
                MainWidth = ParseInt(set.ChildNodes[i].InnerText);

                //高さ
                i++;
                MainHeight = ParseInt(set.ChildNodes[i].InnerText);

                //可変境界
                i++;
                MainSplitterDistance = ParseInt(set.ChildNodes[i].InnerText);

                //コード表示
                i++;
                // Accepts the "True"/"False" text that bool.ToString writes in SaveToFolder.
                CodeDisplay = ParseBool(set.ChildNodes[i].InnerText);

                //最左座標
                i++;
                ItemLeft = ParseInt(set.ChildNodes[i].InnerText);

                //最上座標
                i++;
                ItemTop = ParseInt(set.ChildNodes[i].InnerText);

                //幅
                i++;
                ItemWidth = ParseInt(set.ChildNodes[i].InnerText);

                //高さ
                i++;
                ItemHeight = ParseInt(set.ChildNodes[i].InnerText);

                //項目可変境界
                i++;
                ItemSplitDistance = ParseInt(set.ChildNodes[i].InnerText);

                //コード表示域
                i++;
                CodeAreaWidth = ParseInt(set.ChildNodes[i].InnerText);
            }
            catch (Exception ex)
            {
                //デフォルトとして値を設定する。
                MainLeft = 100;
                MainTop = 100;
                MainWidth = 500;
                MainHeight = 500;
                MainSplitterDistance = 50;
                // These defaults equal the field initializers.
                CodeDisplay = true;
                ItemLeft = 100;
                ItemTop = 100;
                ItemWidth = 500;
                ItemHeight = 500;
                ItemSplitDistance = 250;
                CodeAreaWidth = 250;

                MessageBox.Show("表示プロパティファイルの読み込み時にエラーが発生しました。\n\n【エラー内容】" + ex.Message,
                    "TorreRix",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
         }

        /// <summary>
        /// Overwrites any existing file. The elements are written in the order LoadFromFolder reads
        /// them back by index.
        /// </summary>
        public void SaveToFolder(String folder)
        {
            var path = folder + @"\VisualProperty.settings";

            var writer = new XmlTextWriter(path, Encoding.UTF8);
            writer.Formatting = Formatting.Indented;

            // The declaration written here is what makes Settings the second child node on load.
            writer.WriteStartDocument();
            writer.WriteStartElement("Settings");

            // メイン位置XML作成
            writer.WriteElementString("MainLeft", MainLeft.ToString());
            writer.WriteElementString("MainTop", MainTop.ToString());
            writer.WriteElementString("MainWidth", MainWidth.ToString());
            writer.WriteElementString("MainHeight", MainHeight.ToString());
            writer.WriteElementString("MainSplitterDistance", MainSplitterDistance.ToString());

            // コード表示するしないXML作成
            writer.WriteElementString("CodeDisplay", CodeDisplay.ToString());

            // 項目位置XML作成
            writer.WriteElementString("ItemLeft", ItemLeft.ToString());
            writer.WriteElementString("ItemTop", ItemTop.ToString());
            writer.WriteElementString("ItemWidth", ItemWidth.ToString());
            writer.WriteElementString("ItemHeight", ItemHeight.ToString());
            writer.WriteElementString("ItemSplitDistance", ItemSplitDistance.ToString());

            // コード表示域XML作成
            writer.WriteElementString("CodeAreaWidth", CodeAreaWidth.ToString());

            writer.WriteEndElement(); // Settings

            writer.WriteEndDocument();
            writer.Close();
        }

        /// <summary>
        /// Null文字を対象として、Int32型に変換します。
        /// 変換元の文字列がNull文字の場合、Null文字をInt32型に変換すると
        /// System.FormatException がスローされてしまうので、
        /// そのようなケースの救済措置として作成した処理です。
        /// </summary>
        /// <param name="text">変換する値を含む文字列。</param>
        /// <returns>値がNull文字の場合は0
        /// それ以外は textを 符号付き 32 ビットの整数に置き換えたもの</returns>
        private Int32 ParseInt(string text)
        {
            if (text == "")
            {
                return 0;
            }
            return Convert.ToInt32(text);
        }

        /// <summary>
        /// Null文字を対象として、Int32型に変換します。
        /// 変換元の文字列がNull文字の場合、Null文字をInt32型に変換すると
        /// System.FormatException がスローされてしまうので、
        /// そのようなケースの救済措置として作成した処理です。
        /// </summary>
        /// <param name="text">変換する値を含む文字列。</param>
        /// <param name="fromBase">textの値の基数。</param>
        /// <returns>値がNull文字の場合は0
        /// それ以外は textを fromBaseで指定された基数で表される等価の 32 ビット符号付き整数に変換したもの</returns>
        private Int32 ParseInt(string text, int fromBase)
        {
            if (text == "")
            {
                return 0;
            }
            return Convert.ToInt32(text, fromBase);
        }
        /// <summary>
        /// Null文字を対象として、Boolean型に変換します。
        /// 変換元の文字列がNull文字の場合、Null文字をBoolean型に変換すると
        /// System.FormatException がスローされてしまうので、
        /// そのようなケースの救済措置として作成した処理です。
        /// </summary>
        /// <param name="text">変換する値を含む文字列。</param>
        /// <returns>値がNull文字の場合はfalse
        /// それ以外は textを Boolean型に置き換えたもの</returns>
        private Boolean ParseBool(string text)
        {
            if (text == "")
            {
                return false;
            }
            return Convert.ToBoolean(text);
        }
    }
}
