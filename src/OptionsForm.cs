using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace GDPR_Tool
{
    public partial class OptionsForm : Form
    {
        // Instantiate the string for the report path
        string REPORT_PATH;
        // Instantiate the int for the report retention period
        int REPORT_RETENTION;
        // Instantiate the string for the log path
        string LOG_PATH;
        // Instantiate the int for the log retention period
        int LOG_RETENTION;
        // Instantiate the checkbox state for generating reports
        bool GENERATE_REPORTS;
        // Instantiate the log4net logger for logging purposes
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("SqlLogger");

        /// <summary>
        /// The five upper-case fields hold the user's pending choices while the dialog is open.
        /// Only SaveChanges copies them into Properties.Settings, so closing the form any other way
        /// drops every edit.
        /// </summary>
        public OptionsForm()
        {
            try
            {
                // If this throws, the form is still constructed and returned. The error is only
                // logged, and any control not created before the failure stays null.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                // Log the exception and write it to the console
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                System.Console.WriteLine("Exception in " + ex.TargetSite.Name, ex);
            }
        }

        // On form load
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            // The fields must be read from settings before Updatelabels copies them into the
            // controls. Setting the controls raises their ValueChanged and CheckedChanged
            // handlers, which write the same values back into the fields. CheckedChanged fires
            // only when the state actually changes, so a saved GenerateReports of true logs a
            // "just checked" line on every open.
            try
            {
                // Log that the options form has been opened
                Log.Info("Options form has been opened");
                // Bring in the saved settings for our report path
                REPORT_PATH = Properties.Settings.Default.ReportsPath;
                // Bring in the saved settings for our report retention
                REPORT_RETENTION = Properties.Settings.Default.ReportsRetention;
                // Bring in the saved settings for our logs path
                LOG_PATH = Properties.Settings.Default.LogsPath;
                // Bring in the saved settings for our logs retention
                LOG_RETENTION = Properties.Settings.Default.LogsRetention;
                // Bring in the saved settings for the automatic report generation
                GENERATE_REPORTS = Properties.Settings.Default.GenerateReports;

                // Update the labels on the form to display our saved settings
                Updatelabels();
                // Log that we updated the label
                Log.Info("All info on the Options form has been loaded");
            }
            catch (Exception ex)
            {
                // Log the exception and let the user know something went wrong
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to open the Options form", "Error");
            }
        }

        // Check box for generation of reports
        private void ReportsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each branch sets only GENERATE_REPORTS. Handlers here must not touch the other
                // fields, because Updatelabels triggers them while it is still copying fields into
                // controls.
                if (ReportsCheckBox.Checked == true)
                {
                    // Log that the user checked the checkbox
                    Log.Info("Reports check box was just checked");
                    // Set the value of generate reports to true
                    GENERATE_REPORTS = true;
                }
                else
                {
                    // Log that the user unchecked the checkbox
                    Log.Info("Reports check box was just unchecked");
                    // Set the value of generate reports to false
                    GENERATE_REPORTS = false;
                }
            }
            catch (Exception ex)
            {
                // Log the exception and let the user know something went wrong
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to update the Generate Reports setting", "Error");
            }
        }

        // View reports button click
        private void ViewReportsButton_Click(object sender, EventArgs e)
        {
            // Directory.Exists returns false for a null or empty path, a missing folder, or one
            // the user cannot access, so all of these show the warning rather than reaching the
            // catch. The path is wrapped in quotes so explorer.exe gets one argument even when it
            // contains spaces, for example "C:\My Reports".
            try
            {
                // Log that the user clicked on the view reports button
                Log.Info("User clicked on the view reports button");
                
                // If the reports directory exists open it up
                if (Directory.Exists(REPORT_PATH))
                {
                    // Open up the directory for the user
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + REPORT_PATH + "\"");
                    // Let the log know we opened up the directory
                    Log.Info("Opened up the reports directory for the user");
                }
                else
                {
                    // Let the log know it wasn't found
                    Log.Info("Let the user know we couldn't find the reports directory");
                    MessageBoxEx.Show(this, "Unable to find the reports directory, it may have been deleted or moved.", "Warning");
                }
            }
            catch (Exception ex)
            {
                // Log the exception and let the user know something went wrong
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to open the reports folder", "Error");
            }
        }

        // Change reports button click
        private void ChangeReportsLocationButton_Click(object sender, EventArgs e)
        {
            // The dialog opens at the current pending path. Cancel leaves REPORT_PATH untouched.
            // OK changes only the field and the read-only text box, and nothing is written to
            // settings until the OK button runs SaveChanges.
            try
            {
                // Log that the user clicked the button
                Log.Info("User clicked the Change Reports button");
                // Set our folder browsing dialog description
                ChangeReportsFolderBrowserDialog.Description = "Select the new location of your reports folder";
                // Default the folder browsing dialog to our default report save location
                ChangeReportsFolderBrowserDialog.SelectedPath = REPORT_PATH;
                // Log that we built the dialog
                Log.Info("Allowing the user to pick their new reports folder location");
                // Allow the user to pick a folder
                if (ChangeReportsFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Log that the user did pick a new location
                    Log.Info("User picked a new file location for the reports folder. Saving settings now");
                    // Store the new path in our settings string
                    REPORT_PATH = ChangeReportsFolderBrowserDialog.SelectedPath;
                    // Call the command to update our labels
                    Updatelabels();
                }
                else
                {
                    // Log that we quit out of the dialog without choosing a directory
                    Log.Info("User canceled the picking process");
                }
            }
            catch (Exception ex)
            {
                // Log the exception and let the user know something went wrong
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to change the reports folder location", "Error");
            }
        }

        // Execute when the reports rentention period up down value changes
        private void ReportsUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The designer sets no range, so the control keeps the NumericUpDown defaults of 0 to
            // 100 with no decimal places, and the cast to int is exact. A value of 0 means
            // indefinite retention, as the label beside the control says.
            try
            {
                // Update the report retention value
                REPORT_RETENTION = (int)ReportsUpDown.Value;
            }
            catch (Exception ex)
            {
                // Log the exception and let the user know something went wrong
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to update the reports retention value", "Error");
            }
        }

        // View logs button click
        private void ViewLogsButton_Click(object sender, EventArgs e)
        {
            // This follows the same rules as the reports button, using LOG_PATH.
            try
            {
                // Log that the user clicked on the view logs button
                Log.Info("User clicked on the view logs button");
                // If the log directory exists open it
                if (Directory.Exists(LOG_PATH))
                {
                    // Open up the directory for the user
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + LOG_PATH + "\"");
                    // Let the log know we opened the directory
                    Log.Info("Opened up the logs directory for the user");
                }
                else
                {
                    // Let the log know we couldn't find the directory
                    Log.Info("Let the user know we couldn't find the logs directory");
                    MessageBoxEx.Show(this, "Unable to find the logs directory, it may have been deleted or moved.", "Warning");
                }
            }
            catch (Exception ex)
            {
                // Log the exception and let the user know something went wrong
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to open the logs folder", "Error");
            }
        }

        // Change logs button click
        private void ChangeLogsLocationButton_Click(object sender, EventArgs e)
        {
            // This follows the same rules as the reports picker. Only LOG_PATH and the logs text
            // box change until OK is pressed.
            try
            {
                // Log that the user clicked the button
                Log.Info("User clicked the Change Logs button");
                // Set our folder browsing dialog description
                ChangeLogsFolderBrowserDialog.Description = "Select the new location of your logs folder";
                // Default the folder browsing dialog to our default logs save location
                ChangeLogsFolderBrowserDialog.SelectedPath = LOG_PATH;
                // Log that we built the dialog
                Log.Info("Allowing the user to pick their new logs folder location");
                // Allow the user to pick a folder
                if (ChangeLogsFolderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Log that the user did pick a new location
                    Log.Info("User picked a new file location for the logs folder. Saving settings now");
                    // Store the new path in our settings string
                    LOG_PATH = ChangeLogsFolderBrowserDialog.SelectedPath;
                    // Call the command to update our labels
                    Updatelabels();
                }
                else
                {
                    // Log that we quit out of the dialog without choosing a directory
                    Log.Info("User canceled the picking process");
                }
            }
            catch (Exception ex)
            {
                // Log the exception and let the user know something went wrong
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to change the logs folder location", "Error");
            }
        }

        // Execute when the logs rentention period up down value changes
        private void LogsUpDown_ValueChanged(object sender, EventArgs e)
        {
            // This uses the same 0 to 100 whole-number range, with 0 meaning indefinite retention.
            try
            {
                // Update the log retention value
                LOG_RETENTION = (int)LogsUpDown.Value;
            }
            catch (Exception ex)
            {
                // Log the exception and let the user know something went wrong
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to update the logs retention value", "Error");
            }
        }

        // Save the settings to the settings manager to be called in the application when it starts up
        private void okButton_Click(object sender, EventArgs e)
        {
            // This is the only handler that writes the pending fields to settings.
            try
            {
                // Save the configurations for the tool
                SaveChanges();
            }
            catch (Exception ex)
            {
                // Log the exception and write it to the console
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                System.Console.WriteLine("Exception in " + ex.TargetSite.Name, ex);
            }
        }

        // Close the form
        private void exitButton_Click(object sender, EventArgs e)
        {
            // Both paths close the form without calling SaveChanges, so pending edits are
            // discarded.
            try
            {
                // Log that we are closing the options form
                Log.Info("Closing the options form");
                // Close the form
                this.Close();
            }
            catch (Exception ex)
            {
                // Log the exception
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                // Close the form
                this.Close();
            }
        }

        // Void function used to update the labels
        private void Updatelabels()
        {
            // The order of these assignments matters. Setting an up-down Value outside its 0 to
            // 100 range throws ArgumentOutOfRangeException. For example, if the saved report
            // retention is 365, the catch logs the error, and the logs path, the logs retention
            // and the checkbox are never filled in.
            try
            {
                // Set the report path textbox to the same thing as our string value
                ReportsTextBox.Text = REPORT_PATH;
                // Set the report retention value to what's in our settings
                ReportsUpDown.Value = REPORT_RETENTION;
                // Set the log path textbox to the same thing as our string value
                LogsTextBox.Text = LOG_PATH;
                // Set the log retention value to what's in our settings
                LogsUpDown.Value = LOG_RETENTION;
                // Set the checkbox state to what's in our settings
                ReportsCheckBox.Checked = GENERATE_REPORTS;
            }
            catch (Exception ex)
            {
                // Log the exception and write it to the console
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                System.Console.WriteLine("Exception in " + ex.TargetSite.Name, ex);
            }
        }

        // Void function to save values
        private void SaveChanges()
        {
            // All five values are assigned before a single Save call, so they are persisted
            // together. Close is reached only when Save did not throw.
            try
            {
                // Save the reports folder path to the settings manager
                Properties.Settings.Default.ReportsPath = REPORT_PATH;
                // Save the report retention period setting to the settings manager
                Properties.Settings.Default.ReportsRetention = REPORT_RETENTION;
                // Save the logs folder path to the settings manager
                Properties.Settings.Default.LogsPath = LOG_PATH;
                // Save the log retention period setting to the settings manager
                Properties.Settings.Default.LogsRetention = LOG_RETENTION;
                // Save the checkbox state to the settings manager
                Properties.Settings.Default.GenerateReports = GENERATE_REPORTS;
                // Save the settings to the manager
                Properties.Settings.Default.Save();
                // Close the form
                this.Close();
            }
            catch (Exception ex)
            {
                // Log the exception and write it to the console
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                System.Console.WriteLine("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Unable to save your changes. Please try again...", "Error");
            }
        }
    }
}
