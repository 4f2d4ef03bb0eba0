/*
 * Holds one member variable: its access symbol, type, physical and logical names, initial value,
 * and the comma-separated modifiers inherited from ModifierSet. ToDeclaration renders it as C#
 * source and ToSignature as a class-diagram label. Both take the name from GetDisplayName, which
 * picks the physical or logical name from an application setting and records the choice in
 * UsesPhysicalName. WriteXml and ReadXml store and restore the six text fields by element
 * position, and Clone gives an independent copy.
 */
using System;
using ShiftJisUtil;

namespace Model
{
    /// <summary>
    /// C#メンバー変数の情報を管理するクラス
    /// </summary>
    public class MemberEntry : ModifierSet,ICloneable
    {
        /// <summary>アクセス</summary>
        private string accessText;
        /// <summary>型</summary>
        private string typeName;
        /// <summary>物理名</summary>
        private string physicalName;
        /// <summary>論理名</summary>
        private string logicalName;
        /// <summary>初期値</summary>
        private string initialValue;
        /// <summary>表示を物理名にするか論理名にするかのフラグ</summary>
        public bool UsesPhysicalName = true;
        /// <summary>
        /// アクセス
        /// </summary>
        public string AccessSymbol
        {
            get { return accessText; }
            // Incoming text is narrowed with StrConv and Narrow when ShiftJisChecker.IsFullWidth
            // reports it. A full-width "＋" is therefore stored as "+", which later matches
            // VisibilityConverter.ToKeyword.
            set
            {
                // 全角文字を含んでいる場合は、半角にする
                if (ShiftJisChecker.IsFullWidth(value))
                    value = Microsoft.VisualBasic.Strings.StrConv(value, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                accessText = value;
            }
        }

        /// <summary>
        /// アクセス(属性値取得ウィンドウ経由値)
        /// </summary>
        public string DisplayAccess
        {
            get 
            {
                // The protected internal symbol "# ~" is reported as plain "#"; every other value,
                // including an empty one, passes through unchanged.
                if (accessText == "# ~")
                    return "#";

                return accessText;
            }
        }

        /// 訳)型
        /// <summary>
        /// 型
        /// </summary>
        public string DataType
        {
            get { return typeName; }
            set{ typeName = value; }
        }

        /// 訳)物理名
        /// <summary>
        /// 物理名
        /// </summary>
        public string PhysicalName
        {
            get { return physicalName; }
            set { physicalName = value; }
        }

        /// 訳)論理名
        /// <summary>
        /// 論理名
        /// </summary>
        public string LogicalName
        {
            get { return logicalName; }
            set { logicalName = value; }
        }

        /// 訳)初期値
        /// <summary>
        /// 初期値
        /// </summary>
        public string InitialValue
        {
            get { return initialValue; }
            set { initialValue = value; }
        }

        /// 訳)表示を物理名にするか論理名にするかのフラグ
        /// <summary>
        /// 表示を物理名にするか論理名にするかのフラグ
        /// </summary>
        public bool UsesPhysicalNameFlag
        {
            // Reads and writes the public UsesPhysicalName field. GetDisplayName overwrites that
            // field on every call, so a value set here lasts only until the next ToDeclaration or
            // ToSignature.
            get { return UsesPhysicalName; }
            set { UsesPhysicalName = value; }
        }

        /// <summary>
        /// メンバー変数文字列の取得
        /// </summary>
        /// <remarks>
        /// アクセス 型 物理名;
        /// </remarks>
        /// <returns>メンバー変数文字列</returns>
        public string ToDeclaration()
        {
            string result = "";

            // The stored symbol is turned back into a keyword; accessText must not be null, since
            // ToKeyword calls ToUpper on it. An unknown symbol gives an empty string, and the
            // result then starts with a space. Example: "-", "int", "count" and "0" give "private
            // int count = 0;".
            string access = VisibilityConverter.ToKeyword(accessText);
            string name = GetDisplayName();
            //型、値が空かそうでないかで分岐
            if (string.IsNullOrEmpty(initialValue))
            {
                result = access + " " + typeName + " " + name + ";";
            }
            else
            {
                result = access + " " + typeName + " " + name + " = " + initialValue + ";";
            }

            return result;
        }

        /// <summary>
        /// メンバー変数文字列の取得
        /// </summary>
        /// <remarks>
        /// 物理名 (論理名)：型
        /// </remarks>
        /// <returns>メンバー変数文字列</returns>
        public string ToSignature()
        {
            // The name may be the logical one, depending on GetDisplayName. Example: "count",
            // "int" and no initial value give "count ： int", with a full-width colon between
            // spaces.
            string result = GetDisplayName();
            //型、値が空かそうでないかで分岐
            if (string.IsNullOrEmpty(initialValue))
            {
                result = result + " ： " + typeName;
            }
            else
            {
                result = result + " ： " + typeName + " = " + initialValue;
            }

            return result;
        }

        /// <summary>
        /// クラス図出力用の文字列取得
        /// </summary>
        /// <returns>物理名</returns>
        private string GetDisplayName()
        {
            // Both names are trimmed first, so a name made only of whitespace counts as missing.
            // When ClassDiagramButuri is true the physical name wins and the logical name is the
            // fallback; otherwise the order is reversed. Example: physical " count ", an empty
            // logical name and the setting false give "count" and set the flag to true.
            string physical = "";
            string logical = "";
            if (string.IsNullOrEmpty(physicalName) != true)
                physical = physicalName.Trim();
            if (string.IsNullOrEmpty(logicalName) != true)
                logical = logicalName.Trim();

            string display = "";

            if (Preferences.AppSettings.ClassDiagramButuri == true)
            {
                if (string.IsNullOrEmpty(physical) != true)
                {
                    UsesPhysicalName = true;
                    display = physical;
                }
                else if (string.IsNullOrEmpty(logical) != true)
                {
                    UsesPhysicalName = false;
                    display = logical;
                }
                else
                {
                    // When both names are missing, this branch sets the flag to true and the other
                    // branch sets it to false, each matching its preferred kind of name.
                    UsesPhysicalName = true;
                    display = "";
                }
            }
            else
            {
                if (string.IsNullOrEmpty(logical) != true)
                {
                    UsesPhysicalName = false;
                    display = logical;
                }
                else if (string.IsNullOrEmpty(physical) != true)
                {
                    UsesPhysicalName = true;
                    display = physical;
                }
                else
                {
                    UsesPhysicalName = false;
                    display = "";
                }
            }

            return display;
        }

        /// <summary>
        /// メンバー変数のXMLを吐き出す
        /// </summary>
        /// <param name="writer">XMLライター</param>
        public void WriteXml(System.Xml.XmlTextWriter writer)
        {
            // The element order here must match the positional reads in ReadXml. UsesPhysicalName
            // is not written, so it is not restored on load.
            writer.WriteStartElement("MemberData");
            //文字列の書き出し
            writer.WriteStartElement("Access");
            writer.WriteString(accessText);
            writer.WriteEndElement();
            writer.WriteStartElement("Type");
            writer.WriteString(typeName);
            writer.WriteEndElement();
            writer.WriteStartElement("Butsuri");
            writer.WriteString(physicalName);
            writer.WriteEndElement();
            writer.WriteStartElement("Ronri");
            writer.WriteString(logicalName);
            writer.WriteEndElement();
            writer.WriteStartElement("Init");
            writer.WriteString(initialValue);
            writer.WriteEndElement();
            writer.WriteStartElement("Modifiers");
            writer.WriteString(modifiers);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// メンバー変数のXMLを読み込む
        /// </summary>
        /// <param name="node">XMLノード</param>
        public void ReadXml(System.Xml.XmlNode node)
        {
            int i = 0;
            // Children are read by position, not by element name, in the order Access, Type,
            // Butsuri, Ronri, Init, Modifiers. A node with fewer than six children fails with an
            // exception after the earlier fields have already been overwritten.
            accessText = node.ChildNodes[i].InnerText; i++;
            typeName = node.ChildNodes[i].InnerText; i++;
            physicalName = node.ChildNodes[i].InnerText; i++;
            logicalName = node.ChildNodes[i].InnerText; i++;
            initialValue = node.ChildNodes[i].InnerText; i++;
            modifiers = node.ChildNodes[i].InnerText; i++;
        }

        public object Clone()
        {
            // MemberwiseClone copies the fields shallowly. Every field is a string or a bool, and
            // strings are immutable, so changing the copy never alters the original.
            return this.MemberwiseClone();
        }
    }
}
