using System.Text.RegularExpressions;
using Microsoft.VisualBasic;

namespace CodeParsing
{
	public class StringTrimmer
	{
		public static string TrimLeadingWhitespace(string text)
		{
			// "\s*" eats leading whitespace greedily, and "." also matches newlines, so the rest
			// of the text is returned whole.
			Regex regex = new System.Text.RegularExpressions.Regex("\\s*(.*)", RegexOptions.Singleline);
			string result = "";

			Match match = regex.Match(text);
			if (match.Success) { result = match.Groups[1].Value; }
			else { result = text; }		
			return result;
		}
	}
}
