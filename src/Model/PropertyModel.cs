using System;
using System.Xml;

namespace Model
{
    /// <summary>
    /// プロパティ情報
    /// </summary>
    public class PropertyModel : ModifierSet, ICloneable
    {
        #region プロパティ
        /// <summary>
        /// プロパティのアクセスレベル
        /// </summary>
        private string access;
        public string Access
        {
            get
            {
                return this.access;
            }
            set
            {
                // Full-width access symbols are narrowed to half-width before being stored.
                if (ShiftJisUtil.ShiftJisChecker.IsFullWidth(value))
                {
                    value = Microsoft.VisualBasic.Strings.StrConv(value, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                }
                this.access = value;
            }
        }
        public string AccessSymbol
        {
            get
            {
                // The combined "# ~" access is displayed as "#".
                if (this.access == "# ~")
                {
                    return "#";
                }
                return this.access;
            }
        }
        /// <summary>
        /// プロパティの型
        /// </summary>
        private string propertyType;
        public string PropertyType
        {
            get
            {
                return this.propertyType;
            }
            set
            {
                this.propertyType = value;
            }
        }
        /// <summary>
        /// プロパティのname
        /// </summary>
        private string propertyName;
        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
            set
            {
                this.propertyName = value;
            }
        }
        /// <summary>
        /// 論理名
        /// </summary>
        private string logicalName;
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
        /// <summary>
        /// 初期値
        /// </summary>
        private string initialValue;
        public string InitialValue
        {
            get
            {
                return this.initialValue;
            }
            set
            {
                this.initialValue = value;
            }
        }
        private bool hasSetter = false;
        public bool HasSetter
        {
            get
            {
                return this.hasSetter;
            }
            set
            {
                this.hasSetter = value;
            }
        }
        private bool hasGetter = false;
        public bool HasGetter
        {
            get
            {
                return this.hasGetter;
            }
            set
            {
                this.hasGetter = value;
            }
        }
        /// <summary>
        /// This is overwritten by BuildNameWithAccessors, so it reports the name last shown rather
        /// than a user choice.
        /// </summary>
        public bool PhysicalNameChosen = true;
        public bool PreferPhysicalName
        {
            get
            {
                return this.PhysicalNameChosen;
            }
            set
            {
                this.PhysicalNameChosen = value;
            }
        }
        #endregion
        #region ダイアログ用
        /// <summary>
        /// 第一書式（宣言）
        /// </summary>
        public string BuildDeclaration()
        {
            string modi = "";
            string modi_ = ShiftJisUtil.VisibilityConverter.ToKeyword(this.access);
            string mojiretsu = this.BuildNameWithAccessors();

            // The initializer is appended only when the initial value is non-empty. For example
            // "public int Count{ get; set;} = 0;".
            if (string.IsNullOrEmpty(this.initialValue))
            {
                modi = modi_ + " " + this.propertyType + " " + mojiretsu + ";";
            }
            else
            {
                modi = modi_ + " " + this.propertyType + " " + mojiretsu + " = " + this.initialValue + ";";
            }
            return modi;
        }
        /// <summary>
        /// 論理
        /// </summary>
        public string ToDisplayString()
        {
            string modi = this.BuildNameWithAccessors() + " : " + this.propertyType;

            return modi;
        }
        private string BuildNameWithAccessors()
        {
            // The accessor block is built as "{ get; set;}", and becomes "{}" when there are no
            // accessors.
            string gyosu = "{";

            if (hasGetter)
            {
                gyosu += " get;";
            }
            if (hasSetter)
            {
                gyosu += " set;";
            }

            gyosu += "}";
            string butsuri_ = string.Empty;
            if (!string.IsNullOrEmpty(this.propertyName))
            {
                butsuri_ = this.propertyName.Trim();
            }

            string ronri_ = string.Empty;
            if (!string.IsNullOrEmpty(this.logicalName))
            {
                ronri_ = this.logicalName.Trim();
            }
            string mojiretsu = "";
            // The same physical-or-logical fallback as the method name, with PhysicalNameChosen
            // recording which name was used.
            if (Preferences.AppSettings.ClassDiagramButuri)
            {
                if (!string.IsNullOrEmpty(butsuri_))
                {
                    this.PhysicalNameChosen = true;
                    mojiretsu = butsuri_;
                }
                else if (!string.IsNullOrEmpty(ronri_))
                {
                    this.PhysicalNameChosen = false;
                    mojiretsu = ronri_;
                }
                else
                {
                    this.PhysicalNameChosen = true;
                    mojiretsu = "";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(ronri_))
                {
                    this.PhysicalNameChosen = false;
                    mojiretsu = ronri_;
                }
                else if (!string.IsNullOrEmpty(butsuri_))
                {
                    this.PhysicalNameChosen = true;
                    mojiretsu = butsuri_;
                }
                else
                {
                    this.PhysicalNameChosen = false;
                    mojiretsu = "";
                }
            }

            mojiretsu = mojiretsu + gyosu;

            return mojiretsu;
        }
        #endregion
        #region データの入出力

        /// <summary>
        /// The element order must match the positional reads in ReadXml.
        /// </summary>
        public void WriteXml(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("PropertyData");
            xtw.WriteStartElement("Access"); xtw.WriteString(this.access); xtw.WriteEndElement();
            xtw.WriteStartElement("DataType"); xtw.WriteString(this.propertyType); xtw.WriteEndElement();
            xtw.WriteStartElement("Butsuri"); xtw.WriteString(this.propertyName); xtw.WriteEndElement();
            xtw.WriteStartElement("Ronri"); xtw.WriteString(this.logicalName); xtw.WriteEndElement();
            xtw.WriteStartElement("Init"); xtw.WriteString(this.initialValue); xtw.WriteEndElement();
            xtw.WriteStartElement("Set"); xtw.WriteString(this.hasSetter.ToString()); xtw.WriteEndElement();
            xtw.WriteStartElement("Get"); xtw.WriteString(this.hasGetter.ToString()); xtw.WriteEndElement();
            xtw.WriteStartElement("Modifiers"); xtw.WriteString(this.modifiers); xtw.WriteEndElement();
            xtw.WriteEndElement();
        }
        public void ReadXml(XmlNode node)
        {
            int kazu = 0;
            this.access = node.ChildNodes[kazu].InnerText; kazu++;
            this.propertyType = node.ChildNodes[kazu].InnerText; kazu++;
            this.propertyName = node.ChildNodes[kazu].InnerText; kazu++;
            this.logicalName = node.ChildNodes[kazu].InnerText; kazu++;
            this.initialValue = node.ChildNodes[kazu].InnerText; kazu++;
            // Set is stored before Get, and both are written as bool.ToString() so that
            // Convert.ToBoolean can parse them back.
            this.hasSetter = Convert.ToBoolean(node.ChildNodes[kazu].InnerText); kazu++;
            this.hasGetter = Convert.ToBoolean(node.ChildNodes[kazu].InnerText); kazu++;
            this.modifiers = node.ChildNodes[kazu].InnerText; kazu++;
        }
        #endregion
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
