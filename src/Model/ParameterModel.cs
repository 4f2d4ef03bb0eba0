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
        private string defaultValue;
        /// <summary>
        /// This field holds the logical name, which is written and read as the "Ronri" element.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set
            {
                this.defaultValue = value;
            }
        }
        #endregion
        #region xml入出力

        public void WriteXml(XmlTextWriter xtw)
        {

            xtw.WriteStartElement("ParamData");
            xtw.WriteStartElement("DataType"); xtw.WriteString(this.typeName); xtw.WriteEndElement();
            xtw.WriteStartElement("Butsuri"); xtw.WriteString(this.paramName); xtw.WriteEndElement();
            xtw.WriteStartElement("Ronri"); xtw.WriteString(this.defaultValue); xtw.WriteEndElement();
            xtw.WriteEndElement();
        }
        /// <summary>
        /// Fields are read by position in the order DataType, Butsuri, Ronri, matching WriteXml.
        /// </summary>
        public void ReadXml(XmlNode node)
        {
            int kazu = 0;
            this.typeName = node.ChildNodes[kazu].InnerText; kazu++;
            this.paramName = node.ChildNodes[kazu].InnerText; kazu++;
            this.defaultValue = node.ChildNodes[kazu].InnerText; kazu++;
        }
        #endregion

        /// <summary>
        /// The text is split at the first space only. For example "int count" gives type "int" and
        /// name "count". In "ref int x" the type becomes "ref" and the name becomes "int x".
        /// </summary>
        public void ParseDeclaration(string mojiretsu)
        {
            if (string.IsNullOrEmpty(mojiretsu)) { this.TypeName = ""; this.ParamName = ""; return; }

            int idx = mojiretsu.IndexOf(' ');

            // With no space at all, the whole text becomes the type and the name is left empty.
            if (idx == -1) { this.TypeName = mojiretsu; this.ParamName = ""; return; }

            string type_ = mojiretsu.Substring(0, idx);
            string name_ = mojiretsu.Substring(idx + 1);

            this.TypeName = type_;
            this.ParamName = name_;
        }

        #region クローン作成用

        /// <summary>
        /// シャローコピー
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }


}
