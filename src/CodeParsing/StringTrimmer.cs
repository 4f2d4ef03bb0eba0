using System.Text.RegularExpressions;
using Microsoft.VisualBasic;

namespace CodeParsing
{
	public class StringTrimmer
	{
		public static string TrimLeadingWhitespace(string text)
		{
			// "\s*" eats leading whitespace greedily, and "." stops at the first newline, so only
			// the rest of the first line is returned.
			Regex regex = new System.Text.RegularExpressions.Regex("\\s*(.*)");
			string result = "";

			Match match = regex.Match(text);
			if (match.Success) { result = match.Groups[1].Value; }
			else { result = text; }		
			return result;
		}
	}
}
