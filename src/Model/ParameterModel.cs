/*
 * Holds one parameter's type, physical name and logical name. ParseDeclaration reads them from a
 * "type name" string, and WriteXml and ReadXml store them as DataType, Butsuri and Ronri child
 * elements in an order both must share.
 */
using System;
using System.Xml;

namespace Model
{
    /// <summary>
    /// メソッドの引数情報
    /// </summary>
    public class ParameterModel : ICloneable
    {
        #region プロパティ
        /// <summary>
        /// 型
        /// </summary>
        private string typeName;
        public string TypeName
        {
            get
            {
                return this.typeName;
            }
            set
            {
                this.typeName = value;
            }
        }
        /// <summary>
        /// 物理名
        /// </summary>
        private string paramName;
        public string ParamName
        {
            get
            {
                return this.paramName;
            }
            set
            {
                this.paramName = value;
            }
        }
        /// <summary>
        /// 論理名
        /// </summary>
        private string logicalName;
        /// <summary>
        /// Written and read as the "Ronri" element.
        /// </summary>
        public string LogicalName
        {
            get
            {
                return this.logicalName;
            }
            set
            {
                this.logicalName = value;
            }
        }
        #endregion
        #region xml入出力

        public void WriteXml(XmlTextWriter writer)
        {

            writer.WriteStartElement("ParamData");
            writer.WriteStartElement("DataType"); writer.WriteString(this.typeName); writer.WriteEndElement();
            writer.WriteStartElement("Butsuri"); writer.WriteString(this.paramName); writer.WriteEndElement();
            writer.WriteStartElement("Ronri"); writer.WriteString(this.logicalName); writer.WriteEndElement();
            writer.WriteEndElement();
        }
        public void ReadXml(XmlNode node)
        {
            int index = 0;
            // Children are read by position, so a ParamData element with its children in another
            // order swaps the fields. Empty elements give "" rather than null.
            this.typeName = node.ChildNodes[index].InnerText; index++;
            this.paramName = node.ChildNodes[index].InnerText; index++;
            this.logicalName = node.ChildNodes[index].InnerText; index++;
        }
        #endregion

        public void ParseDeclaration(string declaration)
        {
            // Null or empty input clears both fields.
            if (string.IsNullOrEmpty(declaration)) { this.TypeName = ""; this.ParamName = ""; return; }

            int idx = declaration.IndexOf(' ');

            // Without a space the whole text is the type, so "int" gives type "int" and name "".
            if (idx == -1) { this.TypeName = declaration; this.ParamName = ""; return; }

            // Only the first space divides, so "ref int x" gives type "ref" and name "int x", and
            // a double space leaves a leading space in the name.
            this.TypeName = declaration.Substring(0, idx);
            this.ParamName = declaration.Substring(idx + 1);
        }

        #region クローン作成用

        /// <summary>
        /// シャローコピー
        /// </summary>
        public object Clone()
        {
            // All fields are strings, which are immutable, so the shallow copy acts as an
            // independent one.
            return this.MemberwiseClone();
        }

        #endregion
    }


}
