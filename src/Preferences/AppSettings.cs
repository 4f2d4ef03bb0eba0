/*
 * Holds application-wide settings as static fields with built-in defaults: code and project
 * folders, a display flag, the output language, and font name, size and style for two fonts.
 * LoadSettings reads them from MySettings.settings in the startup folder, and SaveSettings writes
 * them back. Both are instance methods that act on the shared static fields. The file has a
 * Settings element with one child element per setting, named after the field, and loading
 * overrides only the fields whose element is present, so missing entries keep their current
 * values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Drawing;
using Preferences;

namespace Preferences
{

    /// <summary>
    /// 設定情報クラス
    /// </summary>
    public class AppSettings
    {
        #region "デフォルト値設定"

        //ソースコートフォルダ
        public static string CodeFolder = "";
        //プロジェクトファイル名
        public static string CodeFileName = "";
        //プロジェクトフォルダ
        public static string ProjectFolder = "";
        // クラス図面の表示フラグをデフォルト「全表示」で設定
        public static bool ClassDiagramButuri = true;

        //ソースの出力言語設定
        public static OutputLanguage.Kind Language = OutputLanguage.Kind.CSharp;

        //Titleフォント名
        public static string TitleFontName = "Arial";
        //Titleフォントサイズ
        public static float TitleFontSize = 9.75f;
        //Titleフォントスタイル
        public static int TitleFontStyle = (int)System.Drawing.FontStyle.Bold;
        //MainView等フォント名
        public static string MainFontName = "Tahoma";
        //MainView等フォントサイズ
        public static float MainFontSize = 8.25f;
        //MainView等フォントスタイル
        public static int MainFontStyle = (int)System.Drawing.FontStyle.Regular;
        #endregion

        /// <summary>
        /// Does nothing; all state is static, so every instance reads and writes the same values.
        /// </summary>
        public AppSettings() { }

        /// <summary>
        /// XMLデータの取得
        /// </summary>
        public void LoadSettings()
        {
            string sFilePath = System.Windows.Forms.Application.StartupPath + "\\MySettings.settings";
            FileInfo fInfo = new FileInfo(sFilePath);
            // A missing file is not an error, and all fields keep their values.
            if (!fInfo.Exists)
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            // No external DTDs or entities are fetched while the file is parsed.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(sFilePath);
            // Item(1) expects the XML declaration first and the Settings element second, as
            // SaveSettings writes them.
            XmlNode xmlNode = xmlDoc.ChildNodes.Item(1);
            Dictionary<string, string> dicResult = new Dictionary<string, string>();

            // Maps each child's name to its inner text; a repeated element name makes
            // Dictionary.Add throw.
            foreach (XmlNode selectNode in xmlNode.ChildNodes)
            {
                dicResult.Add(selectNode.Name, selectNode.InnerText);
            }

            //ソースIO
            if (dicResult.ContainsKey("CodeFolder") == true)
            {
                //ソースコートフォルダ
                CodeFolder = dicResult["CodeFolder"];
            }

            if (dicResult.ContainsKey("CodeFileName") == true)
            {
                //プロジェクトファイル名
                CodeFileName = dicResult["CodeFileName"];
            }

            if (dicResult.ContainsKey("ProjectFolder") == true)
            {
                //プロジェクトフォルダ
                ProjectFolder = dicResult["ProjectFolder"];
            }

            if (dicResult.ContainsKey("ClassDiagramButuri") == true)
            {
                // クラス図面の表示フラグ
                ClassDiagramButuri = ValueParser.ParseBool(dicResult["ClassDiagramButuri"]);
            }

            if (dicResult.ContainsKey("Language") == true)
            {
                //言語
                Language = (OutputLanguage.Kind)Convert.ToInt32(dicResult["Language"]);
            }

            //フォント情報
            if (dicResult.ContainsKey("TitleFontName") == true)
            {
                //Titleフォント名
                TitleFontName = dicResult["TitleFontName"];
            }

            if (dicResult.ContainsKey("TitleFontSize") == true)
            {
                //Titleフォントサイズ
                TitleFontSize = Convert.ToSingle(dicResult["TitleFontSize"]);
            }

            if (dicResult.ContainsKey("TitleFontStyle") == true)
            {
                //Titleフォントスタイル
                TitleFontStyle = Convert.ToInt32(dicResult["TitleFontStyle"]);
            }

            if (dicResult.ContainsKey("MainFontName") == true)
            {
                //MainView等フォント名
                MainFontName = dicResult["MainFontName"];

            }

            if (dicResult.ContainsKey("MainFontSize") == true)
            {
                //MainView等フォントサイズ
                MainFontSize = Convert.ToSingle(dicResult["MainFontSize"]);
            }

            if (dicResult.ContainsKey("MainFontStyle") == true)
            {
                //MainView等フォントスタイル
                MainFontStyle = Convert.ToInt32(dicResult["MainFontStyle"]);
            }

        }

        /// <summary>
        /// XMLファイルにセーブ
        /// </summary>
        public void SaveSettings()
        {
            // Same path as LoadSettings; an existing file is overwritten.
            string sFilePath = System.Windows.Forms.Application.StartupPath + "\\MySettings.settings";

            XmlTextWriter xmlWriter = new XmlTextWriter(sFilePath, System.Text.Encoding.UTF8);
            // インテントの設定
            xmlWriter.Formatting = Formatting.Indented;

            //XML書き込みの際に必要
            xmlWriter.WriteStartDocument();

            //Settingエレメント開始 
            xmlWriter.WriteStartElement("Settings");

            //ソース出力先
            xmlWriter.WriteElementString("CodeFolder", CodeFolder);
            xmlWriter.WriteElementString("CodeFileName", CodeFileName);
            xmlWriter.WriteElementString("ProjectFolder", ProjectFolder);
            // Written as "True" or "False", which LoadSettings passes to ValueParser.ParseBool.
            xmlWriter.WriteElementString("ClassDiagramButuri", ClassDiagramButuri.ToString());

            //ソース言語
            xmlWriter.WriteElementString("Language", ((int)Language).ToString());

            //Titleフォント情報
            xmlWriter.WriteElementString("TitleFontName", TitleFontName);
            xmlWriter.WriteElementString("TitleFontSize", TitleFontSize.ToString());
            xmlWriter.WriteElementString("TitleFontStyle", TitleFontStyle.ToString());

            //MainView等フォント情報
            xmlWriter.WriteElementString("MainFontName", MainFontName);
            xmlWriter.WriteElementString("MainFontSize", MainFontSize.ToString());
            xmlWriter.WriteElementString("MainFontStyle", MainFontStyle.ToString());

            //Settingエレメント終了
            xmlWriter.WriteEndElement(); 

            xmlWriter.WriteEndDocument();
            // Closing flushes the written text to the file.
            xmlWriter.Close();

        }
   }
}
