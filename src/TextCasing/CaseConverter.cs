using Microsoft.VisualBasic;

namespace TextCasing
{
    public class CaseConverter
    {
        public static string LowerFirst(string mojiretsu)
        {
            // Only the first character is converted. Left and Mid both tolerate an empty string,
            // which gives "".
            string str = Strings.StrConv(Strings.Left(mojiretsu, 1), VbStrConv.Lowercase, 0);
            string str2 = Strings.Mid(mojiretsu, 2);

            return str + str2;
        }
        public static string UpperFirst(string mojiretsu)
        {
            string str = Strings.StrConv(Strings.Left(mojiretsu, 1), VbStrConv.Uppercase, 0);
            string str2 = Strings.Mid(mojiretsu, 2);

            return str + str2;
        }
        public static string ToUpperAll(string mojiretsu)
        {
            // Unlike the first-letter helpers, this uppercases the whole string.
            return Strings.StrConv(mojiretsu, VbStrConv.Uppercase, 0);
        }

    }
}
