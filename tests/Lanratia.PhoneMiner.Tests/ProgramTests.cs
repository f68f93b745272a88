/*
 * Exercises the program's windows and startup pieces: command-line parsing, the main window opened
 * on an IpdFile backup, the about and credentials dialogs, license registration and error logging.
 * Forms are shown and their controls are looked up by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanratia.PhoneMiner.Core;
using Lanratia.PhoneMiner.Exceptions;
using Lanratia.PhoneMiner.UI.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanratia.PhoneMiner.Tests
{
    /// <summary>
    /// The program's windows, run under Xvfb.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// The search includes nested controls, and Single throws unless exactly one control has
        /// the name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void CommandLineParsing()
        {
            // A bare argument is the file name, and a switch without a value counts as true.
            var parameters = new StartupParameters(new[] { "/tmp/a.ipd", "--sendanonymoususagestatistics" });
            Assert.Equal("/tmp/a.ipd", parameters.FileName);
            Assert.True(parameters.SendAnonymousUsageStatistics);

            // Switch names ignore case, take one or two dashes and separate their value with "="
            // or ":"; "no" reads as false.
            parameters = new StartupParameters(new[] { "-file=/tmp/b.ipd", "-SendAnonymousUsageStatistics:no" });
            Assert.Equal("/tmp/b.ipd", parameters.FileName);
            Assert.False(parameters.SendAnonymousUsageStatistics);

            parameters = new StartupParameters(new[] { "-sendanonymoususagestatistics=YES" });
            // With no file argument, FileName stays null.
            Assert.Null(parameters.FileName);
            Assert.True(parameters.SendAnonymousUsageStatistics);
        }

        [Fact]
        public void MainWindowListsTheDatabasesOfTheBackupItOpened()
        {
            string fileName = new IpdFile("Address Book", "Memos", "Messages")
                .Record(1, 10, (1, IpdFile.Text("Shopping")), (2, IpdFile.Text("Milk")))
                .Save();

            using (var form = new MainForm(new StartupParameters(new[] { fileName })))
            {
                form.Show();

                Assert.EndsWith(Path.GetFileName(fileName), form.Text);
                // Address Book is left out of the list, and the grid shows the Memos fields as
                // columns with the record's values in its rows.
                Assert.Equal(new[] { "Memos", "Messages" }, Find<ListBox>(form, "databasesListBox").Items.Cast<IBackupDatabase>().Select(d => d.Name));
                DataGridView grid = Find<DataGridView>(form, "recordsGridView");
                Assert.Equal(new[] { "Title", "Memo" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal("Milk", grid.Rows[0].Cells[1].Value);
            }
        }

        [Fact]
        public void AboutWindowShowsTheTrialAndThePurchaseButton()
        {
            using (var form = new AboutForm())
            {
                form.Show();

                // The expected text is built from TrialDaysRemaining, so the check holds whatever
                // the day count is.
                Assert.Equal(string.Format("Trial version: {0} days remaining", Runtime.License.TrialDaysRemaining), Find<Label>(form, "registrationLabel").Text);
                Assert.True(Find<Button>(form, "purchaseButton").Visible);
            }
        }

        [Fact]
        public void ARegistrationKeyIsRefused()
        {
            // Neither a short Base64 key nor non-Base64 text registers, and the license stays in
            // trial mode.
            Assert.False(Runtime.License.Register(Convert.ToBase64String(new byte[] { 0x85, 1, 2, 3 })));
            Assert.False(Runtime.License.Register("not a key"));
            Assert.True(Runtime.License.IsTrialMode);
        }

        [Fact]
        public void OkNeedsEveryFieldFilled()
        {
            using (var form = new BlackberryPasswordKeeperForm())
            {
                Button ok = Find<Button>(form, "okButton");
                Assert.False(ok.Enabled);
                // Setting Password updates the OK button at once, in both directions.
                form.Password = "secret";
                Assert.True(ok.Enabled);
                form.Password = "";
                Assert.False(ok.Enabled);
            }

            using (var form = new GoogleAccountCredentialsForm())
            {
                Button ok = Find<Button>(form, "okButton");
                form.EmailAddress = "ann@example.com";
                // The credentials form needs both the address and the password before OK is
                // enabled.
                Assert.False(ok.Enabled);
                form.Password = "secret";
                Assert.True(ok.Enabled);
            }
        }

        [Fact]
        public void AnErrorIsLoggedToErrorLog()
        {
            new ExceptionHandler().LogException(new InvalidOperationException("boom"), "{0}: {1}", "test", "failed");
            // Flush writes pending log events out so that Error.log holds them before it is read.
            NLog.LogManager.Flush();

            // The log holds both the formatted message and the exception's text.
            string log = File.ReadAllText(Path.Combine(Settings.GetApplicationFolder(), "Error.log"));
            Assert.Contains("test: failed", log);
            Assert.Contains("boom", log);
        }
    }
}
