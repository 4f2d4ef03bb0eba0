/*
 * Saves and restores the list of open project files, each with its list of page numbers, plus the
 * selected tab index, in list.xml beside the executable. SaveFileList writes a Setting root
 * holding FileList, with one File per project (Path then PageNoList), followed by TabPageSelect.
 * LoadFileList walks the same structure by position, not by name. If the file is missing, it
 * returns an empty list with selectedTab -1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO; 
using System.Xml; 
using System.Windows.Forms; 

namespace Preferences
{
    public class FileListStore
    {
        public List<ProjectData> LoadFileList(out Int32 selectedTab)
        {
            var outList = new List<ProjectData>();

            ProjectData item = null;
            // -1 is what the caller receives when no list file exists.
            selectedTab = -1;

            var filepath = Application.StartupPath + @"\list.xml";

            if (!File.Exists(filepath))
            {
                return outList;   
            }

            var xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filepath);

            // ChildNodes[1] is the Setting root, after the declaration. Its child 0 is FileList
            // and child 1 is TabPageSelect, matching SaveFileList's order.
            foreach (XmlNode fileNode in xmldoc.ChildNodes[1].ChildNodes[0].ChildNodes)
            {
                var filename = fileNode.ChildNodes[0].InnerText;

                item = new ProjectData();
                item.FilePath = filename;

                foreach (XmlNode node in fileNode.ChildNodes[1].ChildNodes)
                {
                    int i;

                    // A page number that is not an integer is kept as -1, so list positions still
                    // line up with the saved order.
                    if (!int.TryParse(node.InnerText, out i))
                    {
                        i = -1;
                    }

                    item.ClassIndices.Add(i);
                }

                outList.Add(item);
            }

            var tabSelect = xmldoc.ChildNodes[1].ChildNodes[1].InnerText;
            // Non-numeric text here throws. Nothing in this method catches it.
            selectedTab = Convert.ToInt32(tabSelect);
            return outList;
        }
        
        /// <summary>
        /// Xmlファイルに保存する。
        /// </summary>
        public void SaveFileList(List<ProjectData> projects, Int32 selectedTab)
        {
            // アプリケーションパス取得
            var apppath = Application.StartupPath;

            // ファイルの保存場所を作る
            var writer = new XmlTextWriter(apppath + @"\list.xml", System.Text.Encoding.UTF8);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            // The element order written here is the positional layout LoadFileList expects.
            writer.WriteStartElement("Setting");  // Setting
            writer.WriteStartElement("FileList");  // FileList
            
            foreach(var item in projects)
            {
                writer.WriteStartElement("File");  // File

                writer.WriteStartElement("Path");  // Path
                writer.WriteString(item.FilePath);  // path string
                writer.WriteEndElement();  // /Path

                // PageNoList
                writer.WriteStartElement("PageNoList");  // PageNoList

                // pageNoList
                foreach (var pageNo in item.ClassIndices)
                {
                    writer.WriteStartElement("PageNo");  // PageNo
                    writer.WriteString(pageNo.ToString()); // pageNo string
                    writer.WriteEndElement();  // /PageNo
                }
                
                writer.WriteEndElement(); // /PageNoList
                writer.WriteEndElement();  // /File
        }
            writer.WriteEndElement();  // /FileList
                        
                // TabPageSelect
                writer.WriteStartElement("TabPageSelect");  // TabPageSelect
                // Written after FileList closes, so it becomes Setting's second child.
                writer.WriteString(selectedTab.ToString()); // tab string
                writer.WriteEndElement();  // /TabPageSelect
                
            writer.WriteEndElement(); // /Setting
            writer.WriteEndDocument();

            // アプリケーションパスにファイル作成
            writer.Close();
        }
    }
}
