/*
 * Holds the description of one method: access level, return type, physical and logical names,
 * parameters, and the modifiers kept by ModifierSet. BuildSignature renders "access modifiers
 * return name(type name,...)" and BuildCallSignature renders "name( name: type, ...) : return".
 * Both pick each name through ResolveMethodName and ResolveParamName, which read the global
 * ClassDiagramButuri setting and record the choice in useMethodPhysicalName and
 * useParamPhysicalName as a side effect. SetParameters fills the parameter list from
 * comma-separated text, and WriteXml and ReadXml store the fields as child elements matched by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Model
{
	/// <summary>
	/// メソッド情報
	/// </summary>
	public class MethodSignature : ModifierSet, ICloneable
	{
		#region プロパティ

		/// <summary>
		/// メソッドのアクセスレベル
		/// </summary>
		private string accessLevel;
		public string AccessLevel
		{
			get
			{
				return this.accessLevel;
			}
			set
			{
				// Full-width text, as judged by ShiftJisChecker.IsFullWidth, is narrowed with
				// StrConv before it is stored. ReadXml writes the field directly and skips this
				// step.
				if (ShiftJisUtil.ShiftJisChecker.IsFullWidth(value))
				{
					value = Microsoft.VisualBasic.Strings.StrConv(value, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
				}
				this.accessLevel = value;
			}
		}
		public string AccessSymbol
		{
			get
			{
				// The combined value "# ~" is shown as "#"; every other stored value, null
				// included, is returned unchanged.
				if (this.accessLevel == "# ~")
				{
					return "#";
				}
				return this.accessLevel;
			}
		}
		/// <summary>
		/// 戻り値の型
		/// </summary>
		private string returnType;
		public string ReturnType
		{
			get
			{
				return this.returnType;
			}
			set
			{
				this.returnType = value;
			}
		}
		/// <summary>
		/// 物理名
		/// </summary>
		private string physicalName;
		public string PhysicalName
		{
			get
			{
				return this.physicalName;
			}
			set
			{
				this.physicalName = value;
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
		/// Starts empty, but the setter accepts null, so the builders and WriteXml check for null
		/// before use.
		/// </summary>
		private List<ParameterModel> parameters = new List<ParameterModel>();
		public List<ParameterModel> Parameters
		{
			get
			{
				return this.parameters;
			}
			set
			{
				this.parameters = value;
			}
		}
        private string parameterText = "";
        public string ParameterText
        {
            get
            {
                return this.parameterText;
            }
            set
            {
                this.parameterText = value;
            }
        }
        /// <summary>
        /// ResolveMethodName writes this on each build call, so it reports which name the last
        /// rendering used. An assigned value does not survive the next call.
        /// </summary>
        private bool useMethodPhysicalName = true;
        public bool UseMethodPhysicalName
        {
            get
            {
                return this.useMethodPhysicalName;
            }
            set
            {
                this.useMethodPhysicalName = value;
            }
        }
        /// <summary>
        /// ResolveParamName writes this once per parameter, so after a list is built it holds only
        /// the choice made for the last parameter.
        /// </summary>
        private bool useParamPhysicalName = true;
        public bool UseParamPhysicalName
        {
            get
            {
                return this.useParamPhysicalName;
            }
            set
            {
                this.useParamPhysicalName = value;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 第一書式（引数横文字つなげ）
        /// </summary>
        public string BuildSignature()
        {
            string result = "";
            string parameterList = "";

            if (this.parameters != null)
            {
                parameterList = this.BuildPhysicalParamList();
            }

            string name = this.ResolveMethodName();

            result = ShiftJisUtil.VisibilityConverter.ToKeyword(this.accessLevel);

            if (!string.IsNullOrEmpty(this.modifiers))
            {
                result = result + " " + this.modifiers;
            }
            // Only a null or empty return type is left out here. A return type of one space is not
            // empty, so it still adds spaces before the name; BuildCallSignature tests for white
            // space instead. Example: access "+", modifiers "Static", return type "int", name
            // "Compute" and parameters int first and int second. The result is the converted "+"
            // followed by " Static int Compute(int first,int second) ", trailing space included.
            if (!string.IsNullOrEmpty(this.returnType))
            {
                result = result + " " + this.returnType + " " + name + "(" + parameterList + ") ";
            }
            else
            {
                result = result + " " + name + "(" + parameterList + ") ";
            }

            return result;
        }
        /// <summary>
        /// 論理
        /// </summary>
        public string BuildCallSignature()
        {
            string result = "";
            string parameterList = "";

            if (this.parameters != null)
            {
                parameterList = this.BuildLogicalParamList();
            }

            string name = this.ResolveMethodName();

            // The ": type" suffix is dropped when there is no return type, as for a constructor,
            // whose return type is one space.
            if (!string.IsNullOrWhiteSpace(this.returnType))
            {
                // With name "Compute", return type "int" and parameters first and second of type
                // int, this gives "Compute( first: int, second: int) : int". The space after "("
                // comes from BuildLogicalParamList.
                result = name + "(" + parameterList + ") : " + this.returnType ;
            }
            else
            {
                result = name + "(" + parameterList + ")";
            }

            return result;
        }
        #region "共通処理"

        /// <summary>
        /// 共通（フィールドの論物変換）
        /// </summary>
        private string ResolveMethodName()
        {
            // Both names are trimmed here, so a name made only of spaces counts as missing and
            // falls through to the other one.
            string physical = string.Empty;
            if (!string.IsNullOrEmpty(this.physicalName))
            {
                physical = this.physicalName.Trim();
            }

            string logical = string.Empty;
            if (!string.IsNullOrEmpty(this.logicalName))
            {
                logical = this.logicalName.Trim();
            }
            
            string name = "";
            // When ClassDiagramButuri is set, the physical name wins and the logical one is the
            // fallback; otherwise the order is reversed. With both names empty the result is "",
            // and the flag takes the mode's default: true in the first branch, false in the
            // second. Example: physical "Compute", logical "Sum" and the setting off give "Sum"
            // and set useMethodPhysicalName to false.
            if (Preferences.AppSettings.ClassDiagramButuri)
            {
                if (!string.IsNullOrEmpty(physical))
                {
                    this.useMethodPhysicalName = true;
                    name = physical;
                }
                else if (!string.IsNullOrEmpty(logical))
                {
                    this.useMethodPhysicalName = false;
                    name = logical;
                }
                else
                {
                    this.useMethodPhysicalName = true;
                    name = "";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(logical))
                {
                    this.useMethodPhysicalName = false;
                    name = logical;
                }
                else if (!string.IsNullOrEmpty(physical))
                {
                    this.useMethodPhysicalName = true;
                    name = physical;
                }
                else
                {
                    this.useMethodPhysicalName = false;
                    name = "";
                }
            }

            return name;
        }
        /// <summary>
        /// 共通（引数の論物変換）
        /// </summary>
        private string ResolveParamName(ParameterModel parameter)
        {
            // Neither name is trimmed here, unlike in ResolveMethodName.
            string physical = parameter.ParamName;
            string logical = parameter.LogicalName;
            string name = "";
            // Makes the same choice as ResolveMethodName, but on the untrimmed names, so a
            // parameter name made of spaces is used as it stands.
            if (Preferences.AppSettings.ClassDiagramButuri)
            {
                if (!string.IsNullOrEmpty(physical))
                {
                    this.useParamPhysicalName = true;
                    name = physical;
                }
                else if (!string.IsNullOrEmpty(logical))
                {
                    this.useParamPhysicalName = false;
                    name = logical;
                }
                else
                {
                    this.useParamPhysicalName = true;
                    name = "";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(logical))
                {
                    this.useParamPhysicalName = false;
                    name = logical;
                }
                else if (!string.IsNullOrEmpty(physical))
                {
                    this.useParamPhysicalName = true;
                    name = physical;
                }
                else
                {
                    this.useParamPhysicalName = false;
                    name = "";
                }
            }
            return name;
        }
        #endregion
        /// <summary>
        /// 共通（論理の引数リスト）
        /// </summary>
        private string BuildLogicalParamList()
        {
            string list = "";

            if (this.parameters == null || this.parameters.Count == 0)
            {
                return "";
            }

            // Each entry is "name: type". The first gets a leading space and the rest are joined
            // with ", ", so two parameters give " first: int, second: int".
            foreach (var parameter in parameters)
            {
                string name = this.ResolveParamName(parameter);
                if (list != "")
                {
                    list = list + ", " + name + ": " + parameter.TypeName;
                }
                else
                {
                    list = " " + name + ": " + parameter.TypeName;
                }
            }

            return list;
        }

        /// <summary>
        /// 共通（物理の引数リスト）
        /// </summary>
        private string BuildPhysicalParamList()
        {
            string list = "";

            if (this.parameters == null || this.parameters.Count == 0)
            {
                return "";
            }

            // Entries are "type name" joined by a bare comma, as in "int first,int second".
            // BuildParamList differs only in using ", ".
            foreach (var parameter in parameters)
            {

                string name = this.ResolveParamName(parameter);
                if (list != "")
                {
                    list = list + "," + parameter.TypeName + " " + name;
                }
                else
                {
                    list = parameter.TypeName + " " + name;
                }
            }

            return list;
        }

        /// <summary>
        /// 内訳
        /// </summary>
        public string BuildParamList()
        {
            string list = "";

            if (this.parameters == null || this.parameters.Count == 0)
            {
                return "";
            }

            // Gives "int first, int second" for the same two parameters.
            foreach (var parameter in parameters)
            {

                string name = this.ResolveParamName(parameter);
                if (list != "")
                {
                    list = list + ", " + parameter.TypeName + " " + name;
                }
                else
                {
                    list = parameter.TypeName + " " + name;
                }
            }

            return list;
        }
        #endregion

        #region 文字列情報を個々の引数に解体

        public void SetParameters(string text)
        {

            // A null list is replaced and an existing one is cleared, so the call replaces every
            // parameter. Because Clone shares the list, calling this on a clone also changes the
            // original's parameters.
            if (this.parameters == null) { this.parameters = new List<ParameterModel>(); }
            this.parameters.Clear();

            // Every comma splits, with no bracket tracking, so "Dictionary<string, string> map"
            // yields "Dictionary<string" and "string> map". Pieces that are empty after trimming
            // are skipped.
            string[] parts = text.Split(new char[] { ',' });
            ParameterModel parameter = null;

            foreach (string str in parts)
            {
                string trimmed = str.Trim();
                if (!string.IsNullOrEmpty(trimmed))
                {
                    parameter = new ParameterModel();
                    // ParseDeclaration cuts at the first space, so "int count" gives type "int"
                    // and name "count".
                    parameter.ParseDeclaration(trimmed);
                    this.parameters.Add(parameter);
                }
            }
        }

        #endregion

        #region データの入出力

        public void WriteXml(XmlTextWriter writer)
        {
            // The child order Access, Return, Butsuri, Ronri, Modifiers, ParamList must match the
            // indexes ReadXml uses, since ReadXml reads by position and never checks element
            // names.
            writer.WriteStartElement("MethodData");
            writer.WriteStartElement("Access"); writer.WriteString(this.accessLevel); writer.WriteEndElement();
            writer.WriteStartElement("Return"); writer.WriteString(this.returnType); writer.WriteEndElement();
            writer.WriteStartElement("Butsuri"); writer.WriteString(this.physicalName); writer.WriteEndElement();
            writer.WriteStartElement("Ronri"); writer.WriteString(this.logicalName); writer.WriteEndElement();
            writer.WriteStartElement("Modifiers"); writer.WriteString(this.modifiers); writer.WriteEndElement();
            writer.WriteStartElement("ParamList");
            if (this.parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    parameter.WriteXml(writer);
                }
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        public void ReadXml(XmlNode node)
        {
            int index = 0;
            // A stored null comes back as "", since the InnerText of an empty element is empty.
            this.accessLevel = node.ChildNodes[index].InnerText; index++;
            this.returnType = node.ChildNodes[index].InnerText; index++;
            this.physicalName = node.ChildNodes[index].InnerText; index++;
            this.logicalName = node.ChildNodes[index].InnerText; index++;
            this.modifiers = node.ChildNodes[index].InnerText; index++;
            // The sixth child is ParamList. Each of its children becomes one ParameterModel,
            // appended to the current list, which is not cleared first.
            int parameterCount = node.ChildNodes[index].ChildNodes.Count;
            ParameterModel parameter = null;
            for (int i = 0; i < parameterCount; i++)
            {
                parameter = new ParameterModel();
                parameter.ReadXml(node.ChildNodes[index].ChildNodes[i]);
                this.parameters.Add(parameter);
            }
        }
        #endregion
        #region クローン作成用

        /// <summary>
        /// シャローコピー
        /// </summary>
        public object Clone()
        {
            // The copy shares the parameters list with the original. The string fields are
            // immutable, so the list is the only shared state.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
