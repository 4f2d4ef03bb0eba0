using System.Text.RegularExpressions;

namespace CodeParsing
{
    /// <summary>
    /// クラスのプロパティ解読用
    /// </summary>
    public class DeclarationParser
    {
        #region 正規表現

        /// <summary>
        /// プロパティ解読
        /// </summary>
        readonly static Regex propertyRegex = new Regex(
            @"\s*((?<access>public|protected\s+internal|internal\s+protected|internal|protected|private)\s+)*((?<modifier>static|virtual|abstract|override|sealed|new)\s+)*(?<type>.*?)\s+(?<name>[^<>,;={\s]*)\s*{\s*(?<get>get)?;*\s*(?<set>set)?;*\s*}"
            );

        /// <summary>
        /// 複数行にまたがるプロパティ解読
        /// </summary>
        readonly static Regex loosePropertyRegex = new Regex(
            @"\s*((?<access>public|protected\s+internal|internal\s+protected|internal|protected|private)\s+)*((?<modifier>static|virtual|abstract|override|sealed|new)\s+)*(?<type>.*?)\s+(?<name>[^<>,;={\s]*)(\s|\n)*{(\s|\n)*(.*?)(?<get>get)*(?:.*(?=set))*(?<set>set)*"
            );

        /// <summary>
        /// 改行や空白ごとに解読
        /// </summary>
        readonly static Regex accessorLineRegex = new Regex(
            @"^\s*({|}|set|get)"
            );
        #endregion

        /// <summary>
        /// プロパティ解読
        /// </summary>
        public Model.PropertyModel ParseProperty(string line_)
        {
            Match match = propertyRegex.Match(line_);

            Model.PropertyModel prop = null;
            if (match.Success)
            {
                prop = new Model.PropertyModel();

                Group name_ = match.Groups["name"];
                prop.PropertyName = name_.Value;

                Group type_ = match.Groups["type"];

                // A match on a class or namespace header has the keyword captured as its type, so
                // it is rejected.
                if (type_.Value == "class" || type_.Value == "namespace")
                {
                    return null;
                }
                else
                {
                    prop.PropertyType = type_.Value;
                }
                Group access_ = match.Groups["access"];
                // The access text is mapped to a diagram symbol. With no access keyword the group
                // value is "".
                prop.Access = ShiftJisUtil.VisibilityConverter.ToSymbol(access_.Value);

                if (match.Groups["get"].Value == "get")
                {
                    prop.HasGetter = true;
                }
                else
                {
                    prop.HasGetter = false;
                }

                if (match.Groups["set"].Value == "set")
                {
                    prop.HasSetter = true;
                }
                else
                {
                    prop.HasSetter = false;
                }

                Group modifier_ = match.Groups["modifier"];

                if (!string.IsNullOrEmpty(modifier_.Value))
                {
                    // Every modifier capture is joined, as in ParseLooseProperty.
                    prop.Modifiers = this.JoinModifiers(modifier_);
                }
                return prop;
            }
            return null;
        }

        /// <summary>
        /// プロパティ解読
        /// </summary>
        public Model.PropertyModel ParseLooseProperty(string list_)
        {
            Match match = accessorLineRegex.Match(list_);

            // Accessor and brace lines are skipped so a multi-line body is not read as a new
            // property.
            if (match.Success)
            {
                return null;
            }

            match = loosePropertyRegex.Match(list_);

            Model.PropertyModel prop = null;
            if (match.Success)
            {
                prop = new Model.PropertyModel();

                Group name_ = match.Groups["name"];
                prop.PropertyName = name_.Value;

                Group type_ = match.Groups["type"];

                if (type_.Value == "class" || type_.Value == "namespace")
                {
                    return null;
                }
                else
                {
                    prop.PropertyType = type_.Value;
                }

                // A match with both the name and the type empty carries nothing usable, so null is
                // returned.
                if (string.IsNullOrEmpty(prop.PropertyName) && string.IsNullOrEmpty(prop.PropertyType))
                {
                    return null;
                }

                Group access_ = match.Groups["access"];
                prop.Access = ShiftJisUtil.VisibilityConverter.ToSymbol(access_.Value);

                if (!string.IsNullOrEmpty(match.Groups["get"].Value))
                {
                    prop.HasGetter = true;
                }
                else
                {
                    prop.HasGetter = false;
                }

                if (!string.IsNullOrEmpty(match.Groups["set"].Value))
                {
                    prop.HasSetter = true;
                }
                else
                {
                    prop.HasSetter = false;
                }

                Group modifier_ = match.Groups["modifier"];

                if (!string.IsNullOrEmpty(modifier_.Value))
                {
                    prop.Modifiers = this.JoinModifiers(modifier_);
                }

                return prop;
            }
            return null;
        }

        /// <summary>
        /// 部品化対象要素の修飾子解読
        /// </summary>
        private string JoinModifiers(Group gr)
        {
            // Each captured modifier is proper-cased and joined with ",". For example "static
            // virtual" becomes "Static,Virtual".
            string synLabel = string.Empty;

            foreach (var cap in gr.Captures)
            {
                string mod = Microsoft.VisualBasic.Strings.StrConv(cap.ToString(), Microsoft.VisualBasic.VbStrConv.ProperCase, 0);
                if (string.IsNullOrEmpty(synLabel))
                {
                    synLabel = mod;
                }
                else
                {
                    synLabel = synLabel + @"," + mod;
                }
            }
            return synLabel;
        }
    }
}
