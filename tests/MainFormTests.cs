/*
 * Drives a real MainForm: each test fills the editor, presses Execute, then reads the console
 * lines and the symbol table rows as "name = value" text. The GIMMEH test answers prompts from a
 * timer by filling whatever other window is open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ralrivo.Tests
{
    public class MainFormTests
    {
        private static void Execute(MainForm form, params string[] lines)
        {
            form.codeEditor.Lines = lines;
            form.executeButton.PerformClick();
        }

        private static string[] Rows(MainForm form)
        {
            return form.symbolTableView.Items.Cast<ListViewItem>().Select(item => item.Text + " = " + item.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void ExecuteShowsOutputErrorAndSymbolTable()
        {
            using (MainForm form = new MainForm())
            {
                // Button.PerformClick raises Click only when the button can be selected, which
                // needs the form shown.
                form.Show();
                Execute(form, "HAI", "I HAS A x ITZ SUM OF 2 AN 3", "VISIBLE \"x is \" x", "KTHXBYE");
                Assert.Equal(new[] { "x is 5" }, form.consoleBox.Lines);
                Assert.Equal(new[] { "IT = NOOB", "x = 5" }, Rows(form));

                // A failed run still shows the lines printed before the error. The table is
                // refilled rather than appended to.
                Execute(form, "HAI", "VISIBLE 1");
                Assert.Equal(new[] { "1", "KTHXBYE not found" }, form.consoleBox.Lines);
                Assert.Equal(new[] { "IT = NOOB" }, Rows(form));
            }
        }

        [Fact]
        public void GimmehAsksThroughTheInputBox()
        {
            Queue<string> answers = new Queue<string>(new[] { "Bob", "" });
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Snapshotting OpenForms first means that pressing an accept button, which may
                // close a dialog, does not change the collection being walked.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray().Where(open => !(open is MainForm)))
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = answers.Dequeue();
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            };
            using (MainForm form = new MainForm())
            {
                form.Show();
                timer.Start();
                Execute(form, "HAI", "I HAS A name", "I HAS A other", "GIMMEH name", "GIMMEH other", "VISIBLE \"hi \" name", "KTHXBYE");
                timer.Stop();
                Assert.Equal(new[] { "hi Bob" }, form.consoleBox.Lines);
                // The answers are stored as quoted YARNs, and the empty answer is expected to
                // store "NOOB" in quotes.
                Assert.Equal(new[] { "IT = NOOB", "name = \"Bob\"", "other = \"NOOB\"" }, Rows(form));
            }
        }
    }
}
