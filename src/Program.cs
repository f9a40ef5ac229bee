/*
 * Starts the tool: it records the open time, sets up log4net with the configured logs folder,
 * creates the reports folder and prunes old reports and logs. It then either runs an unattended
 * time-based bulk delete, when an argument is "-bulkdelete", or opens the main window. Pruning
 * runs before the mode is chosen, so command-line runs also enforce retention. The bulk path loads
 * the settings XML and wraps the retention-based removal in a Reporting start/end pair, with an
 * optional CSV export.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Chime.Settings;
using log4net.Config;

namespace GDPR_Tool
{
    static class Program
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("SqlLogger");

        /// <summary>
        /// Opens the main window, or with "-bulkdelete" runs the bulk delete without one.
        /// </summary>
        [STAThread]
        internal static void Main(string[] args)
        {
            // Reporting reads the time the app was opened into every report.
            Properties.Settings.Default.AppOpened = DateTime.Now;
            // Global context properties are set before XmlConfigurator.Configure so that
            // configuration read there can use the full logs path.
            log4net.GlobalContext.Properties["LogsPath"] = Path.GetFullPath(Properties.Settings.Default.LogsPath);
            XmlConfigurator.Configure();
            Log.Info("GDPR Tool started");

            // Reports are written straight into this folder.
            Directory.CreateDirectory(Properties.Settings.Default.ReportsPath);
            RemoveOldFiles(Properties.Settings.Default.ReportsPath, "GDPR_*.csv", Properties.Settings.Default.ReportsRetention);
            RemoveOldFiles(Properties.Settings.Default.LogsPath, "GDPR_Log_*", Properties.Settings.Default.LogsRetention);

            // The match is exact and case-sensitive, and other arguments are ignored; the headless
            // branch returns before any window or message loop starts.
            if (args.Contains("-bulkdelete"))
            {
                BulkDeleteFromCommandLine();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainUI());
        }

        /// <summary>
        /// Deletes the files in the folder that were last written more than the given days ago;
        /// 0 days keeps them all.
        /// </summary>
        private static void RemoveOldFiles(string folder, string pattern, int days)
        {
            // A retention of zero turns pruning off, and a missing folder is left alone rather
            // than created.
            if (days == 0 || !Directory.Exists(folder))
            {
                return;
            }
            // A file last written 10 days ago with days = 7 has a cutoff 3 days in the past, so it
            // is deleted; with days = 30 it stays.
            foreach (string file in Directory.GetFiles(folder, pattern).Where(f => File.GetLastWriteTime(f).AddDays(days) < DateTime.Now))
            {
                File.Delete(file);
                Log.Info("Removed " + file + ", which is older than its retention of " + days + " days");
            }
        }

        private static void BulkDeleteFromCommandLine()
        {
            // The ExternalDelete setting gates this mode; when it is off, only a log line is
            // written and the process exits.
            if (!Properties.Settings.Default.ExternalDelete)
            {
                Log.Info("Bulk delete from the command line was asked for, but deletion via external command line arguments is disabled");
                return;
            }
            try
            {
                Log.Info("Running the bulk delete from the command line");
                XmlConfigurationManager.Initialize(Properties.Settings.Default.SettingsXML);
                Reporting report = new Reporting();
                report.Start();
                // The report is passed in and the returned instance is kept, so End and the export
                // act on whatever the removal hands back.
                report = DatabaseCRUD.RemoveDataTimeBased(Properties.Settings.Default.RetentionDays, report);
                report.End();
                if (Properties.Settings.Default.GenerateReports)
                {
                    // The format string starts with an underscore, so the file name has two
                    // underscores before the year.
                    report.ExportBulkToCSV(Properties.Settings.Default.ReportsPath + "\\GDPR_Bulk_Delete_Report_" + DateTime.Now.ToString("_yyyy_MM_dd_HHmm") + ".csv");
                }
            }
            catch (Exception ex)
            {
                // Failures in loading, removal or export are logged here and not rethrown, so the
                // process still ends normally.
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
            }
        }
    }
}
