/*
 * Recognizes the keywords, literals and identifiers of the HAI…KTHXBYE language with anchored
 * regular expressions. Each one tests only the text at the very start of the string it is given.
 * The keyword checks return a bool. isTroof, isLiteral, isVarident and isDigit instead return the
 * matched text, or an empty string when the match fails, because Groups[1].Value is empty then.
 * Most patterns first skip any tabs and spaces. The AN, ITZ and R checks instead demand exactly
 * one leading space.
 */
using System.Text.RegularExpressions;

namespace ralrivo
{
    // Each check looks only at the start of the rest of the current source line.
    class LexicalAnalyzer
    {
        /// <summary>
        /// The \b lets HAI be followed by a space, a newline or the end of the text, but not by a
        /// letter, digit or underscore. So "HAI VISIBLE 1" passes here, while "HAIX" does not.
        /// </summary>
        public static bool isHAI(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*HAI\b");
        }

        public static bool isKTHXBYE(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*KTHXBYE\b");
        }

        public static bool isBTW(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*BTW\b");
        }

        public static bool isOBTW(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*OBTW\b");
        }

        public static bool isTLDR(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*TLDR\b");
        }

        public static bool isOIC(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*OIC\b");
        }

        public static bool isGTFO(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*GTFO\b");
        }

        public static bool isOMGWTF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*OMGWTF\b");
        }

        /// <summary>
        /// Multi-word keywords need exactly one space between the words, so "NO  WAI" with two
        /// spaces fails.
        /// </summary>
        public static bool isNOWAI(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*NO WAI\b");
        }

        public static bool isYARLY(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*YA RLY\b");
        }

        /// <summary>
        /// This ends on the literal question mark with no word boundary after it, so "O RLY"
        /// without the mark fails.
        /// </summary>
        public static bool isORLY(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*O RLY\?");
        }

        public static bool isWTF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*WTF\?");
        }

        public static bool isMKAY(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*MKAY\b");
        }

        /// <summary>
        /// Statement and operator keywords need a trailing space rather than \b, so "VISIBLE\n"
        /// with nothing after it is not recognized.
        /// </summary>
        public static bool isVISIBLE(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*VISIBLE ");
        }

        public static bool isGIMMEH(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*GIMMEH ");
        }

        public static bool isIHASA(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*I HAS A ");
        }

        public static bool isOMG(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*OMG ");
        }

        public static bool isSUMOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*SUM OF ");
        }

        public static bool isDIFFOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*DIFF OF ");
        }

        public static bool isPRODUKTOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*PRODUKT OF ");
        }

        public static bool isQUOSHUNTOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*QUOSHUNT OF ");
        }

        public static bool isMODOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*MOD OF ");
        }

        public static bool isBIGGROF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*BIGGR OF ");
        }

        public static bool isSMALLROF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*SMALLR OF ");
        }

        public static bool isNOT(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*NOT ");
        }

        public static bool isBOTHOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*BOTH OF ");
        }

        public static bool isEITHEROF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*EITHER OF ");
        }

        public static bool isWONOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*WON OF ");
        }

        public static bool isALLOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*ALL OF ");
        }

        public static bool isANYOF(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*ANY OF ");
        }

        public static bool isBOTHSAEM(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*BOTH SAEM ");
        }

        public static bool isDIFFRINT(string line)
        {
            return Regex.IsMatch(line, @"^[\t ]*DIFFRINT ");
        }

        /// <summary>
        /// No whitespace is skipped here: the text must start with exactly one space, as in " AN
        /// 3". Both "AN 3" and "  AN 3" fail.
        /// </summary>
        public static bool isAn(string line)
        {
            return Regex.IsMatch(line, @"^ AN ");
        }

        public static bool isITZ(string line)
        {
            return Regex.IsMatch(line, @"^ ITZ ");
        }

        public static bool isR(string line)
        {
            return Regex.IsMatch(line, @"^ R ");
        }

        /// <summary>
        /// This skips spaces but not tabs, and returns "WIN", "FAIL" or an empty string.
        /// </summary>
        public static string isTroof(string line)
        {
            return Regex.Match(line, @"^ *(WIN|FAIL)\b").Groups[1].Value;
        }

        // A YARN keeps its quotes.
        public static string isLiteral(string line)
        {
            // It tries a quoted run with no inner quote, then a number, then a troof. The \b
            // rejects a number glued to letters. For "12abc" no shorter digit run ends at a
            // boundary, so the result is empty, while "2.x" gives "2".
            return Regex.Match(line, @"^[\t ]*(""[^""]*""|-?[0-9]+(\.[0-9]+)?\b|(WIN|FAIL)\b)").Groups[1].Value;
        }

        // IT is a variable; the language's keywords are not.
        public static string isVarident(string line)
        {
            // The lookahead rejects only whole keywords. "SUM OF" gives an empty string, while
            // "SUMX" passes because \b fails inside it.
            return Regex.Match(line, @"^[\t ]*(?!(?:HAI|KTHXBYE|BTW|OBTW|TLDR|I|HAS|A|ITZ|R|AN|OF|SUM|DIFF|PRODUKT|QUOSHUNT|MOD|BIGGR|SMALLR|BOTH|EITHER|WON|NOT|ALL|ANY|MKAY|SAEM|DIFFRINT|VISIBLE|GIMMEH|O|RLY|YA|NO|WAI|OIC|WTF|OMG|OMGWTF|GTFO|WIN|FAIL)\b)([A-Za-z][A-Za-z0-9_]*)").Groups[1].Value;
        }

        // Same pattern as NUMBARorNUMBR in SyntaxAnalyzer.isMathArgs.
        public static string isDigit(string line)
        {
            // A trailing space or newline is required, so a number at the end of a line matches
            // only because lines carry an appended "\n". Leading zeros fail: in " 007 " the 0
            // alternative is followed by another 0. "-0" also fails, since only a nonzero number
            // takes a minus.
            return Regex.Match(line, @"^ ?((-?[1-9][0-9]*|0)(\.[0-9]+)?)( |\n)").Groups[1].Value;
        }

        // Same pattern as quotedNum in SyntaxAnalyzer.isMathArgs.
        public static bool isQuotedDigit(string line)
        {
            // Same rules as isDigit, with the number inside double quotes, but only a bool is
            // returned.
            return Regex.IsMatch(line, @"^ ?(""(-?[1-9][0-9]*|0)(\.[0-9]+)?"")( |\n)");
        }
    }
}
