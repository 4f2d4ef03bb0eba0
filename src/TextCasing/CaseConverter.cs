/*
 * Changes letter case with the VisualBasic StrConv helpers, either of the first character only or
 * of the whole text.
 */
using Microsoft.VisualBasic;

namespace TextCasing
{
    public class CaseConverter
    {
        public static string LowerFirst(string text)
        {
            // Left and Mid split off the first character, so "Name" gives "name" and an empty
            // string stays empty.
            string first = Strings.StrConv(Strings.Left(text, 1), VbStrConv.Lowercase, 0);
            string rest = Strings.Mid(text, 2);

            return first + rest;
        }
        public static string UpperFirst(string text)
        {
            string first = Strings.StrConv(Strings.Left(text, 1), VbStrConv.Uppercase, 0);
            string rest = Strings.Mid(text, 2);

            return first + rest;
        }
        public static string ToUpperAll(string text)
        {
            return Strings.StrConv(text, VbStrConv.Uppercase, 0);
        }

    }
}
