/*
 * Runs whole programs through SyntaxAnalyzer.checkSyntax and checks what it leaves in the static
 * errormsg, printList and symbolTable, which each call replaces. Check turns a source string into
 * newline-ended lines. Run also requires success and returns the printed lines. ValueOf reads one
 * stored value. The cases cover error messages, comments, output, declarations, arithmetic,
 * boolean and comparison logic, IT, and both branching forms.
 */
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ralrivo.Tests
{
    public class LanguageTests
    {
        // Each line ends in "\n", as the window hands them.
        private static bool Check(string source)
        {
            // An empty source becomes zero lines, whereas splitting it would give one empty line.
            string[] lines = source.Length == 0 ? new string[0] : source.Split('\n').Select(line => line + "\n").ToArray();
            return SyntaxAnalyzer.checkSyntax(lines);
        }

        private static string[] Run(string source)
        {
            // Passing errormsg as the assertion message makes a failing run show the analyzer's
            // reason.
            Assert.False(Check(source), SyntaxAnalyzer.errormsg);
            return SyntaxAnalyzer.printList.ToArray();
        }

        private static string ValueOf(string varident)
        {
            // Single throws when the identifier is missing or is listed twice.
            return SyntaxAnalyzer.symbolTable.Single(row => row[0] == varident)[1];
        }

        [Theory]
        [InlineData("", "File has no contents")]
        [InlineData("VISIBLE 1\nKTHXBYE", "HAI keyword not found at start of file")]
        [InlineData("HAI VISIBLE 1\nKTHXBYE", "HAI needs to have its own line")]
        [InlineData("HAI\nVISIBLE 1", "KTHXBYE not found")]
        [InlineData("HAI\nKTHXBYE\nVISIBLE 1", "Unexpected code encountered after KTHXBYE")]
        [InlineData("HAI\nVISIBLE ALL OF WIN AN FAIL\nKTHXBYE", "No MKAY found")]
        [InlineData("HAI\ny R 1\nKTHXBYE", "Variable is not declared")]
        public void ErrorsAreReported(string source, string message)
        {
            Assert.True(Check(source));
            Assert.Equal(message, SyntaxAnalyzer.errormsg);
        }

        [Fact]
        public void CommentsAreSkippedEverywhere()
        {
            Assert.Equal(new[] { "1", "2" }, Run("BTW before\nHAI\n  BTW own line\n  VISIBLE 1 BTW after\n  OBTW\n    VISIBLE 9\n  TLDR\n\n  VISIBLE 2\nKTHXBYE BTW end\nBTW after"));
        }

        [Fact]
        public void VisiblePrintsAllArgumentsAsOneLine()
        {
            Assert.Equal(new[] { "x is cat, 3 2.5 WIN" }, Run("HAI\nI HAS A x ITZ \"cat\"\nVISIBLE \"x is \" x \", \" SUM OF 1 AN 2 \" \" 2.5 \" \" BOTH OF WIN AN WIN\nKTHXBYE"));
        }

        [Fact]
        public void VariablesAreDeclaredAndAssigned()
        {
            Run("HAI\nI HAS A a\nI HAS A b ITZ 4\nI HAS A c ITZ b\nI HAS A d ITZ SUM OF b AN 0.5\nI HAS A e ITZ NOT FAIL\n"
                + "I HAS A f ITZ 1\nf R \"cat\"\nI HAS A g ITZ 1\ng R PRODUKT OF b AN 2\nI HAS A h ITZ 1\nh R e\nKTHXBYE");
            // An assigned YARN is stored with its quotes, as f shows, while VISIBLE prints YARNs
            // without them.
            Assert.Equal(new[] { "NOOB", "4", "4", "4.5", "WIN", "\"cat\"", "8", "WIN" },
                new[] { "a", "b", "c", "d", "e", "f", "g", "h" }.Select(ValueOf));

            // Running the same program twice gives the same output. The table then holds only IT
            // and x, so nothing from the earlier run survives.
            Assert.Equal(new[] { "NOOB" }, Run("HAI\nI HAS A x\nVISIBLE x\nx R 5\nKTHXBYE"));
            Assert.Equal(new[] { "NOOB" }, Run("HAI\nI HAS A x\nVISIBLE x\nx R 5\nKTHXBYE"));
            Assert.Equal(new[] { "IT", "x" }, SyntaxAnalyzer.symbolTable.Select(row => row[0]));
        }

        [Fact]
        public void ArithmeticKeepsNumbrAndNumbar()
        {
            // QUOSHUNT OF 7 AN 2 stays a NUMBR and gives 3, while 7.0 gives 3.5. Quoted numbers,
            // whether literal or stored, are converted before adding.
            Assert.Equal(new[] { "7", "-2", "3", "3.5", "1", "7 3", "5", "5" },
                Run("HAI\nI HAS A s ITZ \"4\"\nVISIBLE SUM OF 1 AN PRODUKT OF 2 AN 3\nVISIBLE DIFF OF 1 AN 3\nVISIBLE QUOSHUNT OF 7 AN 2\nVISIBLE QUOSHUNT OF 7.0 AN 2\n"
                    + "VISIBLE MOD OF 7 AN 3\nVISIBLE BIGGR OF 3 AN 7 \" \" SMALLR OF 3 AN 7\nVISIBLE SUM OF \"2\" AN 3\nVISIBLE SUM OF s AN 1\nKTHXBYE"));

            // A sum printed directly shows as 2001.5. The value 2001 stored through R prints as
            // 2001.00000.
            Assert.Equal(new[] { "0.25", "2001.5", "2001.00000" },
                Run("HAI\nVISIBLE QUOSHUNT OF 1.0 AN 4\nI HAS A q ITZ SUM OF 1000.5 AN 1000\nVISIBLE SUM OF q AN 1\nq R PRODUKT OF 1000.5 AN 2\nVISIBLE q\nKTHXBYE"));
        }

        [Theory]
        [InlineData("VISIBLE QUOSHUNT OF 1 AN 0", "Division by zero encountered")]
        [InlineData("VISIBLE MOD OF 5 AN 0", "Division by zero encountered")]
        [InlineData("I HAS A s ITZ \"cat\"\nVISIBLE SUM OF s AN 1", "Literal not valid for the operation")]
        public void ArithmeticErrors(string statements, string message)
        {
            Assert.True(Check("HAI\n" + statements + "\nKTHXBYE"));
            Assert.Equal(message, SyntaxAnalyzer.errormsg);
        }

        [Fact]
        public void BooleanAndComparisonOperations()
        {
            // BOTH SAEM treats 3 and 3.0 as equal. DIFFRINT takes SUM OF 1 AN 1 as its first
            // operand and so compares 2 with 3.
            Assert.Equal(new[] { "FAIL", "FAIL", "WIN", "FAIL", "WIN", "FAIL", "WIN", "WIN", "FAIL", "WIN" },
                Run("HAI\nI HAS A w ITZ WIN\nVISIBLE NOT w\nVISIBLE BOTH OF WIN AN FAIL\nVISIBLE EITHER OF FAIL AN WIN\nVISIBLE WON OF WIN AN WIN\n"
                    + "VISIBLE ALL OF WIN AN WIN MKAY\nVISIBLE ALL OF WIN AN FAIL AN WIN MKAY\nVISIBLE ANY OF FAIL AN WIN MKAY\n"
                    + "VISIBLE BOTH SAEM 3 AN 3.0\nVISIBLE BOTH SAEM \"a\" AN \"b\"\nVISIBLE DIFFRINT SUM OF 1 AN 1 AN 3\nKTHXBYE"));

            Assert.Equal(new[] { "WIN" }, Run("HAI\nI HAS A s ITZ \"a b\"\nVISIBLE BOTH SAEM s AN \"a b\"\nKTHXBYE"));
        }

        [Fact]
        public void BareLinesSetIt()
        {
            // A YARN literal or a variable alone on a line also sets IT, as "hi" and x show.
            Assert.Equal(new[] { "5", "3.5", "WIN", "hi", "WIN" },
                Run("HAI\nI HAS A x ITZ WIN\nSUM OF 2 AN 3\nVISIBLE IT\nQUOSHUNT OF 7.0 AN 2\nVISIBLE IT\nDIFFRINT 1 AN 2\nVISIBLE IT\n"
                    + "  \"hi\"\nVISIBLE IT\nx\nVISIBLE IT\nKTHXBYE"));
        }

        [Fact]
        public void ORlyRunsOneBranch()
        {
            Assert.Equal(new[] { "yes", "no" },
                Run("HAI\nBOTH SAEM 1 AN 1\nO RLY?\n  YA RLY\n    VISIBLE \"yes\"\n  NO WAI\n    VISIBLE \"no\"\nOIC\n"
                    + "FAIL\nO RLY?\n  YA RLY\n    VISIBLE \"yes\"\n  NO WAI\n    VISIBLE \"no\"\nOIC\nKTHXBYE"));
        }

        [Fact]
        public void BranchNotTakenStoresNothing()
        {
            Assert.Equal(new[] { "no", "1 2" },
                Run("HAI\nI HAS A x ITZ 1\nI HAS A y ITZ 2\nFAIL\nO RLY?\n  YA RLY\n    I HAS A z ITZ SUM OF 1 AN 2\n    I HAS A t ITZ BOTH OF WIN AN WIN\n"
                    + "    I HAS A u ITZ y\n    x R BOTH OF WIN AN WIN\n    y R x\n    VISIBLE z\n    z R 6\n  NO WAI\n    VISIBLE \"no\"\nOIC\nVISIBLE x \" \" y\nKTHXBYE"));
            // Inside the skipped YA RLY branch, declarations still add z, t and u but leave them
            // NOOB. The assignments to x and y do not happen.
            Assert.Equal(new[] { "NOOB", "NOOB", "NOOB" }, new[] { "z", "t", "u" }.Select(ValueOf));

            // A skipped branch neither reports division by zero nor sets IT. The first block
            // leaves IT at 7 from NO WAI. The second keeps WIN because BOTH SAEM 1 AN 2 is
            // skipped.
            Assert.Equal(new[] { "7", "WIN", "WIN" },
                Run("HAI\nFAIL\nO RLY?\n  YA RLY\n    SUM OF 1 AN 2\n    VISIBLE QUOSHUNT OF 1 AN 0 \" \" MOD OF 1 AN 0\n  NO WAI\n    SUM OF 3 AN 4\nOIC\nVISIBLE IT\n"
                    + "WIN\nO RLY?\n  YA RLY\n    VISIBLE IT\n  NO WAI\n    BOTH SAEM 1 AN 2\nOIC\nVISIBLE IT\nKTHXBYE"));
        }

        [Fact]
        public void WtfFallsThroughUntilGtfo()
        {
            // With IT at 4, OMG 4 runs and falls into OMG 6 until GTFO. With IT set to "x" no case
            // matches, so OMGWTF runs, as it also does when it is the only case.
            Assert.Equal(new[] { "four", "six", "other", "only" },
                Run("HAI\n4\nWTF?\n  OMG 3\n    VISIBLE \"three\"\n    GTFO\n  OMG 4\n    VISIBLE \"four\"\n  OMG 6\n    VISIBLE \"six\"\n    GTFO\n"
                    + "  OMGWTF\n    VISIBLE \"other\"\nOIC\n\"x\"\nWTF?\n  OMG 1\n    VISIBLE \"one\"\n  OMGWTF\n    VISIBLE \"other\"\nOIC\n"
                    + "WTF?\n  OMGWTF\n    VISIBLE \"only\"\nOIC\nKTHXBYE"));
        }
    }
}
