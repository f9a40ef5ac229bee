/*
 * Collects counts and timing for one removal run and writes them as plain-text "label, value"
 * lines to a report file. A run goes Start, then callers increment the public counters, then
 * UserReport for a single-user run, then End, and then ExportToCSV or ExportBulkToCSV. Start calls
 * Reset, so any UserReport text built before Start is wiped. The timestamp fields are static, so
 * every Reporting instance shares and overwrites one set of times. Each export creates the file on
 * first use and appends a separated report on every later call.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GDPR_Tool
{
    class Reporting
    {
        /// <summary>
        /// Every catch block in this class writes through this logger, which is named SqlLogger.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("SqlLogger");
        /// <summary>
        /// Static, and reassigned from the AppOpened setting by every constructor call, so the most
        /// recently built instance sets it for all instances.
        /// </summary>
        private static DateTime appOpened;
        private static DateTime timeStarted;
        private static DateTime timeFinished;
        /// <summary>
        /// Set only by End, as timeFinished minus timeStarted.
        /// </summary>
        private static TimeSpan timeElapsed;

        // MESSAGES: Reset values features.
        public int sessionsEdited;
        /// <summary>
        /// Callers increment these counters directly and Reset zeroes them. questionsEdited appears
        /// only in the bulk report, which labels messagesEdited as messages removed and
        /// personalInfoRemoved as meta data removed.
        /// </summary>
        public int messagesEdited;
        public int questionsEdited;
        public int crMessagesEdited;
        public int alertsEdited;
        public int commentsEdited;
        public int personalInfoRemoved;
        public int queuesRemoved;
        public int recipientsRemoved;
        /// <summary>
        /// Written only by ExportBulkToCSV, as a bare number with no unit.
        /// </summary>
        public int retentionPeriod; // Bulk delete feature.

        // MESSAGES: Other values for the exporting and message building.
        private string usersName;
        /// <summary>
        /// UserReport fills generalInfo and End fills timingInfo. Both are empty after Reset, so an
        /// export before those calls writes blank sections.
        /// </summary>
        private string generalInfo;
        private string timingInfo;
        private string userRole;
        /// <summary>
        /// Holds the action text chosen by the last ExportToCSV call, which sets it as a side
        /// effect of writing that line.
        /// </summary>
        private string modification;

        /// <summary>
        /// Starts with zeroed counters and takes the app-open time from the saved settings.
        /// </summary>
        public Reporting()
        {
            Reset();

            appOpened = Properties.Settings.Default.AppOpened;
        }

        /// <summary>
        /// Clears the previous run's counters and text before stamping the start time. That time is
        /// stored as text in the LastDateRun setting, in the current culture's default DateTime
        /// format.
        /// </summary>
        public void Start()
        {
            Reset();

            timeStarted = DateTime.Now;

            Properties.Settings.Default.LastDateRun = timeStarted.ToString();
        }

        /// <summary>
        /// Zeroes every counter and empties every text piece. The static timestamps are left alone,
        /// so an End after Reset still measures from the last Start.
        /// </summary>
        public void Reset()
        {
            // MESSAGES: Reset values features.
            sessionsEdited = 0;
            messagesEdited = 0;
            questionsEdited = 0;
            crMessagesEdited = 0;
            alertsEdited = 0;
            commentsEdited = 0;
            personalInfoRemoved = 0;
            queuesRemoved = 0;
            recipientsRemoved = 0;
            retentionPeriod = 0; // Bulk delete feature.

            // MESSAGES: Other values for the exporting and message building.
            usersName = "";
            generalInfo = "";
            timingInfo = "";
            userRole = "";
            modification = "";
        }

        public void End()
        {
            // Any exception is logged and swallowed, which leaves timingInfo holding whatever it
            // held before.
            try
            {
                // Set the timing information.
                timeFinished = DateTime.Now;
                // If End runs without a Start, timeStarted is DateTime.MinValue and the elapsed
                // time is very large. Hours and days count into the minutes: 1 h 2 min 3.456 s
                // prints as 62:03:456.
                timeElapsed = timeFinished - timeStarted;

                // Timing information.
                timingInfo = String.Join(Environment.NewLine,
                    "Timing Statistics:",
                    $"App Opened, {appOpened}",
                    $"Removal Started, {timeStarted}",
                    $"Removal Ended, {timeFinished}",
                    $"Time Elapsed (min:sec:mili), {(long)timeElapsed.TotalMinutes:00}" + timeElapsed.ToString(@"\:ss\:fff"));

            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
            }
        }

        /**** USER REPORTING ****/

        public void UserReport(string[] userInfo, bool isExpert) // MESSAGING: Creates the string for the message output file.
        {
            // userInfo must hold at least five entries in this order: AD name, email, first name,
            // last name and SIP address. With fewer, the index exception is logged and swallowed
            // after userRole is set, and generalInfo keeps its earlier value.
            try
            {
                // isExpert true gives Agent and false gives Guest; the value is printed in the
                // user block.
                userRole = isExpert
                    ? "Agent"
                    : "Guest";

                // Joins first and last name and drops every space, so first "A B" and last "C"
                // give "ABC".
                usersName = (userInfo[2] + userInfo[3]).Replace(" ", String.Empty);

                generalInfo = String.Join(Environment.NewLine,
                    "This Report Has Been Run For:",
                    $"ADName, {userInfo[0]}",
                    $"Email, {userInfo[1]}",
                    $"First Name, {userInfo[2]}",
                    $"Last Name, {userInfo[3]}",
                    $"Sip Address, {userInfo[4]}",
                    $"User Role, {userRole}");
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
            }
        }

        /// <summary>
        /// Writes a single-user report: header, timing block, user block, the action chosen by
        /// isRemove, and then eight counters. Exceptions are logged and rethrown, so the caller
        /// sees write failures.
        /// </summary>
        public void ExportToCSV(bool isRemove, string filePath)
        {
            try
            {
                // A missing file is created with the report at its top. An existing file is opened
                // for append and gets a separator line first, so repeated runs stack their reports
                // in one file.
                if (!File.Exists(filePath))
                {
                    using (StreamWriter sw = File.CreateText(filePath))
                    {
                        sw.WriteLine("Chime GDPR Application Reporting:" + Environment.NewLine);

                        sw.WriteLine(timingInfo + Environment.NewLine);

                        sw.WriteLine(generalInfo);

                        // The assignment inside the argument stores the chosen text in
                        // modification while it is written. Only the overwrite text carries a
                        // trailing newline, so a blank line comes before the summary in that case
                        // only.
                        sw.WriteLine("User Modification Performed, {0}",
                            modification = isRemove
                                ? "Remove All User Data"
                                : "Overwrite Contact Information" + Environment.NewLine);

                        sw.WriteLine("Summary of Actions Performed:");
                        sw.WriteLine($"Sessions Edited, {sessionsEdited}");
                        sw.WriteLine($"Messages Edited, {messagesEdited}");
                        sw.WriteLine($"Chat Room Messages Edited, {crMessagesEdited}");
                        sw.WriteLine($"Alerts Edited, {alertsEdited}");
                        sw.WriteLine($"Comments Edited, {commentsEdited}");
                        sw.WriteLine($"Personal Info Removed, {personalInfoRemoved}");
                        sw.WriteLine($"Queues Removed, {queuesRemoved}");
                        sw.WriteLine($"Recipients Removed, {recipientsRemoved}");
                    }
                }
                else if (File.Exists(filePath))
                {
                    // The true argument opens the file in append mode, and StreamWriter creates
                    // the file if it does not exist at this point.
                    using (StreamWriter sw = new StreamWriter(filePath, true))
                    {
                        sw.WriteLine(Environment.NewLine + "----------------------    Next Report    ----------------------" + Environment.NewLine);

                        sw.WriteLine("Chime GDPR Application Reporting:" + Environment.NewLine);

                        sw.WriteLine(timingInfo + Environment.NewLine);
                        sw.WriteLine(generalInfo);

                        sw.WriteLine("User Modification Performed, {0}",
                            modification = isRemove
                                ? "Remove All User Data"
                                : "Overwrite Contact Information" + Environment.NewLine);

                        sw.WriteLine("Summary of Actions Performed:");
                        sw.WriteLine($"Sessions Edited, {sessionsEdited}");
                        sw.WriteLine($"Messages Edited, {messagesEdited}");
                        sw.WriteLine($"Chat Room Messages Edited, {crMessagesEdited}");
                        sw.WriteLine($"Alerts Edited, {alertsEdited}");
                        sw.WriteLine($"Comments Edited, {commentsEdited}");
                        sw.WriteLine($"Personal Info Removed, {personalInfoRemoved}");
                        sw.WriteLine($"Queues Removed, {queuesRemoved}");
                        sw.WriteLine($"Recipients Removed, {recipientsRemoved}");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                // Rethrown after logging, so the caller decides how to report the failed export.
                throw;
            }
        }

        /**** BULK DELETE REPORTING ****/

        public void ExportBulkToCSV(string filePath)
        {
            // Uses the same create-or-append pattern as ExportToCSV but writes no user block. The
            // action is the fixed text Bulk Delete, followed by the retention period and four
            // counters.
            try
            {
                if (!File.Exists(filePath))
                {
                    using (StreamWriter sw = File.CreateText(filePath))
                    {
                        sw.WriteLine("Chime GDPR Application Reporting:" + Environment.NewLine);

                        sw.WriteLine(timingInfo + Environment.NewLine);

                        sw.WriteLine("User Modification Performed, Bulk Delete" + Environment.NewLine);

                        sw.WriteLine("Summary of Actions Performed:");
                        sw.WriteLine($"Retention Period, {retentionPeriod}");
                        sw.WriteLine($"Sessions Edited, {sessionsEdited}");
                        sw.WriteLine($"Questions Removed, {questionsEdited}");
                        sw.WriteLine($"Messages Removed, {messagesEdited}");
                        sw.WriteLine($"Meta Data Removed, {personalInfoRemoved}");
                    }
                }
                else if (File.Exists(filePath))
                {
                    using (StreamWriter sw = new StreamWriter(filePath, true))
                    {
                        sw.WriteLine(Environment.NewLine + "----------------------    Next Report    ----------------------" + Environment.NewLine);

                        sw.WriteLine("Chime GDPR Application Reporting:" + Environment.NewLine);

                        sw.WriteLine(timingInfo + Environment.NewLine);

                        sw.WriteLine("User Modification Performed, Bulk Delete" + Environment.NewLine);

                        sw.WriteLine("Summary of Actions Performed:");
                        sw.WriteLine($"Retention Period, {retentionPeriod}");
                        sw.WriteLine($"Sessions Edited, {sessionsEdited}");
                        sw.WriteLine($"Questions Removed, {questionsEdited}");
                        sw.WriteLine($"Messages Removed, {messagesEdited}");
                        sw.WriteLine($"Meta Data Removed, {personalInfoRemoved}");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                throw;
            }
        }
    }
}
