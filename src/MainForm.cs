/*
 * Builds a window with a source editor, an Execute button, an output console and a two-column
 * symbol table. Each click runs the editor text through SyntaxAnalyzer.checkSyntax. It then shows
 * the printed lines, any error message and the symbol table. The form keeps no results of its own:
 * every click replaces the console text and clears and refills the table from the analyzer's
 * static members.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ralrivo
{
    class MainForm : Form
    {
        /// <summary>
        /// The tests set and read these fields directly.
        /// </summary>
        internal TextBox codeEditor = new TextBox();
        internal Button executeButton = new Button();
        internal TextBox consoleBox = new TextBox();
        internal ListView symbolTableView = new ListView();

        public MainForm()
        {
            Text = "ralrivo";
            ClientSize = new Size(900, 560);

            codeEditor.Multiline = true;
            codeEditor.AcceptsReturn = true;
            codeEditor.AcceptsTab = true;
            codeEditor.ScrollBars = ScrollBars.Both;
            codeEditor.WordWrap = false;
            codeEditor.Font = new Font(FontFamily.GenericMonospace, 10);
            codeEditor.SetBounds(12, 12, 430, 494);
            codeEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            executeButton.Text = "Execute";
            executeButton.SetBounds(12, 518, 430, 30);
            executeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            executeButton.Click += executeButton_Click;

            consoleBox.Multiline = true;
            consoleBox.ReadOnly = true;
            consoleBox.ScrollBars = ScrollBars.Both;
            consoleBox.Font = codeEditor.Font;
            consoleBox.SetBounds(454, 12, 434, 260);
            // Anchored only to the top and right, the console keeps its height on resize. The
            // symbol table below it stretches to the bottom edge.
            consoleBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            symbolTableView.View = View.Details;
            symbolTableView.FullRowSelect = true;
            symbolTableView.Columns.Add("Identifier", 200);
            symbolTableView.Columns.Add("Value", 210);
            symbolTableView.SetBounds(454, 284, 434, 264);
            symbolTableView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { codeEditor, executeButton, consoleBox, symbolTableView });
        }

        private void executeButton_Click(object sender, EventArgs e)
        {
            // Each line gets its "\n" back because the number patterns need a trailing space or
            // newline to match.
            string[] lines = codeEditor.Lines.Select(line => line + "\n").ToArray();
            bool hasError = SyntaxAnalyzer.checkSyntax(lines);
            // Copying keeps errormsg out of SyntaxAnalyzer.printList. Lines printed before an
            // error still appear above the message.
            List<string> output = new List<string>(SyntaxAnalyzer.printList);
            if (hasError)
            {
                output.Add(SyntaxAnalyzer.errormsg);
            }
            consoleBox.Lines = output.ToArray();

            symbolTableView.Items.Clear();
            // Each row holds an identifier and a value. ListViewItem takes the first as its text
            // and the second as the Value subitem.
            foreach (string[] row in SyntaxAnalyzer.symbolTable)
            {
                symbolTableView.Items.Add(new ListViewItem(row));
            }
        }
    }
}
