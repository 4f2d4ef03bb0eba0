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
				// Full-width access symbols are narrowed so that comparisons and keyword lookups
				// see half-width characters.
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
				// The combined "# ~" access is shown as its first symbol only.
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
        private string extraText = "";
        public string ExtraText
        {
            get
            {
                return this.extraText;
            }
            set
            {
                this.extraText = value;
            }
        }
        /// <summary>
        /// This flag is overwritten every time the method name is resolved. It records which name
        /// was actually displayed, not which one the user asked for.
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
        /// This flag is overwritten for each parameter, so after a list is built it reflects only
        /// the last parameter.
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
            // This builds the declaration-style line: keyword, modifiers, optional return type,
            // name, and comma-joined "Type name" parameters, ending with a trailing space.
            string modi = "";
            string prmlist = "";

            if (this.parameters != null)
            {
                prmlist = this.BuildPhysicalParamList();
            }

            string mojiretsu = this.ResolveMethodName();

            modi = ShiftJisUtil.VisibilityConverter.ToKeyword(this.accessLevel);

            // Modifiers come from the ModifierSet base class and are added only when they are
            // non-empty.
            if (!string.IsNullOrEmpty(this.modifiers))
            {
                modi = modi + " " + this.modifiers;
            }
            if (!string.IsNullOrEmpty(this.returnType))
            {
                modi = modi + " " + this.returnType + " " + mojiretsu + "(" + prmlist + ") ";
            }
            else
            {
                modi = modi + " " + mojiretsu + "(" + prmlist + ") ";
            }

            return modi;
        }
        /// <summary>
        /// 論理
        /// </summary>
        public string BuildCallSignature()
        {
            // This builds the diagram-style line "name( p: T, q: U) : ReturnType".
            string modi = "";
            string prmlist = "";

            if (this.parameters != null)
            {
                prmlist = this.BuildLogicalParamList();
            }

            string mojiretsu = this.ResolveMethodName();

            // The ": type" suffix is dropped when there is no return type, as for a constructor,
            // whose return type is one space.
            if (!string.IsNullOrWhiteSpace(this.returnType))
            {
                modi = mojiretsu + "(" + prmlist + ") : " + this.returnType ;
            }
            else
            {
                modi = mojiretsu + "(" + prmlist + ")";
            }

            return modi;
        }
        #region "共通処理"

        /// <summary>
        /// 共通（フィールドの論物変換）
        /// </summary>
        private string ResolveMethodName()
        {
            // Both names are trimmed before use, so a name made only of whitespace counts as
            // missing.
            string butsuri_ = string.Empty;
            if (!string.IsNullOrEmpty(this.physicalName))
            {
                butsuri_ = this.physicalName.Trim();
            }

            string ronri_ = string.Empty;
            if (!string.IsNullOrEmpty(this.logicalName))
            {
                ronri_ = this.logicalName.Trim();
            }
            
            string mojiretsu = "";
            // The physical name wins when the setting is on, and the logical name wins when it is
            // off. Either way the other name is the fallback. If both are empty the result is "",
            // with the flag set to true or false according to the setting.
            if (Preferences.AppSettings.ClassDiagramButuri)
            {
                if (!string.IsNullOrEmpty(butsuri_))
                {
                    this.useMethodPhysicalName = true;
                    mojiretsu = butsuri_;
                }
                else if (!string.IsNullOrEmpty(ronri_))
                {
                    this.useMethodPhysicalName = false;
                    mojiretsu = ronri_;
                }
                else
                {
                    this.useMethodPhysicalName = true;
                    mojiretsu = "";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(ronri_))
                {
                    this.useMethodPhysicalName = false;
                    mojiretsu = ronri_;
                }
                else if (!string.IsNullOrEmpty(butsuri_))
                {
                    this.useMethodPhysicalName = true;
                    mojiretsu = butsuri_;
                }
                else
                {
                    this.useMethodPhysicalName = false;
                    mojiretsu = "";
                }
            }

            return mojiretsu;
        }
        /// <summary>
        /// 共通（引数の論物変換）
        /// </summary>
        private string ResolveParamName(ParameterModel epl)
        {
            // For parameters, DefaultValue serves as the logical name. Neither value is trimmed
            // here, unlike in ResolveMethodName.
            string butsuri_ = epl.ParamName;
            string ronri_ = epl.DefaultValue;
            string mojiretsu = "";
            if (Preferences.AppSettings.ClassDiagramButuri)
            {
                if (!string.IsNullOrEmpty(butsuri_))
                {
                    this.useParamPhysicalName = true;
                    mojiretsu = butsuri_;
                }
                else if (!string.IsNullOrEmpty(ronri_))
                {
                    this.useParamPhysicalName = false;
                    mojiretsu = ronri_;
                }
                else
                {
                    this.useParamPhysicalName = true;
                    mojiretsu = "";
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(ronri_))
                {
                    this.useParamPhysicalName = false;
                    mojiretsu = ronri_;
                }
                else if (!string.IsNullOrEmpty(butsuri_))
                {
                    this.useParamPhysicalName = true;
                    mojiretsu = butsuri_;
                }
                else
                {
                    this.useParamPhysicalName = false;
                    mojiretsu = "";
                }
            }
            return mojiretsu;
        }
        #endregion
        /// <summary>
        /// 共通（論理の引数リスト）
        /// </summary>
        private string BuildLogicalParamList()
        {
            string gyosu = "";

            // A null or empty list returns "" without calling ResolveParamName, so
            // useParamPhysicalName keeps its previous value.
            if (this.parameters == null || this.parameters.Count == 0)
            {
                return "";
            }

            foreach (var epl in parameters)
            {
                string mojiretsu = this.ResolveParamName(epl);
                if (gyosu != "")
                {
                    gyosu = gyosu + ", " + mojiretsu + ": " + epl.TypeName;
                }
                else
                {
                    // The first item starts with a space, giving "( a: int, b: string)".
                    gyosu = " " + mojiretsu + ": " + epl.TypeName;
                }
            }

            return gyosu;
        }

        /// <summary>
        /// 共通（物理の引数リスト）
        /// </summary>
        private string BuildPhysicalParamList()
        {
            string gyosu = "";

            if (this.parameters == null || this.parameters.Count == 0)
            {
                return "";
            }

            foreach (var epl in parameters)
            {

                string mojiretsu = this.ResolveParamName(epl);
                if (gyosu != "")
                {
                    // Items are joined with "," and no space, unlike BuildParamList, which uses ",
                    // ".
                    gyosu = gyosu + "," + epl.TypeName + " " + mojiretsu;
                }
                else
                {
                    gyosu = epl.TypeName + " " + mojiretsu;
                }
            }

            return gyosu;
        }

        /// <summary>
        /// 内訳
        /// </summary>
        public string BuildParamList()
        {
            string gyosu = "";

            if (this.parameters == null || this.parameters.Count == 0)
            {
                return "";
            }

            foreach (var epl in parameters)
            {

                string mojiretsu = this.ResolveParamName(epl);
                if (gyosu != "")
                {
                    gyosu = gyosu + ", " + epl.TypeName + " " + mojiretsu;
                }
                else
                {
                    gyosu = epl.TypeName + " " + mojiretsu;
                }
            }

            return gyosu;
        }
        #endregion

        #region 文字列情報を個々の引数に解体

        /// <summary>
        /// The split is a plain comma split with no nesting check, so a generic type such as
        /// "Dictionary&lt;string, int&gt;" is broken into two parameters. Empty pieces are skipped.
        /// </summary>
        public void SetParameters(string mojiretsu)
        {

            if (this.parameters == null) { this.parameters = new List<ParameterModel>(); }
            // The existing parameters are replaced, not appended to.
            this.parameters.Clear();

            string[] sakusei = mojiretsu.Split(new char[] { ',' });
            ParameterModel epl = null;

            foreach (string str in sakusei)
            {
                string str2 = str.Trim();
                if (!string.IsNullOrEmpty(str2))
                {
                    epl = new ParameterModel();
                    epl.ParseDeclaration(str2);
                    this.parameters.Add(epl);
                }
            }
        }

        #endregion

        #region データの入出力

        /// <summary>
        /// The child element order is a contract with ReadXml, which reads by position and not by
        /// element name.
        /// </summary>
        public void WriteXml(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("MethodData");
            xtw.WriteStartElement("Access"); xtw.WriteString(this.accessLevel); xtw.WriteEndElement();
            xtw.WriteStartElement("Return"); xtw.WriteString(this.returnType); xtw.WriteEndElement();
            xtw.WriteStartElement("Butsuri"); xtw.WriteString(this.physicalName); xtw.WriteEndElement();
            xtw.WriteStartElement("Ronri"); xtw.WriteString(this.logicalName); xtw.WriteEndElement();
            xtw.WriteStartElement("Modifiers"); xtw.WriteString(this.modifiers); xtw.WriteEndElement();
            xtw.WriteStartElement("ParamList");
            if (this.parameters != null)
            {
                foreach (var epl in parameters)
                {
                    epl.WriteXml(xtw);
                }
            }
            xtw.WriteEndElement();
            xtw.WriteEndElement();
        }
        /// <summary>
        /// Values are read purely by child index: Access, Return, Butsuri, Ronri, Modifiers, then
        /// ParamList. Reordering the elements in WriteXml breaks loading.
        /// </summary>
        public void ReadXml(XmlNode node)
        {
            int kazu = 0;
            this.accessLevel = node.ChildNodes[kazu].InnerText; kazu++;
            this.returnType = node.ChildNodes[kazu].InnerText; kazu++;
            this.physicalName = node.ChildNodes[kazu].InnerText; kazu++;
            this.logicalName = node.ChildNodes[kazu].InnerText; kazu++;
            this.modifiers = node.ChildNodes[kazu].InnerText; kazu++;
            int kazu2 = node.ChildNodes[kazu].ChildNodes.Count;
            ParameterModel epl = null;
            // Loaded parameters are appended to the current list, which is not cleared first.
            for (int i = 0; i < kazu2; i++)
            {
                epl = new ParameterModel();
                epl.ReadXml(node.ChildNodes[kazu].ChildNodes[i]);
                this.parameters.Add(epl);
            }
        }
        #endregion
        #region クローン作成用

        /// <summary>
        /// シャローコピー
        /// </summary>
        public object Clone()
        {
            // This is a shallow copy, so the clone shares the same Parameters list instance with
            // the original.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
