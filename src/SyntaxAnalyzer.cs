/*
 * Checks the syntax of a HAI … KTHXBYE program and runs it in the same pass. The source lines are
 * copied into CODE, and mutually recursive parser methods cut each recognised keyword or value off
 * the front of CODE[0], dropping a line once only its newline remains. Expressions are not
 * computed while they are parsed: operator handlers and operand readers append prefix-order tokens
 * to prefixNotaMO for arithmetic, or to prefixNotaCO for comparisons and boolean logic, and a
 * stack-based solver evaluates and empties that string. Variables live in symbolTable as
 * name/value string pairs, and each executed VISIBLE line is collected in printList. The isExecute
 * flag lets the branches of O RLY? and WTF? be parsed without their effects. All state is static,
 * and checkSyntax, the one public method, resets it before each run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;

namespace ralrivo
{
    class SyntaxAnalyzer
    {
        /// <summary>
        /// Holds the source that is still unparsed, one entry per input line. CODE[0] is the
        /// current line and is shortened in place as tokens are consumed, so every parser method
        /// reads and edits the front of this list. isLineBreak drops an entry only when it ends in
        /// '\n', so a line can only be finished if its newline was kept.
        /// </summary>
        private static List<string> CODE = new List<string>();
        /// <summary>
        /// Each row is {name, value}, and values are kept as source text: "NOOB" when unset, number
        /// text, WIN or FAIL, or a yarn with its double quotes still on. isExistingVarident returns
        /// a row index, and callers write through that index.
        /// </summary>
        public static List<string[]> symbolTable = new List<string[]>();
        /// <summary>
        /// Gets one entry per executed VISIBLE statement, holding its arguments joined with no
        /// separator. It is cleared at the start of each checkSyntax.
        /// </summary>
        public static List<string> printList = new List<string>(); //List for the output of COMMAND LINE
        /// <summary>
        /// The pending arithmetic expression, as space-separated prefix tokens. For example, SUM OF
        /// 2 AN PRODUKT OF 3 AN 4 is held as "+ 2 * 3 4". The math handlers and isMathArgs append
        /// to it, and prefixNotationMathSolver consumes it and empties it.
        /// </summary>
        private static string prefixNotaMO;
        /// <summary>
        /// The pending comparison or boolean expression, in the same prefix form, using = ! ~ &amp;
        /// | x and A or a. Yarn operands keep their quotes, so the troof solver's tokenizer can
        /// keep spaces inside them as one token.
        /// </summary>
        private static string prefixNotaCO;
        /// <summary>
        /// Text of the VISIBLE line being built. Each argument is appended directly, and the result
        /// moves to printList when the line ends.
        /// </summary>
        private static string visibleArgs;

        /// <summary>
        /// True after a consumed line break; VISIBLE and I HAS A set it false. isStatement and
        /// isConditionalStatements evaluate a pending expression into IT only while it is true.
        /// </summary>
        private static bool startOfLine;
        /// <summary>
        /// When false, statements are still parsed, but assignments, printing, input and the
        /// division-by-zero error are skipped. O RLY?, WTF?, the case keywords and GTFO change it,
        /// and isEndIf sets it back to true after the block.
        /// </summary>
        private static bool isExecute;
        /// <summary>
        /// Records whether an OMG value in the current WTF? block matched IT. isOMGWTFStatement
        /// reads it to decide whether the default body may run.
        /// </summary>
        private static bool caseExecute;
        /// <summary>
        /// Set only through setError. Once it is true, the !error guards in isStatement and
        /// isConditionalStatements stop trying further alternatives, and the recursion unwinds with
        /// false.
        /// </summary>
        private static bool error;
        /// <summary>
        /// Message from the most recent setError call, meant to be read after checkSyntax returns
        /// true.
        /// </summary>
        public static string errormsg;
        
        //Functions added in C#
        private static void copyString(String[] lines) {
            // Appends rather than replaces, which is why checkSyntax clears CODE before calling
            // this.
            foreach (string c in lines) {
                CODE.Add(c);
            }
        }

        /// <summary>
        /// The flag stops the parsing methods, and the message is for whoever called checkSyntax. A
        /// second call overwrites the earlier message.
        /// </summary>
        private static void setError(string msg) {
            error = true;
            errormsg = msg;
        }

        /// <summary>
        /// Returns true when the program has an error, with the reason in errormsg, and false when
        /// it parsed and ran. printList and symbolTable keep that run's results until the next call
        /// resets them.
        /// </summary>
        public static bool checkSyntax(String[] lines)
        {
            CODE.Clear();
            symbolTable.Clear();
            // Invariant culture makes float.Parse and float.ToString use '.' as the decimal point;
            // the solvers need this because numbers round-trip through strings in the prefix
            // expressions. The setting applies to the calling thread for everything it does
            // afterwards, not only to this class.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            copyString(lines);
            startOfLine = true;
            // Code outside any conditional runs, so execution starts enabled.
            isExecute = true;
            error = false;

            errormsg = "";
            // An earlier run that stopped on an error can leave text in these buffers, for example
            // after a division by zero, so they are emptied before parsing starts.
            visibleArgs = "";
            prefixNotaMO = "";
            prefixNotaCO = "";
            printList.Clear();

            // IT must be row 0; several methods write symbolTable[0][1] directly. The table is
            // cleared above, so each check starts with IT alone.
            symbolTable.Add(new string[2] {"IT", "NOOB"});

            // The bool result is not used. Every path on which isProgram returns false has already
            // called setError, so the error flag alone reports success.
            isProgram();

            return error;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name, returning the row index or -1. Rows are
        /// only ever added as IT or with a non-empty declared name, so an empty name always returns
        /// -1.
        /// </summary>
        private static int isExistingVarident(string varident)
        {
            for (int i=0; i<symbolTable.Count; i++)
            {
                if (varident.Equals(symbolTable[i][0]))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Accepts, in order: optional blank or comment lines, a HAI line with at most a comment
        /// after the keyword, the statement body up to KTHXBYE, and then only blank lines or
        /// comments. Each failing case sets an error before returning false.
        /// </summary>
        private static bool isProgram()
        {
            //Check if theres no program
            if(CODE.Count == 0)
            {
                setError("File has no contents");
                return false;
            }
            else if(isSOFComment()) {
                // Leading blank lines and comments are consumed one group at a time and the check
                // restarts, so they may come before HAI in any mix.
                return isProgram();
            }
            else if (LexicalAnalyzer.isHAI(CODE[0]))
            {
                // Cuts everything through HAI, so only what is left on that line is tested next;
                // it must be a line break or a BTW comment.
                Int32 startPos = CODE[0].IndexOf("HAI") + 3;
                CODE[0] = CODE[0].Substring(startPos);      //trim the mandatory HAI

                if (!(isLineComment() || isLineBreak()))
                {
                    setError("HAI needs to have its own line");
                    return false;
                }
                else if (!isStatement())
                {
                    return false;
                }
                else
                {
                    // isStatement returned true only when it stopped at a line that
                    // LexicalAnalyzer.isKTHXBYE accepted, and that line is still in CODE[0].
                    bool isLastLineContent = false;
                    if (CODE.Count != 0)
                    {
                        // Cuts through KTHXBYE. The remainder of that line and all later lines may
                        // only be blank or comments.
                        startPos = CODE[0].IndexOf("KTHXBYE") + 7;
                        CODE[0] = CODE[0].Substring(startPos);
                        // An empty remainder also counts as a valid ending, and isEOFComment
                        // accepts running out of lines.
                        isLastLineContent = isEOFComment() || CODE[0].Equals("") || isLineBreak();
                        
                    }
                    if (!isLastLineContent && CODE.Count != 0)
                    {
                        setError("Unexpected code encountered after KTHXBYE");
                        return false;
                    }
                    return true;
                }
            }
            else
            {
                setError("HAI keyword not found at start of file");
                return false;
            }
        }

        /// <summary>
        /// Parses the program body one statement per call and recurses for the next, so the
        /// recursion depth grows with the number of statements. It stops with true at the KTHXBYE
        /// line, which it leaves for isProgram. Running out of lines first is reported as a missing
        /// KTHXBYE.
        /// </summary>
        private static bool isStatement()
        {
            if (CODE.Count == 0)
            {
                setError("KTHXBYE not found");
                return false;
            }

            // KTHXBYE is tested before any statement form. Otherwise the forms below are tried in
            // a fixed order, each cutting what it matched, so the order matters. isAssignmentStat
            // comes before isInitIT, so a line that starts with an undeclared name fails there as
            // undeclared.
            if (LexicalAnalyzer.isKTHXBYE(CODE[0]))
            {
                return true;
            }
            else if ((!error && isLineBreak()) || (!error && isPrint()) || (!error && isVariableDeclaration()) || (!error && isInput()) || (!error && isBoolOperation()) || (!error && isAnyAllOp()) || (!error && isCompOp()) || (!error && isConditionals()) || (!error && isCaseStatement())
                || (!error && isMathOperation()) || (!error && isLineComment()) || (!error && isMultiLineComment()) || (!error && isAssignmentStat()) || (!error && isInitIT()))
            {
                // A line that is only a math expression leaves its prefix string pending, because
                // isMathOperation does not evaluate, while startOfLine is still true from the
                // previous break. The expression is solved here and the result becomes IT.
                if (!prefixNotaMO.Equals("") && startOfLine && isExecute)
                {
                    bool reportFloatValue = false;
                    float result = prefixNotationMathSolver(ref reportFloatValue);
                    if (!reportFloatValue && isExecute)
                    {
                        // With no decimal operand, the int cast truncates toward zero: QUOSHUNT OF
                        // 7 AN 2 solves to 3.5, and IT becomes "3".
                        symbolTable[0][1] = ((int)result).ToString();
                    }
                    else if(isExecute)
                    {
                        // At least one decimal place and no group separator, so 1234.25 stays
                        // "1234.25" and 3.0 stays "3.0".
                        symbolTable[0][1] = result.ToString("0.0#####");
                    }

                }
                else if (!prefixNotaCO.Equals("") && startOfLine && isExecute)
                {
                    // A line that is only a comparison or boolean expression likewise stores the
                    // troof solver's result, such as WIN or FAIL, in IT.
                    string result = prefixNotationTroofSolver();
                    symbolTable[0][1] = result;
                }
                // Each successful statement recurses for the next; the chain ends at KTHXBYE or at
                // the first failure.
                return isStatement();
            }
            else if (error)
                return false;
            else
            {
                // Reached when no form matched and none of them reported its own error.
                setError("Not a valid statement Error 143");
                return false;
            }
        }

        /// <summary>
        /// Parses the statements of one branch body. isIfStatement chooses the terminators: NO WAI
        /// or OIC for O RLY? bodies, and OMG, OMGWTF or OIC for case bodies; the terminator stays
        /// in CODE[0] for the caller. isFinal marks the NO WAI or OMGWTF body, where a repeat of
        /// that keyword is an error. O RLY? and WTF? are not among the forms accepted here.
        /// </summary>
        private static bool isConditionalStatements(bool isIfStatement, bool isFinal)
        {
            if(CODE.Count == 0)
            {
                setError("OIC not found");
                return false;
            }

            // Stops as soon as an earlier step has failed, so the recursion unwinds without
            // parsing further.
            if (error)
                return false;

            if(isFinal) {
                if (isIfStatement && LexicalAnalyzer.isNOWAI(CODE[0])) {
                    setError("Another NO WAI encountered");
                    return false;
                } else if(!isIfStatement && (LexicalAnalyzer.isOMGWTF(CODE[0]))) {
                    setError("Another OMGWTF encountered");
                    return false;
                }
            }
            
            // GTFO is recognised only in case bodies. It turns execution off for the rest of the
            // WTF? block, which stops fall-through into later cases, and nothing else may follow
            // it on the line.
            if (!isIfStatement && LexicalAnalyzer.isGTFO(CODE[0])) {
                Int32 findPos = CODE[0].IndexOf("GTFO");
                if(findPos != -1) {
                    CODE[0] = CODE[0].Substring(findPos + 4);
                    isExecute = false;
                    if(!isNewLineComment()) {
                        setError("Unexpected statement/s encountered");
                        return false;
                    }
                    return isConditionalStatements(isIfStatement, isFinal);
                }
            }

            if( ((isIfStatement && LexicalAnalyzer.isNOWAI(CODE[0])) || (!isIfStatement && (LexicalAnalyzer.isOMG(CODE[0]) || LexicalAnalyzer.isOMGWTF(CODE[0])) )) || LexicalAnalyzer.isOIC(CODE[0]))
            {
                return true;
            }
            else if ((!error && isLineBreak()) || (!error && isPrint()) || (!error && isVariableDeclaration()) || (!error && isInput()) || (!error && isBoolOperation()) || (!error && isAnyAllOp()) || (!error && isCompOp())
                || (!error && isMathOperation()) || (!error && isLineComment()) || (!error && isMultiLineComment()) || (!error && isAssignmentStat()) || (!error && isInitIT()))
            {
                // Same evaluation of a pending expression into IT as in isStatement.
                if (!prefixNotaMO.Equals("") && startOfLine && isExecute)
                {
                    bool reportFloatValue = false;
                    float result = prefixNotationMathSolver(ref reportFloatValue);
                    if (!reportFloatValue && isExecute)
                    {
                        symbolTable[0][1] = ((int)result).ToString();
                    }
                    else if (isExecute)
                    {
                        symbolTable[0][1] = result.ToString("0.0#####");
                    }
                }
                else if (!prefixNotaCO.Equals("") && startOfLine && isExecute) {
                    string result = prefixNotationTroofSolver();
                    symbolTable[0][1] = result;
                }
                else if (!isExecute) {
                    prefixNotaMO = "";
                    prefixNotaCO = "";
                }
                return isConditionalStatements(isIfStatement, isFinal);
            }
            else
            {
                // Any line inside a branch body that matches no form is reported with this
                // message.
                setError("OIC not found");
                return false;
            }
        } 
        
        /// <summary>
        /// Consumes blank lines and comments that come before HAI, returning true if it consumed at
        /// least one.
        /// </summary>
        private static bool isSOFComment()
        {
            if (isNewLineComment())
                return true;
            return false;
        }

        /// <summary>
        /// Checks what follows KTHXBYE. It returns true when only blank lines, BTW lines and
        /// OBTW…TLDR blocks remain, consuming them as it goes, and false at the first other
        /// content. Running out of lines counts as success.
        /// </summary>
        private static bool isEOFComment()
        {
            if (CODE.Count == 0)
                return true;

            if (LexicalAnalyzer.isBTW(CODE[0]))
            {
                // Everything before the line's last character, normally its newline, is thrown
                // away so the comment text is never parsed; the recursive call then handles what
                // is left.
                CODE[0] = CODE[0][CODE[0].Length -1].ToString();
                if (CODE[0].Equals(""))
                {
                    CODE.RemoveAt(0);
                    return true;
                }
                else
                {
                    return isEOFComment();
                }
            }else if (LexicalAnalyzer.isOBTW(CODE[0]))
            {
                // For OBTW, the rest of the opening line is discarded and later lines are dropped
                // until one contains TLDR. Text after TLDR is checked again as trailing content.
                CODE[0] = CODE[0][CODE[0].Length - 1].ToString();

                if (isLineBreak())
                {
                    while(CODE.Count != 0)
                    {
                        if (LexicalAnalyzer.isTLDR(CODE[0]))
                        {
                            Int32 startPos = CODE[0].IndexOf("TLDR") + 4;
                            CODE[0] = CODE[0].Substring(startPos);

                            if (CODE[0].Equals(""))
                            {
                                CODE.RemoveAt(0);
                                return true;
                            }
                            else
                            {
                                return isEOFComment();
                            }
                        }
                        // Lines inside the block are dropped unread. If no TLDR appears, the loop
                        // empties CODE and the method falls through to return false.
                        CODE.RemoveAt(0);
                    }
                }
            }else if (isNewLineComment())
            {
                // Blank lines and comment groups are skipped and the check continues with what
                // follows.
                return isEOFComment();
            }
            return false;
        }

        /// <summary>
        /// Handles a line that is only a value. A declared variable copies its value into IT;
        /// otherwise a literal becomes IT exactly as written, so yarns keep their quotes. The name
        /// is tested first, so text accepted as both a known name and a literal counts as the
        /// variable. Nothing after the value is checked here; the next statement call has to accept
        /// it.
        /// </summary>
        private static bool isInitIT()
        {
            string literal = LexicalAnalyzer.isLiteral(CODE[0]);
            string varident = LexicalAnalyzer.isVarident(CODE[0]);
            int existingVarident = isExistingVarident(varident);


            if (!varident.Equals("") && existingVarident != -1)
            {
                // Cuts through the first occurrence of the name on the line.
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf(varident) + varident.Length);
                if (isExecute) {
                    symbolTable[0][1] = symbolTable[existingVarident][1];
                }
                return true;
            }
            else if (!literal.Equals(""))
            {
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf(literal) + literal.Length);
                if (isExecute) {
                    symbolTable[0][1] = literal;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// True when the current line ends here, through blank lines, a BTW comment or an OBTW
        /// block. Most statements call it to require that nothing else follows them on the line.
        /// </summary>
        private static bool isNewLineComment()
        {
            if (isLineBreak() || isLineComment() || isMultiLineComment())
                return true;
            return false;
        }

        private static bool isLineBreak()
        {
            // Matches an entry made only of tabs, spaces or '|' characters before a final newline.
            // A statement's line is therefore dropped once its tokens have been cut off and only
            // the newline is left.
            Regex lineBreak = new Regex(@"^[\t| ]*\n$");
            if (CODE.Count != 0 && lineBreak.IsMatch(CODE[0]))
            {
                // A consumed newline marks the start of a fresh line, which the IT evaluation in
                // isStatement depends on.
                startOfLine = true;
                CODE.RemoveAt(0);
                // The recursion swallows any run of consecutive blank lines; its result is not
                // needed.
                isLineBreak();
                return true;
            }
            return false;
        }

        /// <summary>
        /// For BTW, the line is cut to its last character so the comment text is never parsed, and
        /// that character must form a line break. Comments directly after it are consumed in the
        /// same call.
        /// </summary>
        private static bool isLineComment()
        {
            if (CODE.Count != 0 && LexicalAnalyzer.isBTW(CODE[0]))
            {
                CODE[0] = CODE[0][CODE[0].Length - 1].ToString();
                if (isLineBreak())
                {
                    // The results of these follow-up calls are ignored, because this line has
                    // already counted as a comment.
                    isLineComment();
                    isMultiLineComment();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// OBTW opens a block: the rest of its line is discarded, following lines are dropped
        /// unread until one contains TLDR, and TLDR must be the last thing on its line or an error
        /// is set.
        /// </summary>
        private static bool isMultiLineComment()
        {
            if (CODE.Count != 0 && LexicalAnalyzer.isOBTW(CODE[0]))
            {
                CODE[0] = CODE[0][CODE[0].Length - 1].ToString();

                if (isLineBreak())
                {
                    while (CODE.Count != 0)
                    {
                        if (LexicalAnalyzer.isTLDR(CODE[0]))
                        {
                            Int32 startPos = CODE[0].IndexOf("TLDR") + 4;
                            CODE[0] = CODE[0].Substring(startPos);

                            if (isLineBreak())
                            {
                                isLineComment();
                                isMultiLineComment();
                                return true;
                            }
                            else
                            {
                                setError("TLDR should have its own line");
                                return false;
                            }
                        }
                        // A line without TLDR is removed whole. If none is found, every remaining
                        // line is dropped and false is returned.
                        CODE.RemoveAt(0);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Handles VISIBLE followed by one or more arguments, separated by single spaces, and then
        /// the end of the line. The keyword is matched with its trailing space, so IndexOf("VISIBLE
        /// ") + 8 lands on the first argument.
        /// </summary>
        private static bool isPrint()
        {
            if (LexicalAnalyzer.isVISIBLE(CODE[0]))
            {
                startOfLine = false;
                Int32 startPos = CODE[0].IndexOf("VISIBLE ") + 8;
                CODE[0] = CODE[0].Substring(startPos);

                if (isVisibleArgument())
                {
                    return isVisibleValid();
                }
            }

            return false;
        }

        /// <summary>
        /// Runs after each argument. If the line ends, the collected text becomes one printList
        /// entry, but only while executing. Otherwise exactly one space must come before the next
        /// argument. For example, VISIBLE "sum: " SUM OF 1 AN 2 prints sum: 3.
        /// </summary>
        private static bool isVisibleValid()
        {
            if (isNewLineComment())
            {
                if (isExecute) {
                    printList.Add(visibleArgs);
                    visibleArgs = "";
                }
                return true;
            }
            else
            {
                // Anything on the line other than a single separating space and a valid argument
                // is an error.
                if (CODE[0][0] == ' ')
                {
                    CODE[0] = CODE[0].Substring(1);
                    if (isVisibleArgument())
                    {
                        return isVisibleValid();
                    }
                }
                setError("Unexpected statement/s encountered");
                return false;
            }
        }
        
        /// <summary>
        /// Tries, in order: a math expression, a boolean, any-of/all-of or comparison expression, a
        /// literal, and then a declared variable. The solvers run even in skipped branches, which
        /// keeps the prefix strings empty; only the append to visibleArgs waits for isExecute.
        /// </summary>
        private static bool isVisibleArgument()
        {
            string value;
            int existingVarident;

            if (isMathOperation()) {
                bool reportFloatValue = false;
                float result = prefixNotationMathSolver(ref reportFloatValue);
                if(!reportFloatValue) {
                    if(isExecute) {
                        // An all-integer expression is shown truncated: QUOSHUNT OF 7 AN 2 appends
                        // "3". If any operand has a decimal point, the "0.0#####" format shows one
                        // to six decimals, so 3 appears as "3.0".
                        visibleArgs += ((int)result).ToString();
                    }
                } else {
                    if(isExecute) {
                        visibleArgs += result.ToString("0.0#####");
                    }
                }
                return true;
            } else if(isBoolOperation() || isAnyAllOp() || isCompOp()) {
                string result = prefixNotationTroofSolver();
                if (isExecute) {
                    visibleArgs += result;
                }
                return true;
            } else {
                value = LexicalAnalyzer.isLiteral(CODE[0]);
                if (!value.Equals(""))
                {
                    // The literal is removed from the front of the line, so this relies on the
                    // literal text starting CODE[0].
                    CODE[0] = CODE[0].Substring(value.Length);
                    if (value[0] == '\"') {
                        value = value.Substring(1, value.Length - 2);
                    }
                    if (isExecute) {
                        visibleArgs += value;
                    }
                    return true;
                }
                else
                {
                    value = LexicalAnalyzer.isVarident(CODE[0]);
                    existingVarident = isExistingVarident(value);
                    if (!value.Equals("") && existingVarident != -1)
                    {
                        CODE[0] = CODE[0].Substring(value.Length);
                        string valueInString = symbolTable[existingVarident][1];
                        // Stored yarns keep their quotes, whether they came from literals or
                        // GIMMEH, so the quotes are removed for display. Numbers and WIN/FAIL
                        // print as stored.
                        if (valueInString[0] == '\"')
                        {
                            valueInString = valueInString.Substring(1, valueInString.Length - 2);
                        }
                        if (isExecute)
                        {
                            visibleArgs += valueInString;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Parses one operand of a boolean operator: WIN or FAIL, a nested boolean or comparison
        /// (which appends its own tokens), or a declared variable whose stored value is appended.
        /// Unlike isCompOpArgs, it accepts no other literals and no math expressions. An unknown
        /// name sets an error.
        /// </summary>
        private static bool isOutputsTroof()
        {
            string troofValue = LexicalAnalyzer.isTroof(CODE[0]);
            if (troofValue.Equals("WIN"))
            {
                Int32 startPos = CODE[0].IndexOf("WIN") + 3;
                CODE[0] = CODE[0].Substring(startPos);

                if(prefixNotaCO.Equals("")) {
                    prefixNotaCO += "WIN";
                }
                else {
                    prefixNotaCO += " WIN";
                }
                return true;
            }
            else if (troofValue.Equals("FAIL"))
            {
                Int32 startPos = CODE[0].IndexOf("FAIL") + 4;
                CODE[0] = CODE[0].Substring(startPos);

                if(prefixNotaCO.Equals("")) {
                    prefixNotaCO += "FAIL";
                }
                else {
                    prefixNotaCO += " FAIL";
                }
                return true;
            }
            else if (isBoolOperation() || isCompOp())
            {
                return true;
            }
            else
            {
                string varident = LexicalAnalyzer.isVarident(CODE[0]);
                if (!varident.Equals(""))
                {
                    int exist = isExistingVarident(varident);
                    if (exist == -1)
                    {
                        setError("Variable doesn't exist");
                        return false;
                    }
                    else
                    {
                        Int32 startPos = CODE[0].IndexOf(varident) + varident.Length;
                        CODE[0] = CODE[0].Substring(startPos);

                        if(prefixNotaCO.Equals("")) {
                            // The variable's value is appended as stored. A yarn keeps its quotes
                            // and may contain spaces, which the troof tokenizer keeps together.
                            prefixNotaCO += symbolTable[exist][1];
                        }
                        else {
                            prefixNotaCO += " " + symbolTable[exist][1];
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        // COMPARISON OPERATION
        private static bool isCompOp() {
            // Handles BOTH SAEM or DIFFRINT, an operand, " AN ", and a second operand. The
            // keyword's = or ! is appended before the operands are checked. For example, BOTH SAEM
            // x AN 5 with x holding 5 builds "= 5 5", which solves to WIN.
            if(isBothSaemHandler() || isDiffrintHandler()) {
                if(isCompOpArgs()) {
                    if(LexicalAnalyzer.isAn(CODE[0])) {
                        Int32 startPos = CODE[0].IndexOf(" AN ") + 4;
                        CODE[0] = CODE[0].Substring(startPos);
                        return isCompOpArgs();
                    }
                }
            }
            return false;
        }

        // BOOLEAN OPERATION
        private static bool isBoolOperation()
        {
            // NOT takes one operand; BOTH OF, EITHER OF and WON OF take two operands joined by "
            // AN ". For example, BOTH OF WIN AN FAIL builds "& WIN FAIL", which solves to FAIL.
            if (isNotHandler()) {
                return isOutputsTroof();
            } else if ((isBothOfHandler() || isEitherOfHandler() || isWonOfHandler()) && isOutputsTroof() && LexicalAnalyzer.isAn(CODE[0])) {
                    Int32 startPos = CODE[0].IndexOf(" AN ") + 4;
                    CODE[0] = CODE[0].Substring(startPos);
                    return isOutputsTroof();

            } else {
                return false;
            }
        }

        // --ICABOUT ANYALLOP--
        private static bool isAnyAllOp() {
            // Handles ALL OF or ANY OF, operands separated by " AN ", and a closing MKAY. The
            // handler replaces prefixNotaCO instead of appending to it, so the any-of/all-of
            // marker is always the first token; its solver step can then consume the whole stack.
            if(( isAllOfHandler() || isAnyOfHandler() ) && isOutputsTroof()){
                 return isInfiniteAn();
            }
            return false;
        }

        // --ICABOUT ANYALLOP--
        private static bool isInfiniteAn() {
            // Consumes " AN operand" pairs recursively until none is left, then requires MKAY. If
            // an AN is found but the operand after it fails, control still falls through to the
            // MKAY test.
            if(LexicalAnalyzer.isAn(CODE[0])) {
                Int32 startPos = CODE[0].IndexOf(" AN ") + 4;
                CODE[0] = CODE[0].Substring(startPos);

                if(isOutputsTroof()) {
                    return isInfiniteAn();
                }
            }

            if(LexicalAnalyzer.isMKAY(CODE[0])) {
                Int32 startPos = CODE[0].IndexOf("MKAY") + 4;
                CODE[0] = CODE[0].Substring(startPos);
                return true;

            } else {
                setError("No MKAY found");
                return false;
            }

        }

        // --ICABOUT BOOLEANOP--
        private static bool isNotHandler() {
            // Every operator handler follows this pattern: on a match it cuts through the
            // keyword's first occurrence and appends its one-character symbol, with a space before
            // it unless it is the first token. ~ is the unary NOT.
            if (LexicalAnalyzer.isNOT(CODE[0])) {
                Int32 startPos = CODE[0].IndexOf("NOT ") + 4;
                CODE[0] = CODE[0].Substring(startPos);

                if(prefixNotaCO.Equals("")) {
                    prefixNotaCO += "~";
                } else {
                    prefixNotaCO += " ~";
                }

                return true;
            }

            return false;
        }
        private static bool isBothOfHandler() {
            if (LexicalAnalyzer.isBOTHOF(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("BOTH OF ") + 8;
                CODE[0] = CODE[0].Substring(startPos);

                if(prefixNotaCO.Equals("")) {
                    prefixNotaCO += "&";
                } else {
                    prefixNotaCO += " &";
                }

                return true;
            }

            return false;
        }
        private static bool isEitherOfHandler() {
            if (LexicalAnalyzer.isEITHEROF(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("EITHER OF ") + 10;
                CODE[0] = CODE[0].Substring(startPos);

                if(prefixNotaCO.Equals("")) {
                    prefixNotaCO += "|";
                } else {
                    prefixNotaCO += " |";
                }

                return true;
            }

            return false;
        }
        private static bool isWonOfHandler() {
            // x stands for WON OF, which the troof solver evaluates as exclusive or.
            if (LexicalAnalyzer.isWONOF(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("WON OF") + 6;
                CODE[0] = CODE[0].Substring(startPos);

                if(prefixNotaCO.Equals("")) {
                    prefixNotaCO += "x";
                } else {
                    prefixNotaCO += " x";
                }
                return true;
            }

            return false;
        }

        // --ICABOUT ANYALLOP--
        private static bool isAllOfHandler() {
            // Assigning instead of appending drops anything already pending in prefixNotaCO.
            if (LexicalAnalyzer.isALLOF(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("ALL OF ") + 7;
                CODE[0] = CODE[0].Substring(startPos);

                //NOTE A is the value of ALLOF
                prefixNotaCO = "A";
                return true;
            }

            return false;
        }
        
        // --ICABOUT ANYALLOP--
        private static bool isAnyOfHandler() {
            if (LexicalAnalyzer.isANYOF(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("ANY OF ") + 7;
                CODE[0] = CODE[0].Substring(startPos);

                //NOTE a is the value of ANYOF
                prefixNotaCO = "a";
                return true;
            }

            return false;
        }

        //COMPARISON OPERATION
        private static bool isBothSaemHandler() {  
            if (LexicalAnalyzer.isBOTHSAEM(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("BOTH SAEM ") + 10;
                CODE[0] = CODE[0].Substring(startPos);

                if(prefixNotaCO.Equals("")) {
                    prefixNotaCO += "=";
                } else {
                    prefixNotaCO += " =";
                }
                return true;
            }
            return false;
        }
        private static bool isDiffrintHandler() {
            if (LexicalAnalyzer.isDIFFRINT(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("DIFFRINT ") + 9;
                CODE[0] = CODE[0].Substring(startPos);

                if(prefixNotaCO.Equals("")) {
                    prefixNotaCO += "!";
                } else {
                    prefixNotaCO += " !";
                }

                return true;
            }

            return false;
        }

        // --ICABOUT COMPOP--
        private static bool isCompOpArgs() {
            // Comparison operands cover more than boolean ones. A math expression is solved at
            // once and its number appended; a nested boolean or comparison appends its own tokens.
            // A literal is appended as written, so yarns keep their quotes. A declared variable
            // adds its stored value.
            if(isMathOperation()) {
                bool reportFloatValue = false;
                float result = prefixNotationMathSolver(ref reportFloatValue);
                if(!reportFloatValue) {
                    if(prefixNotaCO.Equals("")) {
                        // Formatting matches the IT path, so SUM OF 1 AN 2 is appended as "3" and
                        // compares equal to a literal 3.
                        prefixNotaCO += ((int)result).ToString();
                    } else {
                        prefixNotaCO += " " + ((int)result).ToString();
                    }
                } else {
                    if(prefixNotaCO.Equals("")) {
                        prefixNotaCO += result.ToString("0.0#####");
                    } else {
                        prefixNotaCO += " " + result.ToString("0.0#####");
                    }
                }

                return true;
            } else if(isBoolOperation() || isCompOp()) {
                return true;
            } else {
                // LITERAL CHECK
                string literal = LexicalAnalyzer.isLiteral(CODE[0]);
                if (!literal.Equals("")) // IF YARN OR NUMBER LITERAL
                {
                    Int32 startPos = CODE[0].IndexOf(literal) + literal.Length;
                    CODE[0] = CODE[0].Substring(startPos);

                    if(prefixNotaCO.Equals("")) {
                        prefixNotaCO += literal;
                    } else {
                        prefixNotaCO += " " + literal;
                    }

                    return true;
                }
                else { // VARIDENT CHECK
                    literal = LexicalAnalyzer.isVarident(CODE[0]);
                    if(!literal.Equals("")) { // IF VARIDENT
                        int exist = isExistingVarident(literal);
                        if (exist == -1)
                        {
                            setError("Variable doesn't exist");
                            return false;
                        } else {
                            Int32 startPos = CODE[0].IndexOf(literal) + literal.Length;
                            CODE[0] = CODE[0].Substring(startPos);

                            if(prefixNotaCO.Equals("")) {
                                prefixNotaCO += symbolTable[exist][1];
                            } else {
                                prefixNotaCO += " " + symbolTable[exist][1];
                            }

                            return true;
                        }
                    }
                }
            }
            return false;
        }

        //Input Functionality
        private static bool isInput()
        {
            // GIMMEH name runs only while executing. It asks for a line through the Visual Basic
            // InputBox dialog and stores it as a quoted yarn. When the box returns an empty
            // string, which Cancel also produces, it stores NOOB in quotes instead. With a skipped
            // branch or an undeclared name, it returns false after the keyword has already been
            // cut.
            if (LexicalAnalyzer.isGIMMEH(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("GIMMEH ") + 7;
                CODE[0] = CODE[0].Substring(startPos);
                string varident = LexicalAnalyzer.isVarident(CODE[0]);
                Int32 varidentIndex = isExistingVarident(varident);
                if (!varident.Equals("") && varidentIndex != -1 && isExecute)
                {
                    CODE[0] = CODE[0].Substring(varident.Length);

                    string val = Interaction.InputBox("Enter input here:", "Input");
                    if (val == "")
                    {
                        val = "NOOB";
                    }
                    // The quotes mark the value as a yarn: VISIBLE strips them, and
                    // isVariableValid lets it into math only if it holds a number.
                    symbolTable[varidentIndex][1] = "\"" + val + "\"";

                    if (!isNewLineComment())
                    {
                        setError("Unexpected statement/s encountered");
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Handles I HAS A name, with an optional ITZ value. A new name gets a NOOB row. An
        /// existing name reuses its row, so declaring it again keeps the old value unless ITZ
        /// supplies a new one.
        /// </summary>
        private static bool isVariableDeclaration()
        {
            if (LexicalAnalyzer.isIHASA(CODE[0]))
            {
                startOfLine = false;
                Int32 startPos = CODE[0].IndexOf("I HAS A ") + 8;
                CODE[0] = CODE[0].Substring(startPos);
                string varident = LexicalAnalyzer.isVarident(CODE[0]);
                int exist = isExistingVarident(varident);
                if (!varident.Equals(""))
                {
                    
                    CODE[0] = CODE[0].Substring(varident.Length);
                    // A declaration in a skipped branch adds the name too, so later lines of that
                    // branch can use it; its value stays NOOB.
                    if (exist == -1)
                    {
                        symbolTable.Add(new string[2] { varident, "NOOB" });
                        exist = symbolTable.Count - 1;
                    }
                    // Either an ITZ initialiser or the end of the line must follow the name. isVar
                    // returns false without an error when ITZ is absent.
                    bool isValid = isVar(exist) || isNewLineComment();
                    if (!isValid)
                    {
                        setError("Invalid variable declaration");
                        return false;
                    }
                    return isValid;
                }
            }
            return false;
        }
        /// <summary>
        /// Parses ITZ and the initial value: a math expression (stored as integer or decimal text),
        /// a comparison or boolean (its troof result), a literal as written, or a copy of a
        /// declared variable's value. It writes into the variableIndex row only while executing.
        /// </summary>
        private static bool isVar(int variableIndex)
        {
            if (LexicalAnalyzer.isITZ(CODE[0]))
            {
                // ITZ is matched with a space on each side.
                Int32 startPos = CODE[0].IndexOf(" ITZ ") + 5;
                CODE[0] = CODE[0].Substring(startPos);

                if (isMathOperation())
                {
                    bool reportFloatValue = false;
                    float result = prefixNotationMathSolver(ref reportFloatValue);
                    if (!reportFloatValue && isExecute)
                    {
                        symbolTable[variableIndex][1] = ((int)result).ToString();
                    }
                    else if (isExecute)
                    {
                        symbolTable[variableIndex][1] = result.ToString("0.0#####");
                    }
                    if (!isNewLineComment())
                    {
                        setError("Unexpected statement/s encountered");
                        return false;
                    }
                    return true;
                }
                else if(isCompOp() || isBoolOperation()) {
                    string result = prefixNotationTroofSolver();
                    if (isExecute) {
                        symbolTable[variableIndex][1] = result;
                    }

                    return true;
                } 
                
                string literal = LexicalAnalyzer.isLiteral(CODE[0]);
                if (!literal.Equals(""))
                {
                    CODE[0] = CODE[0].Substring(literal.Length);
                    if (isExecute) {
                        symbolTable[variableIndex][1] = literal;
                    }
                    if (!isNewLineComment())
                    {
                        setError("Unexpected statement/s encountered");
                        return false;
                    }
                    return true;
                }
                else
                {
                    literal = LexicalAnalyzer.isVarident(CODE[0]);
                    int exist = isExistingVarident(literal);
                    if (!literal.Equals("") && exist != -1)
                    {
                        CODE[0] = CODE[0].Substring(literal.Length);
                        if (isExecute) {
                            symbolTable[variableIndex][1] = symbolTable[exist][1];
                        }

                        if (!isNewLineComment())
                        {
                            setError("Unexpected statement/s encountered");
                            return false;
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Handles name R value. It runs for any line that starts with something isVarident
        /// accepts, so an undeclared leading name errors here even if the line is not an
        /// assignment. A declared name with no R returns false and is left for isInitIT.
        /// </summary>
        private static bool isAssignmentStat()
        {
            string varident = LexicalAnalyzer.isVarident(CODE[0]);
            if (!varident.Equals(""))
            {
                int existOrNotVar = isExistingVarident(varident);
                if (existOrNotVar == -1)
                {
                    setError("Variable is not declared");
                    return false;
                }
                Int32 startPos = CODE[0].IndexOf(varident) + varident.Length;
                string afterVarident = CODE[0].Substring(startPos);
                if (LexicalAnalyzer.isR(afterVarident))
                {
                    // R must come directly after the name, with single spaces on both sides, as in
                    // "x R 5".
                    startPos = CODE[0].IndexOf(varident + " R ") + varident.Length + 3;
                    CODE[0] = CODE[0].Substring(startPos);

                    // Tries a literal first, then math, then anything isOutputsTroof accepts,
                    // which also covers a plain variable. For x R y with y holding 5, prefixNotaCO
                    // becomes "5" and the troof solver hands back "5".
                    string value = LexicalAnalyzer.isLiteral(CODE[0]);

                    if (!value.Equals(""))
                    {
                        startPos = CODE[0].IndexOf(value) + value.Length;
                        CODE[0] = CODE[0].Substring(startPos);
                        if (isExecute) {
                            symbolTable[existOrNotVar][1] = value;
                        }
                        if (!isNewLineComment())
                        {
                            setError("Unexpected statement/s encountered");
                            return false;
                        }
                        return true;

                    }
                    else if (isMathOperation())
                    {
                        bool reportFloatValue = false;
                        float result = prefixNotationMathSolver(ref reportFloatValue);
                        // For example, SUM OF 1.5 AN 1 is stored here as "2.50000", while I HAS A
                        // … ITZ with the same expression stores "2.5".
                        if (!reportFloatValue && isExecute)
                        {
                            symbolTable[existOrNotVar][1] = ((int)result).ToString();
                        }
                        else if(isExecute)
                        {
                            // This path formats with five decimal places while declarations and IT
                            // keep the digits the value has.
                            symbolTable[existOrNotVar][1] = result.ToString("F5");
                        }
                        if (!isNewLineComment())
                        {
                            setError("Unexpected statement/s encountered");
                            return false;
                        }
                        return true;
                    }
                    else if(isOutputsTroof()) {
                        string result = prefixNotationTroofSolver();
                        if (isExecute) {
                            symbolTable[existOrNotVar][1] = result;
                        }

                        if (!isNewLineComment())
                        {
                            setError("Unexpected statement/s encountered");
                            return false;
                        }
                        return true;
                    }
                    return false;
                    
                }
            }
           return false;
        }

        /// <summary>
        /// O RLY? tests IT: any value other than exactly "WIN" disables the YA RLY body. The YA RLY
        /// line must follow, after optional blank or comment lines. Then come its body, an optional
        /// NO WAI with its body, and OIC.
        /// </summary>
        private static bool isConditionals()
        {
            if (LexicalAnalyzer.isORLY(CODE[0]))
            {
                Int32 startPos = CODE[0].IndexOf("O RLY?") + 6;
                CODE[0] = CODE[0].Substring(startPos);

                int existOrNot = isExistingVarident("IT");
                // This is exact string comparison, so a number, NOOB, or a yarn WIN stored with
                // its quotes all skip the YA RLY body.
                if (symbolTable[existOrNot][1] != "WIN") {
                    isExecute = false;
                }
                if (!isNewLineComment())
                {
                    setError("Unexpected statement/s encountered");
                    return false;
                }
                
                if (LexicalAnalyzer.isYARLY(CODE[0]))
                {
                    startPos = CODE[0].IndexOf("YA RLY") + 6;
                    CODE[0] = CODE[0].Substring(startPos);

                    if (!isNewLineComment())
                    {
                        setError("Unexpected statement/s encountered");
                        return false;
                    }
                    if (isConditionalStatements(true, false))
                    {
                        return isOptionalCond();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for NO WAI anywhere on the line where the YA RLY body stopped. Flipping isExecute
        /// runs exactly one branch: if IT was WIN, the YA RLY body ran and the NO WAI body is
        /// skipped, and the reverse happens otherwise.
        /// </summary>
        private static bool isOptionalCond()
        {
            Int32 findPos = CODE[0].IndexOf("NO WAI");

            if (findPos == -1)
            {
                // Without NO WAI, the body must have stopped at OIC.
                return isEndIf();
            }
            else
            {
                isExecute = !isExecute;
                Int32 startPos = findPos + 6;
                CODE[0] = CODE[0].Substring(startPos);

                if (!isNewLineComment())
                {
                    setError("Unexpected statement/s encountered");
                    return false;
                }
                else if (isConditionalStatements(true, true))
                {
                    return isEndIf();
                } else return false;
            }
        }
        
        /// <summary>
        /// WTF? compares IT with the literal after each OMG. Execution starts off and caseExecute
        /// false. A matching OMG turns both on, and only GTFO turns execution off again, so bodies
        /// after a match fall through until GTFO or OIC. A block whose first case is OMGWTF runs
        /// that body.
        /// </summary>
        private static bool isCaseStatement()
        {
            if (LexicalAnalyzer.isWTF(CODE[0]))
            {
                isExecute = false;
                caseExecute = false;
                Int32 startPos = CODE[0].IndexOf("WTF?") + 4;
                CODE[0] = CODE[0].Substring(startPos);

                if (!isNewLineComment())
                {
                    setError("Unexpected statement/s encountered");
                    return false;
                }

                if (LexicalAnalyzer.isOMG(CODE[0]))
                {
                    return isOMGStatement();
                }
                if (LexicalAnalyzer.isOMGWTF(CODE[0]))
                {
                    isExecute = true;
                    return isOMGWTFStatement();
                }
            }
            return false;
        }

        /// <summary>
        /// After a case body, this looks for another OMG (searched as "OMG " with its space, so
        /// OMGWTF does not match), then OMGWTF, and otherwise the closing OIC.
        /// </summary>
        private static bool isMoreCase()
        {
            if (error)
                return false;

            Int32 findPos = CODE[0].IndexOf("OMG ");

            if (findPos != -1)
            {
                return isOMGStatement();
            }
            else
            {
                findPos = CODE[0].IndexOf("OMGWTF");
                if (findPos != -1)
                {
                    return isOMGWTFStatement();
                }
                return isEndIf();
            }
        }

        /// <summary>
        /// Matching compares exact text with IT's stored value. OMG 1 matches IT holding "1", and a
        /// quoted OMG literal matches a yarn stored with its quotes, but "1.0" does not match "1".
        /// </summary>
        private static bool isOMGStatement()
        {
            int startPos = CODE[0].IndexOf("OMG ") + 4;
            CODE[0] = CODE[0].Substring(startPos);

            string value = LexicalAnalyzer.isLiteral(CODE[0]);

            if (value.Equals(""))
            {
                setError("No literal found after OMG");
                return false;
            }
            else
            {
                int existOrNot = isExistingVarident("IT");
                // A mismatch leaves isExecute unchanged, which lets an earlier match fall through
                // into this body.
                if (symbolTable[existOrNot][1] == value) {
                    isExecute = true;
                    caseExecute = true;
                }

                CODE[0] = CODE[0].Substring(value.Length);

                if (!isNewLineComment())
                {
                    setError("Unexpected statement/s encountered");
                    return false;
                }
                else if (isConditionalStatements(false, false))
                    return isMoreCase();
            }
            return false;
        }

        private static bool isOMGWTFStatement()
        {
            int startPos = CODE[0].IndexOf("OMGWTF") + 6;
            CODE[0] = CODE[0].Substring(startPos);

            if (!isNewLineComment())
            {
                setError("Unexpected statement/s encountered");
                return false;
            }
            else
            {
                // OMGWTF runs when no OMG matched. After a match, it runs only if no GTFO turned
                // execution off before it.
                if (!caseExecute) {
                    isExecute = true;
                }
                if (isConditionalStatements(false, true))
                    return isMoreCase();
            }
            return false;
        }

        /// <summary>
        /// Closes an O RLY? or WTF? block at OIC and turns execution back on for the statements
        /// after it. OIC may sit anywhere on the line, and the line must end after it.
        /// </summary>
        private static bool isEndIf()
        {
            int findPos = CODE[0].IndexOf("OIC");
            if (findPos != -1)
            {
                isExecute = true;
                CODE[0] = CODE[0].Substring(findPos + 3);

                if (!isNewLineComment())
                {
                    setError("Unexpected statement/s encountered");
                    return false;
                }
                else
                    return true;
            }
            
            return false;
        }

        // --ICABOUT MATHOP--
        private static bool isMathOperation() {
            // Handles an operator keyword, an operand, AN, and a second operand. Operands can nest
            // through isMathOpArgs, so SUM OF PRODUKT OF 3 AN 4 AN 2 builds "+ * 3 4 2". Nothing
            // is evaluated here; callers run prefixNotationMathSolver.
            if(( sumOfHandler() || diffOfHandler() || produktOfHandler() || quoshuntOfHandler() || modOfHandler() || biggrOfHandler() || smallrOfHandler() ) && isMathOpArgs())
            {
                if(LexicalAnalyzer.isAn(CODE[0])) {
                    CODE[0] = CODE[0].Substring(CODE[0].IndexOf("AN ") + 3);
                    return isMathOpArgs();
                }
            }

            return false;
        }

        // --ICABOUT MATHOP--
        private static bool isMathOpArgs() {

            if(isMathOperation() || isMathArgs()){
                return true;
            }

            return false;
        }

        private static bool sumOfHandler() {
            if (LexicalAnalyzer.isSUMOF(CODE[0])) {
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf("SUM OF") + 7);
                // The first token goes in without a separator, so the string never starts with a
                // space. Split(' ') in the solver would otherwise produce an empty token that
                // float.Parse cannot read.
                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += "+";
                } else {
                    prefixNotaMO += " +";
                }
                return true;
            }

            return false;
        }

        private static bool diffOfHandler() {
            if (LexicalAnalyzer.isDIFFOF(CODE[0])) {
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf("DIFF OF") + 8);
                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += "-";
                } else {
                    prefixNotaMO += " -";
                }
                return true;
            }

            return false;
        }

        private static bool produktOfHandler() {
            if (LexicalAnalyzer.isPRODUKTOF(CODE[0])) {
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf("PRODUKT OF") + 11);
                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += "*";
                } else {
                    prefixNotaMO += " *";
                }
                return true;
            }

            return false;
        }

        private static bool quoshuntOfHandler() {
            if (LexicalAnalyzer.isQUOSHUNTOF(CODE[0])) {
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf("QUOSHUNT OF") + 12);
                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += "/";
                } else {
                    prefixNotaMO += " /";
                }
                return true;
            }

            return false;
        }

        private static bool modOfHandler() {
            if (LexicalAnalyzer.isMODOF(CODE[0])) {
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf("MOD OF") + 7);
                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += "%";
                } else {
                    prefixNotaMO += " %";
                }
                return true;
            }

            return false;
        }

        private static bool biggrOfHandler() {
            if (LexicalAnalyzer.isBIGGROF(CODE[0])) {
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf("BIGGR OF") + 9);
                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += ">";
                } else {
                    prefixNotaMO += " >";
                }
                return true;
            }

            return false;
        }

        private static bool smallrOfHandler() {
            if (LexicalAnalyzer.isSMALLROF(CODE[0])) {
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf("SMALLR OF") + 10);
                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += "<";
                } else {
                    prefixNotaMO += " <";
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads one numeric operand: a number literal, a quoted number with its quotes removed, or
        /// a declared variable whose value is numeric or a quoted number. The regexes take an
        /// optional minus, no leading zero, an optional .digits part, and then a space or newline:
        /// 0.5, -12 and 3.25 match, but 007 does not.
        /// </summary>
        private static bool isMathArgs() {
            Regex NUMBARorNUMBR = new Regex(@"^ ?((-?[1-9][0-9]*|0)(\.[0-9]+)?)( |\n)");
            Regex quotedNum = new Regex(@"^ ?(""(-?[1-9][0-9]*|0)(\.[0-9]+)?"")( |\n)");


            int existOrNotVar;
            string value;

            if (!LexicalAnalyzer.isDigit(CODE[0]).Equals(""))
            {
                string val = NUMBARorNUMBR.Match(CODE[0]).Groups[1].ToString();
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf(val) + val.Length);

                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += val;
                } else {
                    prefixNotaMO += " " + val;
                }

                return true;

            } else if(LexicalAnalyzer.isQuotedDigit(CODE[0])) {
                string val = quotedNum.Match(CODE[0]).Groups[1].ToString();
                CODE[0] = CODE[0].Substring(CODE[0].IndexOf(val) + val.Length);

                // Dequote quoted number
                val = val.Substring(1, val.Length - 2);

                if(prefixNotaMO.Equals("")) {
                    prefixNotaMO += val;
                } else {
                    prefixNotaMO += " " + val;
                }

                return true;
            }
            else
            {
                value = LexicalAnalyzer.isVarident(CODE[0]);
                existOrNotVar = isExistingVarident(value);
                if (!value.Equals("") && existOrNotVar != -1)
                {
                    
                    CODE[0] = CODE[0].Substring(value.Length);

                    value = symbolTable[existOrNotVar][1];

                    // A variable holding anything that does not start as a number, such as NOOB,
                    // WIN or a word yarn, sets an error and fails the operand.
                    if (!isVariableValid(ref value)) {
                        return false;
                    } else {
                        if(prefixNotaMO.Equals("")) {
                            prefixNotaMO += value;
                        } else {
                            prefixNotaMO += " " + value;
                        }

                        return true;
                    }
                }
            }
            return false;
        }

        //FUNCTION FOR PREFIX NOTATION IN MATH OP SOLVER
        private static float prefixNotationMathSolver(ref bool numbarEncountered) {

            // Evaluates prefixNotaMO by scanning tokens right to left with a stack. Operands are
            // pushed, and each operator pops its left operand first and then its right. For
            // example, "- 10 3" pushes 3 and 10, then computes 10 - 3 = 7. "+ * 3 4 2" gives 3 * 4
            // = 12, then 12 + 2 = 14.
            Stack<string> storage = new Stack<string>();

            //Split string into tokens and add it into a list
            string[] tokens = prefixNotaMO.Split(' ');

            // Any operand written with a decimal point sets numbarEncountered, which tells the
            // caller to format the result as a decimal. The flag depends on the operands, not the
            // result: "+ 1.5 1.5" gives 3 and is still shown as "3.0".
            Regex isNumbar = new Regex(@"^(-?[0-9]+\.[0-9]+)$");

            if(prefixNotaMO.Length != 0) 
            {
                
                for (int i = tokens.Count() - 1; i > -1; i--) 
                {
                    //CHECK IF THE OPERANDS ARE FLOATS
                    if (!numbarEncountered && isNumbar.IsMatch(tokens[i])) {
                        numbarEncountered = true;
                    }

                    //Check if token is an operator
                    if (tokens[i].Equals("+")) {
                        // Intermediate results go back on the stack as strings, formatted and
                        // parsed in the invariant culture that checkSyntax set.
                        storage.Push((float.Parse(storage.Pop()) + float.Parse(storage.Pop())).ToString());
                    } else if (tokens[i].Equals("-")) {
                        storage.Push((float.Parse(storage.Pop()) - float.Parse(storage.Pop())).ToString());
                    } else if (tokens[i].Equals("*")) {
                        storage.Push((float.Parse(storage.Pop()) * float.Parse(storage.Pop())).ToString());
                    } else if (tokens[i].Equals("/")) {
                        float num1 = float.Parse(storage.Pop());
                        float num2 = float.Parse(storage.Pop());

                        // num2 is the right operand (the divisor). Example: "/ 7 0" sets the error
                        // and returns NaN when executing.
                        if (num2 == 0 && isExecute) {
                            setError("Division by zero encountered");
                            return float.NaN;
                        }

                        storage.Push((num1 / num2).ToString());
                    } else if (tokens[i].Equals(">")) {
                        // BIGGR OF keeps the larger operand and SMALLR OF the smaller, so "> 2 9"
                        // leaves 9.
                        float num1 = float.Parse(storage.Pop());
                        float num2 = float.Parse(storage.Pop());

                        if (num1 > num2) {
                            storage.Push(num1.ToString());
                        } else {
                            storage.Push(num2.ToString());
                        }
                    } else if (tokens[i].Equals("<")) {
                        float num1 = float.Parse(storage.Pop());
                        float num2 = float.Parse(storage.Pop());

                        if (num1 < num2) {
                            storage.Push(num1.ToString());
                        } else {
                            storage.Push(num2.ToString());
                        }
                    } else if (tokens[i].Equals("%")) {
                        // MOD OF uses C#'s float remainder, which takes the sign of the dividend:
                        // "% -7 3" gives -1.
                        float num1 = float.Parse(storage.Pop());
                        float num2 = float.Parse(storage.Pop());
                        if (num2 == 0 && isExecute) {
                            setError("Division by zero encountered");
                            return float.NaN;
                        }
                        storage.Push((num1 % num2).ToString());
                    } else {
                        storage.Push(tokens[i]);
                    }

                    
                }
                // Emptied here so the next expression starts from an empty string.
                prefixNotaMO = "";
                return float.Parse(storage.Pop());
            } else {
                // With nothing pending, the result is NaN.
                return float.NaN;
            }
            
        }

        /// <summary>
        /// Evaluates prefixNotaCO by the same right-to-left stack method, giving WIN or FAIL for
        /// operator expressions. A lone operand comes back unchanged, which is what an assignment
        /// such as x R y receives.
        /// </summary>
        private static string prefixNotationTroofSolver() {
            Stack<string> storage = new Stack<string>();

            //Split string into tokens and add it into a list
            string[] tokens = Regex.Matches(prefixNotaCO, "\".*?\"(?= |$)|[^ ]+").Cast<Match>().Select(token => token.Value).ToArray();

            // The tokenizer keeps a double-quoted run that ends before a space or the end of the
            // string as one token, so = "a b" "a b" splits into three tokens and compares equal.
            // Other tokens are delimited by spaces.
            if(prefixNotaCO.Length != 0) 
            {
                
                for (int i = tokens.Count() - 1; i > -1; i--) 
                {

                    //Check if token is an operator
                    if (tokens[i].Equals("=")) {
                        string op1 = storage.Pop();
                        string op2 = storage.Pop();

                        float floatnum1 = float.NaN;
                        float floatnum2 = float.NaN;

                        // If the operands are not both numbers, the test falls back to text
                        // equality, and a failed parse leaves its operand as NaN. So 3 and 3.0 are
                        // equal as numbers, while a quoted "3" and a bare 3 are compared as text
                        // and differ.
                        try {
                            floatnum1 = float.Parse(op1);
                            floatnum2 = float.Parse(op2);
                        } catch {
                            
                        }

                        if ((!float.IsNaN(floatnum1) && !float.IsNaN(floatnum2) && floatnum1 == floatnum2) || op1.Equals(op2)) {
                            storage.Push("WIN");
                        } else {
                            storage.Push("FAIL");
                        }
                    } else if (tokens[i].Equals("!")) {
                        string op1 = storage.Pop();
                        string op2 = storage.Pop();

                        float floatnum1 = float.NaN;
                        float floatnum2 = float.NaN;

                        try {
                            floatnum1 = float.Parse(op1);
                            floatnum2 = float.Parse(op2);
                        } catch {
                            
                        }

                        // DIFFRINT is the exact negation of the BOTH SAEM test above.
                        if ((!float.IsNaN(floatnum1) && !float.IsNaN(floatnum2) && floatnum1 == floatnum2) || op1.Equals(op2)) {
                            storage.Push("FAIL");
                        } else {
                            storage.Push("WIN");
                        }
                    } else if (tokens[i].Equals("~")) {
                        // NOT treats every value other than WIN, NOOB included, as false.
                        if (storage.Pop().Equals("WIN")) {
                            storage.Push("FAIL");
                        } else {
                            storage.Push("WIN");
                        }
                    } else if (tokens[i].Equals("&")) {
                        string op1 = storage.Pop();
                        string op2 = storage.Pop();
                        if (op1.Equals("WIN") && op2.Equals("WIN")) {
                            storage.Push("WIN");
                        } else {
                            storage.Push("FAIL");
                        }
                    } else if (tokens[i].Equals("|")) {
                        string op1 = storage.Pop();
                        string op2 = storage.Pop();
                        if (op1.Equals("WIN") || op2.Equals("WIN")) {
                            storage.Push("WIN");
                        } else {
                            storage.Push("FAIL");
                        }
                    } else if (tokens[i].Equals("x")) {
                        string op1 = storage.Pop();
                        string op2 = storage.Pop();
                        // WON OF is exclusive or, and only between WIN and FAIL; any other operand
                        // value gives FAIL.
                        if((op1.Equals("WIN") && op2.Equals("FAIL")) || (op1.Equals("FAIL") && op2.Equals("WIN"))) {
                            storage.Push("WIN");
                        } else {
                            storage.Push("FAIL");
                        }
                    } else if (tokens[i].Equals("A")) {
                        // ALL OF pops operands until it meets FAIL, which short-circuits to a
                        // single FAIL. If the stack empties first, every operand was something
                        // other than FAIL, so the result is WIN; for example, "A WIN NOOB" gives
                        // WIN.
                        while (storage.Count > 0) {
                            if(storage.Pop().Equals("FAIL")) {
                                storage = new Stack<string>();
                                storage.Push("FAIL");
                                break;
                            }
                        }

                        if(storage.Count == 0) {
                            storage.Push("WIN");
                        }
                    } else if (tokens[i].Equals("a")) {
                        // ANY OF mirrors this: the first WIN decides, and only a stack with no WIN
                        // gives FAIL, so "a FAIL FAIL" gives FAIL.
                        while (storage.Count > 0) {
                            if(storage.Pop().Equals("WIN")) {
                                storage = new Stack<string>();
                                storage.Push("WIN");
                                break;
                            }
                        }

                        if(storage.Count == 0) {
                            storage.Push("FAIL");
                        }
                    } else {
                        storage.Push(tokens[i]);
                    }
                }
                prefixNotaCO = "";
                return storage.Pop();
            } else {
                // With nothing pending, the result is the empty string.
                return "";
            }
        }

        /// <summary>
        /// Checks a variable's stored value before it joins a math expression. A bare number passes
        /// unchanged; a quoted number has its quotes removed through the ref parameter, so a stored
        /// "12" with quotes becomes 12. Anything else sets the error.
        /// </summary>
        private static bool isVariableValid(ref string value) {
            Regex NUMBARorNUMBR = new Regex(@"^ ?((-?[1-9][0-9]*|0)(\.[0-9]+)?)");
            Regex quotedNum = new Regex(@"^ ?(""(-?[1-9][0-9]*|0)(\.[0-9]+)?"")");
            if(NUMBARorNUMBR.IsMatch(value)) {
                return true;
            }
            else if(quotedNum.IsMatch(value)) {
                value = value.Substring(1, value.Length - 2);
                return true;
            }
            setError("Literal not valid for the operation");
            return false;
        }
    }
}
