/*
 * Holds one property's access, type, physical and logical names, initial value, getter and setter
 * flags, and the modifiers kept by ModifierSet. BuildDeclaration and ToDisplayString both render
 * through BuildNameWithAccessors. That method picks the physical or logical name by the global
 * ClassDiagramButuri setting and records the choice in PhysicalNameChosen each time it runs.
 * WriteXml and ReadXml store the fields as eight child elements matched by position.
 */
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
                // Full-width access text is narrowed with StrConv before it is stored. ReadXml
                // assigns the field directly and skips this step.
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
                // The combined "# ~" value displays as "#"; anything else, null included, is
                // returned as stored.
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
        /// Public field behind PreferPhysicalName. BuildNameWithAccessors overwrites it on every
        /// call, so a value set through either is replaced by the next rendering.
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
            string result = "";
            // Modifiers are not part of this text. Example: access "+", type "int", name "Count",
            // both accessors and no initial value give the converted "+" followed by " int Count{
            // get; set;};". An initial value "5" gives " int Count{ get; set;} = 5;" instead.
            string access = ShiftJisUtil.VisibilityConverter.ToKeyword(this.access);
            string name = this.BuildNameWithAccessors();

            if (string.IsNullOrEmpty(this.initialValue))
            {
                result = access + " " + this.propertyType + " " + name + ";";
            }
            else
            {
                result = access + " " + this.propertyType + " " + name + " = " + this.initialValue + ";";
            }
            return result;
        }
        /// <summary>
        /// 論理
        /// </summary>
        public string ToDisplayString()
        {
            // For the same property this gives "Count{ get; set;} : int".
            string result = this.BuildNameWithAccessors() + " : " + this.propertyType;

            return result;
        }
        private string BuildNameWithAccessors()
        {
            // The accessor text is "{", then " get;" and " set;" as flagged, then "}", so a
            // property with neither flag gets "{}".
            string accessors = "{";

            if (hasGetter)
            {
                accessors += " get;";
            }
            if (hasSetter)
            {
                accessors += " set;";
            }

            accessors += "}";
            string physical = string.Empty;
            if (!string.IsNullOrEmpty(this.propertyName))
            {
                physical = this.propertyName.Trim();
            }

            string logical = string.Empty;
            if (!string.IsNullOrEmpty(this.logicalName))
            {
                logical = this.logicalName.Trim();
            }
            string name = "";
            // Makes the same choice as MethodSignature.ResolveMethodName on trimmed names:
            // physical first when ClassDiagramButuri is set, logical first otherwise. With both
            // names empty the name is "", and the flag gets true or false by mode.
            if (Preferences.AppSettings.ClassDiagramButuri)
            {
                if (!string.IsNullOrEmpty(physical))
                {
                    this.PhysicalNameChosen = true;
                    name = physical;
                }
                else if (!string.IsNullOrEmpty(logical))
                {
                    this.PhysicalNameChosen = false;
                    name = logical;
                }
                else
                {
                    this.PhysicalNameChosen = true;
                    name = "";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(logical))
                {
                    this.PhysicalNameChosen = false;
                    name = logical;
                }
                else if (!string.IsNullOrEmpty(physical))
                {
                    this.PhysicalNameChosen = true;
                    name = physical;
                }
                else
                {
                    this.PhysicalNameChosen = false;
                    name = "";
                }
            }

            // The accessor text is joined with no space, so the name and the brace touch.
            name = name + accessors;

            return name;
        }
        #endregion
        #region データの入出力

        public void WriteXml(XmlTextWriter writer)
        {
            // Access, DataType, Butsuri, Ronri, Init, Set, Get, Modifiers is the order ReadXml
            // expects. The flags are written with bool.ToString, which gives "True" or "False".
            writer.WriteStartElement("PropertyData");
            writer.WriteStartElement("Access"); writer.WriteString(this.access); writer.WriteEndElement();
            writer.WriteStartElement("DataType"); writer.WriteString(this.propertyType); writer.WriteEndElement();
            writer.WriteStartElement("Butsuri"); writer.WriteString(this.propertyName); writer.WriteEndElement();
            writer.WriteStartElement("Ronri"); writer.WriteString(this.logicalName); writer.WriteEndElement();
            writer.WriteStartElement("Init"); writer.WriteString(this.initialValue); writer.WriteEndElement();
            writer.WriteStartElement("Set"); writer.WriteString(this.hasSetter.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("Get"); writer.WriteString(this.hasGetter.ToString()); writer.WriteEndElement();
            writer.WriteStartElement("Modifiers"); writer.WriteString(this.modifiers); writer.WriteEndElement();
            writer.WriteEndElement();
        }
        public void ReadXml(XmlNode node)
        {
            int index = 0;
            // Read by position, with no check of element names. Empty elements give "" where null
            // was written.
            this.access = node.ChildNodes[index].InnerText; index++;
            this.propertyType = node.ChildNodes[index].InnerText; index++;
            this.propertyName = node.ChildNodes[index].InnerText; index++;
            this.logicalName = node.ChildNodes[index].InnerText; index++;
            this.initialValue = node.ChildNodes[index].InnerText; index++;
            // Convert.ToBoolean accepts the written "True" and "False" in any case; empty or other
            // text throws FormatException.
            this.hasSetter = Convert.ToBoolean(node.ChildNodes[index].InnerText); index++;
            this.hasGetter = Convert.ToBoolean(node.ChildNodes[index].InnerText); index++;
            this.modifiers = node.ChildNodes[index].InnerText; index++;
        }
        #endregion
        #region クローン作成用

        /// <summary>
        /// シャローコピー
        /// </summary>
        public object Clone()
        {
            // The fields declared here are strings and bools, so the shallow copy shares no state
            // declared in this class.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
