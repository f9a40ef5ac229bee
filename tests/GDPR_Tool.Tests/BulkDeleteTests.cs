/*
 * Drives the time-based bulk delete, the -bulkdelete command line, start-up file cleanup and two
 * settings windows, then checks the data file, the report and log folders and Settings.Default.
 * Data tests first build a StubDatabase for fresh copies. Each test sets the settings it reads,
 * since Settings.Default is one object for the whole run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Chime.Entities;
using Chime.Utils;
using Xunit;

namespace GDPR_Tool.Tests
{
    /// <summary>
    /// Tests change the static settings manager and the shared Settings.Default, which is why the
    /// assembly turns off parallel runs.
    /// </summary>
    public class BulkDeleteTests
    {
        /// <summary>
        /// Days that make sessions 1, 3 and 5 of the stubs database old and sessions 2 and 4 new.
        /// </summary>
        private static readonly int Days = (DateTime.UtcNow - new DateTime(2026, 6, 1)).Days;

        [Fact]
        public void BulkDeleteWipesOldSessionsOnceAndKeepsTheEssentialMetadata()
        {
            new StubDatabase();
            Properties.Settings.Default.KeepMetaData = true;

            Reporting report = DatabaseCRUD.RemoveDataTimeBased(Days, new Reporting());

            // A new context rereads the data file, so these checks see only what the delete saved.
            using (QMLyncDataContext dc = DataExtensions.GetContext())
            {
                Session old = dc.Sessions.Single(s => s.SessionID == 1);
                // An exact comparison, so key order and the "key": [value] form joined by ", "
                // that SeekerDataDictionary.ToJson writes must match.
                Assert.Equal("{\"Session ID\": [1], \"Session GUID\": [6f1c0a52-2b7e-4c1e-9a31-0d7f7c1a0001], \"queue\": [Accounts], \"locale\": [en-US], \"skillTags\": [accounts], \"gdpr\": [gdpr]}", old.MetaData);
                // Session 1 still needs its Question row; without it this line throws instead of
                // failing the assertion.
                Assert.Equal(new[] { "", "" }, new[] { old.IPAddress, old.Question.Questions });
                // Distinct keeps first-appearance order, so session 2's messages must come before
                // session 4's in the file.
                Assert.Equal(new[] { 2, 4 }, dc.Messages.Select(m => m.SessionID).Distinct());
                Session kept = dc.Sessions.Single(s => s.SessionID == 2);
                Assert.Contains("[Alice]", kept.MetaData);
                Assert.Equal("203.0.113.7", kept.IPAddress);
            }
            Assert.Equal(3, report.sessionsEdited);
            Assert.Equal(7, report.messagesEdited);
            Assert.Equal("3", Properties.Settings.Default.LastChatsRemoved);
            Assert.Equal(Days.ToString(), Properties.Settings.Default.LastRetention);

            // Already-wiped sessions are not edited or counted again.
            Assert.Equal(0, DatabaseCRUD.RemoveDataTimeBased(Days, new Reporting()).sessionsEdited);
        }

        [Fact]
        public void BulkDeleteWithoutKeepingMetadataLeavesOnlyTheMarker()
        {
            new StubDatabase();
            Properties.Settings.Default.KeepMetaData = false;

            DatabaseCRUD.RemoveDataTimeBased(Days, new Reporting());

            using (QMLyncDataContext dc = DataExtensions.GetContext())
            {
                // Without KeepMetaData an old session keeps only the gdpr marker, while a new one
                // stays whole.
                Assert.Equal("{\"gdpr\": [gdpr]}", dc.Sessions.Single(s => s.SessionID == 5).MetaData);
                Assert.StartsWith("{\"Session ID\": [4]", dc.Sessions.Single(s => s.SessionID == 4).MetaData);
            }
        }

        [Fact]
        public void CommandLineBulkDeleteRunsOnlyWhenEnabled()
        {
            StubDatabase db = new StubDatabase();
            string before = File.ReadAllText(db.DataFile);
            Properties.Settings.Default.SettingsXML = db.SettingsFile;
            Properties.Settings.Default.RetentionDays = Days;
            Properties.Settings.Default.GenerateReports = true;
            Properties.Settings.Default.ReportsPath = Path.Combine(db.Folder, "Reports");

            // With ExternalDelete off, -bulkdelete must leave the data file's text unchanged and
            // write no report.
            Properties.Settings.Default.ExternalDelete = false;
            Program.Main(new[] { "-bulkdelete" });
            Assert.Equal(before, File.ReadAllText(db.DataFile));
            // Directory.GetFiles throws when the folder is missing, so this also requires Main to
            // create the reports folder.
            Assert.Empty(Directory.GetFiles(Properties.Settings.Default.ReportsPath));

            Properties.Settings.Default.ExternalDelete = true;
            Program.Main(new[] { "-bulkdelete" });
            Assert.NotEqual(before, File.ReadAllText(db.DataFile));
            string bulkReport = File.ReadAllText(Directory.GetFiles(Properties.Settings.Default.ReportsPath, "GDPR_Bulk_Delete_Report_*.csv").Single());
            Assert.Contains("Sessions Edited, 3", bulkReport);
            Assert.Contains("Retention Period, " + Days, bulkReport);
        }

        [Fact]
        public void StartRemovesOnlyTheProgramsOwnOldFiles()
        {
            string folder = new StubDatabase().Folder;
            // Cleanup runs at start even with ExternalDelete off, as the later removals show.
            Properties.Settings.Default.ExternalDelete = false;
            Properties.Settings.Default.ReportsPath = Path.Combine(folder, "Reports");
            Properties.Settings.Default.LogsPath = Path.Combine(folder, "Logs");
            Directory.CreateDirectory(Properties.Settings.Default.ReportsPath);
            Directory.CreateDirectory(Properties.Settings.Default.LogsPath);
            // Two names follow the program's report and log naming, one does not.
            string[] old = { "Reports/GDPR_Report_A B_2026_01_01_00.csv", "Reports/other.csv", "Logs/GDPR_Log_2026_01_01.log" };
            foreach (string name in old)
            {
                File.WriteAllText(Path.Combine(folder, name), "");
                File.SetLastWriteTime(Path.Combine(folder, name), DateTime.Now.AddDays(-40));
            }
            // Written now, so it is younger than any retention and must survive.
            File.WriteAllText(Path.Combine(folder, "Reports/GDPR_Report_C D_2026_12_01_00.csv"), "");

            Properties.Settings.Default.ReportsRetention = 0;
            Properties.Settings.Default.LogsRetention = 0;
            Program.Main(new[] { "-bulkdelete" });
            Assert.All(old, name => Assert.True(File.Exists(Path.Combine(folder, name))));

            // With 30 days, the 40-day-old report and log go, while the fresh report and
            // other.csv, which lacks the program's naming, stay.
            Properties.Settings.Default.ReportsRetention = 30;
            Properties.Settings.Default.LogsRetention = 30;
            Program.Main(new[] { "-bulkdelete" });
            Assert.Equal(new[] { "GDPR_Report_C D_2026_12_01_00.csv", "other.csv" }, Directory.GetFiles(Properties.Settings.Default.ReportsPath).Select(Path.GetFileName).OrderBy(n => n));
            Assert.False(File.Exists(Path.Combine(folder, old[2])));
        }

        [Fact]
        public void BulkDeleteWindowSavesOnOkAndDropsEditsOnCancel()
        {
            // Starting values the Cancel check compares against; KeepMetaData true is expected to
            // give Edit a checked box to clear.
            Properties.Settings.Default.RetentionDays = 30;
            Properties.Settings.Default.KeepMetaData = true;
            Edit(new BulkDelete(), "RetentionDaysUpDown", "exitButton");
            Assert.Equal(30, Properties.Settings.Default.RetentionDays);

            Edit(new BulkDelete(), "RetentionDaysUpDown", "okButton");
            Assert.Equal(90, Properties.Settings.Default.RetentionDays);
            Assert.False(Properties.Settings.Default.KeepMetaData);
        }

        [Fact]
        public void OptionsWindowSavesOnOkAndDropsEditsOnCancel()
        {
            Properties.Settings.Default.ReportsRetention = 0;
            Properties.Settings.Default.GenerateReports = true;
            Edit(new OptionsForm(), "ReportsUpDown", "exitButton");
            Assert.Equal(0, Properties.Settings.Default.ReportsRetention);

            Edit(new OptionsForm(), "ReportsUpDown", "okButton");
            Assert.Equal(90, Properties.Settings.Default.ReportsRetention);
            Assert.False(Properties.Settings.Default.GenerateReports);
        }

        /// <summary>
        /// Sets the window's up-down to 90, clears its first check box, and presses the button.
        /// </summary>
        private static void Edit(Form form, string upDown, string button)
        {
            using (form)
            {
                // Show raises Load, so the controls hold the current settings before editing, and
                // makes the buttons visible, which PerformClick needs before it raises Click; the
                // up-down's range must include 90, or setting it throws.
                form.Show();
                ((NumericUpDown)form.Controls.Find(upDown, true).Single()).Value = 90;
                // Controls.OfType sees only the form's direct children, unlike Find(..., true), so
                // the box must sit on the form itself; First throws if none is checked.
                form.Controls.OfType<CheckBox>().Where(c => c.Checked).First().Checked = false;
                ((Button)form.Controls.Find(button, true).Single()).PerformClick();
            }
        }
    }
}
