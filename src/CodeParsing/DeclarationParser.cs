/*
 * Reads one property declaration from source text into a PropertyModel. ParseProperty handles a
 * declaration whose braces and accessors are all on one line. ParseLooseProperty first skips lines
 * that begin with a brace or an accessor, then accepts a declaration whose opening brace may be
 * followed by its accessors or by nothing. Both reject matches whose type comes out as "class" or
 * "namespace", pass the access text to VisibilityConverter.ToSymbol, and join every captured
 * modifier through JoinModifiers. Each returns null when its pattern does not match.
 */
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
        public Model.PropertyModel ParseProperty(string line)
        {
            Match match = propertyRegex.Match(line);

            Model.PropertyModel prop = null;
            if (match.Success)
            {
                prop = new Model.PropertyModel();

                Group nameGroup = match.Groups["name"];
                prop.PropertyName = nameGroup.Value;

                Group typeGroup = match.Groups["type"];

                // A class header such as "public class Sample { }" also fits propertyRegex, with
                // "class" as the type and "Sample" as the name, so that case is refused here.
                if (typeGroup.Value == "class" || typeGroup.Value == "namespace")
                {
                    return null;
                }
                else
                {
                    prop.PropertyType = typeGroup.Value;
                }
                Group accessGroup = match.Groups["access"];
                prop.Access = ShiftJisUtil.VisibilityConverter.ToSymbol(accessGroup.Value);

                // The get and set groups are optional, so "int Count { get; }" matches with only
                // HasGetter set.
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

                Group modifierGroup = match.Groups["modifier"];

                if (!string.IsNullOrEmpty(modifierGroup.Value))
                {
                    // Every modifier capture is joined, as in ParseLooseProperty.
                    prop.Modifiers = this.JoinModifiers(modifierGroup);
                }
                return prop;
            }
            return null;
        }

        /// <summary>
        /// プロパティ解読
        /// </summary>
        public Model.PropertyModel ParseLooseProperty(string line)
        {
            // Lines that start, after whitespace, with "{", "}", "get" or "set", such as the brace
            // and accessor lines inside a property body, return null before the main pattern is
            // tried.
            Match match = accessorLineRegex.Match(line);

            if (match.Success)
            {
                return null;
            }

            match = loosePropertyRegex.Match(line);

            Model.PropertyModel prop = null;
            if (match.Success)
            {
                prop = new Model.PropertyModel();

                Group nameGroup = match.Groups["name"];
                prop.PropertyName = nameGroup.Value;

                Group typeGroup = match.Groups["type"];

                // As in ParseProperty, "namespace Sample {" would otherwise match with "namespace"
                // as the type.
                if (typeGroup.Value == "class" || typeGroup.Value == "namespace")
                {
                    return null;
                }
                else
                {
                    prop.PropertyType = typeGroup.Value;
                }

                // loosePropertyRegex does not require the name or the type to be non-empty, so a
                // match with both empty is refused here.
                if (string.IsNullOrEmpty(prop.PropertyName) && string.IsNullOrEmpty(prop.PropertyType))
                {
                    return null;
                }

                Group accessGroup = match.Groups["access"];
                prop.Access = ShiftJisUtil.VisibilityConverter.ToSymbol(accessGroup.Value);

                // Text after the opening brace is optional in loosePropertyRegex, so for "public
                // int Count {" both flags end up false.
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

                Group modifierGroup = match.Groups["modifier"];

                if (!string.IsNullOrEmpty(modifierGroup.Value))
                {
                    prop.Modifiers = this.JoinModifiers(modifierGroup);
                }

                return prop;
            }
            return null;
        }

        /// <summary>
        /// 部品化対象要素の修飾子解読
        /// </summary>
        private string JoinModifiers(Group modifierGroup)
        {
            // Each capture is passed through StrConv ProperCase, and the results are joined with a
            // comma and no space. "static override", captured as two modifiers, gives
            // "Static,Override". Callers only invoke this with a non-empty group.
            string result = string.Empty;

            foreach (var capture in modifierGroup.Captures)
            {
                string modifier = Microsoft.VisualBasic.Strings.StrConv(capture.ToString(), Microsoft.VisualBasic.VbStrConv.ProperCase, 0);
                if (string.IsNullOrEmpty(result))
                {
                    result = modifier;
                }
                else
                {
                    result = result + @"," + modifier;
                }
            }
            return result;
        }
    }
}
