/*
 * Walks an operator through one workflow: choose a settings.xml that reaches the database, search
 * for users by the text entered, pick one result, then remove or overwrite that user's data, with
 * an optional CSV report. On first display the form either reuses the saved settings file or opens
 * a picker, and DBConnectionProcedure checks the database, stores the accepted file and unlocks
 * the search controls. A search stores experts and then seekers in SEARCH_LIST and adds list rows
 * in that same order, and the chosen row index, kept in SELECTED_INDEX, picks the object back out.
 * The remove and overwrite handlers read that object, confirm with the user, call DatabaseCRUD
 * with the shared Reporting object, reset the controls through PostRunProcedure on success, and
 * then write the report or offer to export it.
 */
using System;
using System.IO;
using System.Linq;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using Chime.Utils;
using Chime.Settings;
using Chime.Entities;

namespace GDPR_Tool
{
    public partial class MainUI : Form
    {
        /// <summary>
        /// One static logger named "SqlLogger" serves every handler; each catch block logs the
        /// exception together with the name of the method that threw it.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("SqlLogger");

        #region Global Vars

        /// <summary>
        /// Holds the Expert and Seeker objects from the latest search, experts first and seekers
        /// after, which is the order the helper methods add rows to ChooseUserListBox. The
        /// selection, remove and overwrite handlers look users up here by list-box index instead of
        /// querying the database again.
        /// </summary>
        List<object> SEARCH_LIST = new List<object>();
        /// <summary>
        /// Index of the list-box row last shown in detail; -1 means nothing has been chosen since
        /// the last search. Remove and Overwrite read SEARCH_LIST at this index, and their buttons
        /// are only enabled once a selection has set it.
        /// </summary>
        int SELECTED_INDEX = -1;
        /// <summary>
        /// One Reporting object lives as long as the form; each remove or overwrite calls Start and
        /// End on it and replaces it with the object DatabaseCRUD returns, and the export writes
        /// whatever it holds at that point.
        /// </summary>
        Reporting report = new Reporting();

        #endregion
        #region Load Event Functions

        /// <summary>
        /// InitializeComponent creates the controls and hooks up their events; the search, result
        /// and action controls start disabled and stay so until DBConnectionProcedure accepts a
        /// database.
        /// </summary>
        public MainUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing happens on Load; startup work is in MainUI_Shown, which fires after the form is
        /// first displayed.
        /// </summary>
        private void MainUI_Load(object sender, EventArgs e)
        {
            //Form loads
        }

        private void MainUI_Shown(object sender, EventArgs e)
        {
            // Any failure here, from the version label through the connection attempt, ends in the
            // catch below, which tells the user and reopens the file chooser.
            try
            {
                Log.Info("MainUI opened");
                // Substring(0, 8) needs VersionNum to hold at least eight characters, and a
                // shorter value throws into the catch below; a ten-character value keeps only its
                // first eight.
                versionLabel.Text = "Version: " + (Properties.Settings.Default.VersionNum.Substring(0, 8));
                Log.Info("App version # added");

                // The literal "Default" in the saved setting means no settings.xml has been
                // accepted yet; DBConnectionProcedure replaces it only after a successful
                // connection check.
                if (Properties.Settings.Default.SettingsXML == "Default")
                {
                    Log.Info("No saved settings.xml detected");
                    // With no saved file, a modal picker receives this form and is shown centered
                    // over it; ShowDialog blocks here until the picker closes.
                    SettingsXMLPicker picker = new SettingsXMLPicker(this)
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };
                    picker.ShowDialog(this);
                }
                else
                {
                    Log.Info("settings.xml detected");
                    // Seeding the dialog's FileName puts the saved path in the same field a manual
                    // pick would fill, and it is passed on below as the file name to store.
                    getSettingsFileDialog.FileName = Properties.Settings.Default.SettingsXML;
                    // The configuration is loaded before the connection string is prepared, and
                    // both happen before DBConnectionProcedure, which reads
                    // ChimeSettings.DB.ConnectionString to show the database name.
                    XmlConfigurationManager.Initialize(Properties.Settings.Default.SettingsXML);
                    ChimeSettings.DB.GetConnectionString();

                    // The saved SettingsXMLPath is passed back as the folder, so a successful
                    // check stores the same two values again.
                    DBConnectionProcedure(true, getSettingsFileDialog.FileName, Properties.Settings.Default.SettingsXMLPath);
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                // A saved file that can no longer be read or connected with ends up here; the
                // message box is followed by the same handler the Select File button runs.
                MessageBoxEx.Show(this, "Unable to connect with the database using this file. It may have been moved or deleted. Please try again with a different file...", "Error");

                // PerformClick runs OpenFileDialogButton_Click, so the user is taken straight to
                // choosing another file.
                openFileDialogButton.PerformClick();
            }
        }
        #endregion
        #region Tool Strip Functions

        //About TOOL STRIP
        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("About tool striped clicked, opening about form");
                // The About form is modal and centered over this form; errors creating or showing
                // it are logged and reported in a message box.
                AboutForm form = new AboutForm
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to load the About form", "Error");
            }
        }
        //CHOOSE SETTINGS TOOL STRIP
        private void OpenSettingsxmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("User clicked on the choose settings button");
                // The menu entry reuses the button's handler, so both paths share the same filter,
                // starting folder and connection check.
                openFileDialogButton.PerformClick();
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to pick the settings.xml", "Error");
            }
        }
        //OPEN REPORTS FOLDER TOOL STRIP
        private void ReportsDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("User clicked on the open reports tool strip");
                // The folder is checked first, so a moved or deleted reports directory produces a
                // warning instead of starting Explorer on a missing path.
                if (Directory.Exists(Properties.Settings.Default.ReportsPath))
                {
                    // Explorer is started as a separate process with the folder as its argument;
                    // this form does not wait for it.
                    System.Diagnostics.Process.Start("explorer.exe", Properties.Settings.Default.ReportsPath);
                    Log.Info("Opened up the reports directory for the user");
                }
                else
                {
                    Log.Info("Let the user know we couldn't find the reports directory");
                    MessageBoxEx.Show(this, "Unable to find the reports directory, it may have been deleted or moved.", "Warning");
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to open the reports folder", "Error");
            }
        }
        //OPEN LOGS FOLDER TOOL STRIP
        private void LogsDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("User clicked on the open logs tool strip");
                // Same pattern as the reports entry, using the saved LogsPath.
                if (Directory.Exists(Properties.Settings.Default.LogsPath))
                {
                    System.Diagnostics.Process.Start("explorer.exe", Properties.Settings.Default.LogsPath);
                    Log.Info("Opened up the logs directory for the user");
                }
                else
                {
                    Log.Info("Let the user know we couldn't find the logs directory");
                    MessageBoxEx.Show(this, "Unable to find the logs directory, it may have been deleted or moved.", "Warning");
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to open the logs folder", "Error");
            }
        }
        // WHEN USER HOVERS OVER FILE TOOLSTRIP IT DROPS THE TOOL STRIPS
        private void FileToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // PerformClick on a top-level menu item opens its drop-down, so hovering over File
                // shows its entries without a click.
                FileToolStripMenuItem.PerformClick();
                Log.Info("User hovered over the file tool strip");
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
            }
        }

        //OPEN OPTIONS FORM TOOL STRIP
        private void reportingOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("User clicked on the options tool strip. Opening the options form");
                // The reporting and logging options open modally over this form; ShowDialog blocks
                // until they close.
                OptionsForm op = new OptionsForm
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                op.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to open the Options Manu", "Error");
            }
        }

        private void messageDeletionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("User clicked on the Bulk Delete tool strip. Opening the Bulk Delete form");
                // The bulk deletion form is modal as well, so this form stays blocked until it
                // closes.
                BulkDelete bulk = new BulkDelete
                {
                    StartPosition = FormStartPosition.CenterParent
                };
                bulk.ShowDialog(this);
            } 
            catch (Exception ex) 
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to open the Bulk Delete setup", "Error");
            }
        }
        #endregion

        #region Settings.xml / DB Connection Buttons

        //SELECT FILE BUTTON
        private void OpenFileDialogButton_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("User is now choosing a settings.xml to load");
                // Title, filter and FileName are reset on every open, so an earlier pick, or the
                // saved path seeded by MainUI_Shown, does not show up as the default name.
                getSettingsFileDialog.Title = "Select settings.xml";
                getSettingsFileDialog.Filter = "XML|*.xml";
                getSettingsFileDialog.FileName = "";
                // The previous folder is used only when one was stored and still exists; otherwise
                // the dialog chooses its own starting folder.
                if (Properties.Settings.Default.SettingsXMLPath != "Default" && Directory.Exists(Properties.Settings.Default.SettingsXMLPath))
                {
                    Log.Info("Opening path to where the previous settings.xml was stored");
                    getSettingsFileDialog.InitialDirectory = Properties.Settings.Default.SettingsXMLPath;
                }


                // CheckFileExists is the dialog's option flag, true by default, not a result; with
                // it on, the dialog itself refuses names of files that do not exist. A cancel with
                // the flag on matches neither branch and closes without a message.
                if (getSettingsFileDialog.ShowDialog() == DialogResult.OK && getSettingsFileDialog.CheckFileExists)
                {
                    Log.Info("User chose a file");
                    // The extension is compared without regard to case, so "SETTINGS.XML" is
                    // taken too.
                    if (getSettingsFileDialog.SafeFileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        Log.Info("File is an xml");
                        // Loading the chosen file and preparing its connection string come before
                        // DBConnectionProcedure, which opens the data context and reads that
                        // connection string.
                        XmlConfigurationManager.Initialize(getSettingsFileDialog.FileName);
                        ChimeSettings.DB.GetConnectionString();

                        // The folder is the full path with a backslash plus the file name cut out,
                        // so "C:\Chime\settings.xml" gives "C:\Chime". Both values are stored only
                        // if the connection check passes.
                        DBConnectionProcedure(false, getSettingsFileDialog.FileName, getSettingsFileDialog.FileName.Replace("\\" + getSettingsFileDialog.SafeFileName, ""));
                    }
                    else
                    {
                        Log.Info("File user picked is not an xml");
                        MessageBoxEx.Show(this, "The file you selected is not the settings.xml file. Please try again...", "Error");
                    }
                }
                else if (!getSettingsFileDialog.CheckFileExists)
                {
                    // This branch is reached only when the dialog's CheckFileExists option has
                    // been switched off.
                    MessageBoxEx.Show(this, "Unable to load the file you selected. Please try again...", "Error");
                    Log.Info("File the user picked does not exist");
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                // Exceptions from loading the XML or preparing the connection string end up here.
                MessageBoxEx.Show(this, "Unable to connect with the database using this file. Please try again...", "Error");
            }
        }
        
        //SETUPS DB CONNECTION AND ENABLES NAME TEXT BOX FOR USER
        public bool DBConnectionProcedure(bool fromSettings, string XMLfilename, string XMLPath)
        {
            // Returns true only when the database answers and holds at least one expert. On any
            // other outcome the user sees an error, and the saved settings and the controls are
            // left as they were.
            try
            {
                Log.Info("Starting db connection procedure");
                // The context is disposed at the end of the using block, so it lives only for this
                // one check.
                using (QMLyncDataContext context = DataExtensions.GetContext())
                {
                    // Any() only asks whether a row exists and acts as the connection test; an
                    // empty Experts table is treated the same as a failed connection.
                    if (context.Experts.Any())
                    {
                        Log.Info("Able to connect to the db");
                        // Settings are saved only after the check passes, so MainUI_Shown can
                        // reuse them on the next start.
                        Properties.Settings.Default.SettingsXML = XMLfilename;
                        Properties.Settings.Default.SettingsXMLPath = XMLPath;
                        Properties.Settings.Default.Save();
                        Log.Info("Saved settings.xml info to the settings");

                        string cString = ChimeSettings.DB.ConnectionString;
                        // The database name is the connection string's Initial Catalog (or
                        // Database), wherever it stands. For "Data Source=srv;Initial
                        // Catalog=ChimeDB" the result is "ChimeDB".
                        string dbName = new SqlConnectionStringBuilder(cString).InitialCatalog;

                        infoRichTextBox.Text = "The Chime GDPR Application has succesfully opened the settings.xml file and is now connected to the Chime database: " + dbName + " \n \n";

                        // These resets leave the form ready for a first search: entry controls on
                        // and blank, results list off and empty, action buttons off until a row is
                        // chosen. PostRunProcedure applies the same state after each remove or
                        // overwrite.
                        EnterNameButton.Enabled = true;
                        EnterNameTextBox.Enabled = true;
                        EnterNameTextBox.Text = "";
                        enterNameLabel.Enabled = true;
                        infoRichTextBox.Enabled = true;

                        chooseUserLabel.Enabled = false;
                        ChooseUserListBox.Enabled = false;
                        ChooseUserListBox.Items.Clear();

                        OverwriteButton.Enabled = false;
                        RemoveNameButton.Enabled = false;

                        // The settings label and box are shown and filled with the accepted file.
                        settingsXmlLabel.Show();
                        settingsLocationTextBox.Show();
                        settingsLocationTextBox.Text = XMLfilename;

                        Log.Info("Notified the user they were able to connect to the db and unlocked EnterNameTextBox");
                        return true;
                    }
                    else
                    {
                        Log.Info("Unable to connect to the db with file the user picked");
                        MessageBoxEx.Show(this, "Unable to connect with the database using this file. Please try again...", "Error");
                        // False here means the query ran but found no experts.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Unable to connect with the database using this file. Please try again...", "Error");
                // Failures from GetContext or the query itself, such as a bad connection string or
                // an unreachable server, end here with false.
                return false;
            }
        }

        #endregion
        #region Search User Enter Functions

        //HANDLES WHEN USER PRESSES ENTER WITH TEXTBOX INSTEAD OF WITH THE BUTTON
        private void EnterNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Pressing Enter runs the same search as the button.
                if (e.KeyCode == Keys.Enter)
                {
                    // The button's handler does the search; the text box and the button are
                    // enabled and disabled together, so Enter only searches once a database has
                    // been accepted.
                    EnterNameButton.PerformClick();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
            }
        }

        // SEARCHES THE DATABASE FOR A SELECTED NAME THE USER TYPES INTO THE ENTERNAME TEXTBOX
        private void EnterNameButton_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("EnterNameButton clicked, starting to search for user");
                // Only the exact empty string is refused; text made only of spaces is passed on to
                // the search.
                if (EnterNameTextBox.Text != "")
                {
                    Log.Info("User entered a name");
                    // Both lookups receive the raw text, and how they match it is up to
                    // DatabaseCRUD. The two calls are independent, so an agent and a guest can
                    // both match the same text.
                    var expertList = DatabaseCRUD.FindExperts(EnterNameTextBox.Text);
                    var seekerList = DatabaseCRUD.FindSeekers(EnterNameTextBox.Text);
                    Log.Info("Finished gathering experts and seekers");

                    SEARCH_LIST.Clear();
                    // With -1 stored, picking row 0 after a new search still counts as a change in
                    // ChooseUserListBox_SelectedIndexChanged, even if row 0 was the last row
                    // chosen before.
                    SELECTED_INDEX = -1;
                    /*  - this list holds all the users in a single list of objects
                     *  - because selectedValue in listBox.SelectedIndexChange is returning "", this search list holds all users, in an object list, which
                     *  we can search through for the actual info when user selects from list.
                     *  - This fixes the issues caused by re-querying the database for info using a name that maybe wasn't unique. Plus
                     *  it makes it just easier to handle everything. We still need to clear this SEARCH list each Search for user button click.
                     **/

                    SEARCH_LIST = expertList.Concat<object>(seekerList).ToList();
                    // Experts fill the first indexes of SEARCH_LIST and seekers follow, the same
                    // order in which the branches below add rows: two experts and one seeker give
                    // indexes 0 and 1 for the experts and 2 for the seeker.
                    Log.Info("All users added to the SEARCH_LIST");

                    // Only the Count of these two lists is used below; Select keeps one entry per
                    // user even when URI or Email is null, so each count equals the number of
                    // results.
                    List<string> expertNameList = expertList.Select(ex => ex.URI).ToList();
                    List<string> seekerNameList = seekerList.Select(ex => ex.Email).ToList();

                    // Each branch clears the info box and the list before filling them, so results
                    // never pile up across searches.
                    if (expertNameList.Count > 0 && seekerNameList.Count > 0)
                    {
                        Log.Info("Experts and seekers in the list");
                        chooseUserLabel.Enabled = true; ChooseUserListBox.Enabled = true;
                        infoRichTextBox.Text = "";
                        ChooseUserListBox.Items.Clear();

                        HandleExpertResults(expertNameList.Count, expertList);

                        // A blank line separates the Agent block from the Guest block in the info
                        // box.
                        infoRichTextBox.Text += "\n";

                        HandleSeekerResults(seekerNameList.Count, seekerList);
                        Log.Info("Handled results for experts and seekers. ChooseUserListBox was enabled");
                    }
                    else if (expertNameList.Count > 0)
                    {
                        Log.Info("Only experts found in the list");
                        chooseUserLabel.Enabled = true;
                        ChooseUserListBox.Enabled = true;
                        infoRichTextBox.Text = "";
                        ChooseUserListBox.Items.Clear();
                        
                        HandleExpertResults(expertNameList.Count, expertList);
                        Log.Info("Handled results for experts. ChooseUserListBox was enabled");
                    }
                    else if (seekerNameList.Count > 0)
                    {
                        Log.Info("Only seekers found in the list");
                        chooseUserLabel.Enabled = true;
                        ChooseUserListBox.Enabled = true;
                        infoRichTextBox.Text = "";
                        ChooseUserListBox.Items.Clear();

                        HandleSeekerResults(seekerNameList.Count, seekerList);
                        Log.Info("Handled results for seekers. ChooseUserListBox was enabled");
                    }
                    else
                    {
                        Log.Info("Did not find any users in the list");
                        chooseUserLabel.Enabled = false;
                        ChooseUserListBox.Enabled = false;
                        ChooseUserListBox.Items.Clear();
                        // With nothing found the list stays disabled and empty, and this message
                        // replaces any earlier text in the info box.
                        infoRichTextBox.Text = "We were unable to find any Agents or Guests in the database that match what you entered:\n";
                    }
                    // Both action buttons are turned off after every search, found or not, because
                    // SELECTED_INDEX was reset and no row of the new results has been chosen yet.
                    OverwriteButton.Enabled = false;
                    RemoveNameButton.Enabled = false;
                }
                else
                {
                    Log.Info("User did not enter a name");
                    // Nothing is cleared in this case, so an earlier result list and selection
                    // stay usable.
                    MessageBoxEx.Show(this, "Please enter a user's info before searching.", "Warning");
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Unable to complete your search. Please try again...", "Error");
            }
        }
        /* EnterNameButton_Click() Helper Functions - these both just print out the results of the found experts/seekers */
        public void HandleExpertResults(int count, IEnumerable<Chime.Entities.Expert> expertList)
        {
            try
            {
                // AppendText adds to the text already present, and the count picks singular or
                // plural: 1 gives "1 Agent ... matches", 3 gives "3 Agents ... match".
                infoRichTextBox.AppendText(string.Format("We were able to find {0} {1} in the database that {2} what you entered: \n", count,
                                            count == 1 ? "Agent" : "Agents", count == 1 ? "matches" : "match"));
                Log.Info(string.Format("Handling the Expert results for {0} {1}", count, count == 1 ? "Agent" : "Agents"));
                foreach (Chime.Entities.Expert expert in expertList)
                {
                    // Display fallback order is Email, then URI, then first and last name, then
                    // LoginName. A null field counts as empty. An expert with all of these empty adds
                    // no row.
                    if (!string.IsNullOrEmpty(expert.Email))
                    {
                        // The info box line and the list row use the same value, so the row a user
                        // clicks reads the same as its line in the info box.
                        infoRichTextBox.Text += expert.Email + "\n";
                        ChooseUserListBox.Items.Add(expert.Email);
                    }
                    else if (!string.IsNullOrEmpty(expert.URI))
                    {
                        infoRichTextBox.Text += expert.URI + "\n";
                        ChooseUserListBox.Items.Add(expert.URI);
                    }
                    else if (!string.IsNullOrEmpty(expert.FirstName) || !string.IsNullOrEmpty(expert.LastName))
                    {
                        // When only one name part is set, the other formats as empty, so FirstName
                        // "Ann" with no LastName gives "Ann " with a trailing space.
                        infoRichTextBox.Text += string.Format("{0} {1}", expert.FirstName, expert.LastName) + "\n";
                        ChooseUserListBox.Items.Add(string.Format("{0} {1}", expert.FirstName, expert.LastName));
                    }
                    else if (!string.IsNullOrEmpty(expert.LoginName))
                    {
                        infoRichTextBox.Text += expert.LoginName + "\n";
                        ChooseUserListBox.Items.Add(expert.LoginName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                // A failure partway through leaves the rows already added in place.
                MessageBoxEx.Show(this, "Unable to load the Agent List. Please try again...", "Error");
            }
        }
        public void HandleSeekerResults(int count, IEnumerable<Chime.Entities.Seeker> seekerList)
        {
            try
            {
                // Same wording as the Agent header with Guest in place of Agent: 2 gives "2 Guests
                // ... match".
                infoRichTextBox.AppendText(string.Format("We were able to find {0} {1} in the database that {2} what you entered: \n", count,
                                            count == 1 ? "Guest" : "Guests", count == 1 ? "matches" : "match"));
                Log.Info(string.Format("Handling the Seeker results for {0} {1}", count, count == 1 ? "Guest" : "Guests"));
                foreach (Chime.Entities.Seeker seeker in seekerList)
                {
                    // Display fallback order is Email, then SIP, then first and last name, then
                    // ADName. A null field counts as empty. A seeker with all of these empty adds
                    // no row.
                    if (!string.IsNullOrEmpty(seeker.Email))
                    {
                        infoRichTextBox.Text += seeker.Email + "\n";
                        ChooseUserListBox.Items.Add(seeker.Email);
                    }
                    else if (!string.IsNullOrEmpty(seeker.SIP))
                    {
                        infoRichTextBox.Text += seeker.SIP + "\n";
                        ChooseUserListBox.Items.Add(seeker.SIP);
                    }
                    else if (!string.IsNullOrEmpty(seeker.FirstName) || !string.IsNullOrEmpty(seeker.LastName))
                    {
                        infoRichTextBox.Text += string.Format("{0} {1}", seeker.FirstName, seeker.LastName) + "\n";
                        ChooseUserListBox.Items.Add(string.Format("{0} {1}", seeker.FirstName, seeker.LastName));
                    }
                    else if (!string.IsNullOrEmpty(seeker.ADName))
                    {
                        infoRichTextBox.Text += seeker.ADName + "\n";
                        ChooseUserListBox.Items.Add(seeker.ADName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Unable to load the Guest list. Please try again...", "Error");
            }
        }

        #endregion
        #region Chosen Name Picked Functions

        //USED TO UPDATE THE INFOTEXTBOX ON THE RIGHT WHEN USER PICKS A NAME FROM THE OPTION ON LEFT
        private void ChooseUserListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Items.Clear during a new search or in PostRunProcedure can raise this event with
                // no selected item, which the null check skips. The index check ignores a repeat
                // event for the row already shown, so details are not appended twice.
                if (ChooseUserListBox.SelectedItem != null && SELECTED_INDEX != ChooseUserListBox.SelectedIndex)
                {
                    infoRichTextBox.AppendText("\nYou have selected: ");
                    // The list-box index is used directly as the SEARCH_LIST index, which relies
                    // on rows having been added in SEARCH_LIST order.
                    SELECTED_INDEX = ChooseUserListBox.SelectedIndex;
                    Log.Info("User selected a user of index: " + SELECTED_INDEX);
                    object chimeUser = SEARCH_LIST[SELECTED_INDEX];
                    // Anything that is not an Expert is cast to Seeker; SEARCH_LIST is only ever
                    // filled by the search handler, with experts and seekers.
                    if (chimeUser is Chime.Entities.Expert)
                    {
                        infoRichTextBox.AppendText("\nFirst Name: " + ((Expert)chimeUser).FirstName);
                        infoRichTextBox.AppendText("\nLast Name: " + ((Expert)chimeUser).LastName);
                        // IsAdmin picks between the two role labels for agents, while guests
                        // always get the fixed Guest/Seeker label.
                        infoRichTextBox.AppendText(string.Format("\nUser Role: {0}", ((Expert)chimeUser).IsAdmin ? "Chime Admin" : "Chime User"));
                        infoRichTextBox.AppendText("\nEmail: " + ((Expert)chimeUser).Email);
                        infoRichTextBox.AppendText("\nURI: " + ((Expert)chimeUser).URI + "\n");
                        Log.Info("The selected user is an expert. Printing out their info in rich text box for user to see their info");
                    }
                    else
                    {
                        infoRichTextBox.AppendText("\nFirst Name: " + ((Seeker)chimeUser).FirstName);
                        infoRichTextBox.AppendText("\nLast Name: " + ((Seeker)chimeUser).LastName);
                        infoRichTextBox.AppendText("\nUser Role: Guest/Seeker");
                        infoRichTextBox.AppendText("\nEmail: " + ((Seeker)chimeUser).Email);
                        infoRichTextBox.AppendText("\nSIP: " + ((Seeker)chimeUser).SIP + "\n");
                        Log.Info("The selected user is a seeker. Printing out their info in rich text box for user to see their info");
                    }
                    //Enables the OverwriteButton and RemoveNameButton buttons now that the user has found and selected their person in the info rich textbox, and user list box
                    OverwriteButton.Enabled = true;
                    RemoveNameButton.Enabled = true;
                    Log.Info("Enabling Overwrite and Remove buttons");
                    // Moving the caret to the end and scrolling keeps the newest details in view,
                    // since each selection adds its lines below what is already there.
                    infoRichTextBox.SelectionStart = infoRichTextBox.Text.Length;
                    infoRichTextBox.ScrollToCaret();
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Unable to provide information about the user you selected. Please try again...", "Error");
            }
        }
        #endregion
        #region Remove/Overwrite Functions

        private void RemoveNameButton_Click(object sender, EventArgs e)
        {
            Log.Info("User seleted the Remove button");
            // This lookup relies on the button being enabled only after a row was chosen, when
            // SELECTED_INDEX points into SEARCH_LIST.
            object chimeUser = SEARCH_LIST[SELECTED_INDEX];
            // The display name joins FirstName and LastName with a space; it appears in the prompt
            // and in the result line, and becomes part of the report file name.
            string name = chimeUser is Expert
                ? ((Expert) chimeUser).FirstName + " " + ((Expert) chimeUser).LastName
                : ((Seeker) chimeUser).FirstName + " " + ((Seeker) chimeUser).LastName;

            // Start runs before the confirmation, so it also runs when the user then answers No;
            // End is called only on the Yes path.
            report.Start();

            DialogResult userAction =
                MessageBoxEx.Show(
                    this,
                    "This option will redact all information in Chime about the user you are performing this action on. Their name, email, login name, etc.. will all be removed from Chime, and any chats that they were in will have their messages redacted and any chat information and meta data will be deleted" +
                    "\n\nAre you sure you want to remove the data for " + name + "\nThis action cannot be reverted once completed"
                    , RemoveNameButton.Text, MessageBoxButtons.YesNo);
            Log.Info("Prompted the user about what this button does, waiting for response...");
            if (userAction == DialogResult.Yes)
            {
                // Removal and export sit in separate try blocks, so a failed removal is reported
                // and the export step below still runs.
                try
                {
                    Log.Info("User chose to continue with the delete");
                    if (chimeUser is Expert)
                    {
                        Log.Info("Selected Chime user is an expert. Running remove procedure for expert");
                        int expertID = ((Expert)chimeUser).ExpertID;
                        // The returned Reporting object replaces the field and is what the export
                        // writes; if the call throws, the field keeps the object Start was called
                        // on.
                        report = DatabaseCRUD.RemoveExpertData(expertID, report);
                        Log.Info("Finished removing the expert, moving to post-run procedure");
                        infoRichTextBox.AppendText(string.Format("\n{0} has been successfully removed from the Chime Database", name));
                        // PostRunProcedure runs only after a successful removal; on failure the
                        // list, selection and buttons stay as they were, so the action can be
                        // tried again.
                        PostRunProcedure();
                    }
                    else
                    {
                        Log.Info("Selected Chime user is a seeker. Running remove procedure for seekers");
                        int seekerID = ((Seeker)chimeUser).SeekerID;
                        report = DatabaseCRUD.RemoveSeekerData(seekerID, report);
                        Log.Info("Finished removing the seeker, moving to post-run procedure");
                        infoRichTextBox.AppendText(string.Format("\n{0} has been successfully removed from the Chime Database", name));
                        PostRunProcedure();
                    }

                }
                catch (Exception ex)
                {
                    Log.Error("Exception in " + ex.TargetSite.Name, ex);
                    MessageBoxEx.Show(this, "Something went wrong when trying to remove this user's data. Please try again...", "Error");
                }

                try
                {
                    //Gets the total time it took the report, and overwrite/remove procedure to run
                    report.End();

                    Log.Info("Timer finished");
                    // With GenerateReports on, the report goes straight to ReportsPath without
                    // asking; the first argument is true here and false in the overwrite handler.
                    if (Properties.Settings.Default.GenerateReports)
                    {
                        // The file name is "GDPR_Report_", the user's display name, then the
                        // current time in the pattern _yyyy_MM_dd_HHmm (year, month, day, then
                        // hour and minute), then ".csv".
                        report.ExportToCSV(true, Properties.Settings.Default.ReportsPath + "\\GDPR_Report_" + name + DateTime.Now.ToString("_yyyy_MM_dd_HHmm") + ".csv");
                    }
                    else
                    {
                        // Without automatic reports the user is asked once; answering No discards
                        // the report, as the prompt warns.
                        DialogResult export =
                        MessageBoxEx.Show(
                            this,
                            "Would you like to export a csv report of the User Removal you just performed? \nNote: if you choose not to export it at this time, you will not have another chance to access this data."
                            , "Export to CSV?"
                            , MessageBoxButtons.YesNo);
                        Log.Info("Starting the export report process. Prompted user if they want to export");
                        if (export == DialogResult.Yes)
                        {
                            Log.Info("User selected to export report");
                            saveReportFileDialog.Filter = "CSV|*.csv";
                            // The suggested name uses the same prefix, name and timestamp pattern
                            // as the automatic report.
                            saveReportFileDialog.FileName = "GDPR_Report_" + name + DateTime.Now.ToString("_yyyy_MM_dd_HHmm");
                            bool check = false;
                            // The loop ends when an export succeeds or when the user answers No to
                            // choosing again; a Yes reopens the save dialog.
                            while (!check)
                            {
                                Log.Info("Prompting user to pick save location");
                                DialogResult result = saveReportFileDialog.ShowDialog();
                                // CheckPathExists is the dialog's option flag, true by default, so
                                // the dialog itself rejects missing folders; the last branch below
                                // is reached only with that option off.
                                if (result == DialogResult.OK && saveReportFileDialog.CheckPathExists)
                                {
                                    // If ExportToCSV throws, control leaves the loop for the catch
                                    // below and the error is shown.
                                    report.ExportToCSV(true, saveReportFileDialog.FileName);
                                    check = true;
                                    Log.Info("Just exported to csv");
                                }
                                else if (result != DialogResult.OK)
                                {
                                    Log.Info("User canceled saving the file");
                                    DialogResult leave =
                                    MessageBoxEx.Show(
                                        this,
                                        "It seems that you canceled while choosing your file location. Would you like to choose the path again?"
                                        , "Export to CSV?"
                                        , MessageBoxButtons.YesNo);
                                    // No ends the loop, and the report is then not saved.
                                    if (leave == DialogResult.No)
                                    {
                                        Log.Info("User canceled saving report and does not want to continue");
                                        break;
                                    }
                                    Log.Info("Relooping");
                                }
                                else
                                {
                                    Log.Info("Something went wrong when user tried to pick file");
                                    DialogResult leave =
                                        MessageBoxEx.Show(
                                            this,
                                            "Something went wrong when trying to save your file. Would you like to choose the path again?"
                                            , "Export to CSV?"
                                            , MessageBoxButtons.YesNo);
                                    if (leave == DialogResult.No)
                                    {
                                        Log.Info("User canceled saving report and does not want to continue");
                                        break;
                                    }
                                    Log.Info("Relooping");
                                }
                            }
                        }
                        else
                        {
                            Log.Info("User does not want to export report");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from End or the export, including writing the file, are shown here;
                    // any database change has already happened by then.
                    Log.Error("Exception in " + ex.TargetSite.Name, ex);
                    MessageBoxEx.Show(this, "Something went wrong when trying to export the report", "Error");
                }
            }
            else
            {
                Log.Info("User canceled the delete process");
            }
        }
        private void OverwriteButton_Click(object sender, EventArgs e)
        {
            // Same flow as RemoveNameButton_Click, but it calls DatabaseCRUD's overwrite methods
            // and passes false as ExportToCSV's first argument.
            Log.Info("User seleted the Overwrite button");
            // Reads the chosen user the same way as the remove handler, relying on a selection
            // having enabled the button.
            object chimeUser = SEARCH_LIST[SELECTED_INDEX];
            string name = chimeUser is Expert
                ? ((Expert)chimeUser).FirstName + " " + ((Expert)chimeUser).LastName
                : ((Seeker)chimeUser).FirstName + " " + ((Seeker)chimeUser).LastName;
            
            // As in removal, Start runs before the prompt and End only after a Yes.
            report.Start();

            DialogResult userAction =
                MessageBoxEx.Show(
                    this,
                    "This option will redact all contact information in Chime about the user you are performing this action on. Their name, email, login name, etc.." + 
                    "will all be removed from Chime, and any chats that they werein will have their names redacted and any chat information and meta data will be deleted" + 
                    "\n\nAre you sure you want to overwrite the data for " + name + "\nThis action cannot be reverted once completed"
                    , OverwriteButton.Text, MessageBoxButtons.YesNo);

            Log.Info("Prompted the user about what this button does, waiting for response...");
            if (userAction == DialogResult.Yes)
            {
                try
                {
                    Log.Info("User chose to continue with the delete");
                    if(chimeUser is Expert)
                    {
                        Log.Info("Selected Chime user is an expert. Running overwrite procedure for expert");
                        int expertID = ((Expert)chimeUser).ExpertID;
                        // The returned Reporting object becomes the field that the export below
                        // writes.
                        report = DatabaseCRUD.OverwriteExpertData(expertID, report);
                        Log.Info("Finished overwriting the expert, moving to post-run procedure");
                        infoRichTextBox.AppendText(string.Format("\n{0} has had their name overwitten from the Chime Database", name));
                        // The form is reset only after a successful overwrite; on failure the
                        // selection stays, so the user can try again.
                        PostRunProcedure();
                    }
                    else
                    {
                        Log.Info("Selected Chime user is a seeker. Running overwrite procedure for seekers");
                        int seekerID = ((Seeker)chimeUser).SeekerID;
                        report = DatabaseCRUD.OverwriteSeekerData(seekerID, report);
                        Log.Info("Finished overwriting the seeker, moving to post-run procedure");
                        infoRichTextBox.AppendText(string.Format("\n{0} has succesfully been overwitten from the Chime Database", name));
                        PostRunProcedure();
                    }

                }
                catch (Exception ex)
                {
                    Log.Error("Exception in " + ex.TargetSite.Name, ex);
                    MessageBoxEx.Show(this, "Something went wrong when trying to overwrite this user's data. Please try again...", "Error");
                }

                // This export block runs whether or not the overwrite above succeeded.
                try
                {
                    //Gets the total time it took the report, and overwrite/remove procedure to run
                    report.End();

                    Log.Info("Timer finished");
                    if (Properties.Settings.Default.GenerateReports)
                    {
                        // Same path pattern as removal; false is passed where the removal handler
                        // passes true.
                        report.ExportToCSV(false, Properties.Settings.Default.ReportsPath + "\\GDPR_Report_" + name + DateTime.Now.ToString("_yyyy_MM_dd_HHmm") + ".csv");
                    }
                    else
                    {
                        DialogResult export =
                        MessageBoxEx.Show(
                            this,
                            "Would you like to export a csv report of the User Overwrite you just performed? \nNote: if you choose not to export it at this time, you will not have another chance to access this data"
                            , "Export to CSV?"
                            , MessageBoxButtons.YesNo);
                        Log.Info("Starting the export report process. Prompted user if they want to export");
                        if (export == DialogResult.Yes)
                        {
                            Log.Info("User selected to export report");
                            saveReportFileDialog.Filter = "CSV|*.csv";
                            saveReportFileDialog.FileName = "GDPR_Report_" + name + DateTime.Now.ToString("_yyyy_MM_dd_HHmm");
                            bool check = false;
                            // Keeps reopening the save dialog until the export succeeds or the
                            // user answers No.
                            while (!check)
                            {
                                Log.Info("Prompting user to pick save location");
                                DialogResult result = saveReportFileDialog.ShowDialog();
                                if (result == DialogResult.OK && saveReportFileDialog.CheckPathExists)
                                {
                                    report.ExportToCSV(false, saveReportFileDialog.FileName);
                                    check = true;
                                    Log.Info("Just exported to csv");
                                }
                                else if (result != DialogResult.OK)
                                {
                                    Log.Info("User canceled saving the file");
                                    DialogResult leave =
                                    MessageBoxEx.Show(
                                        this,
                                        "It seems that you canceled while choosing your file location. Would you like to choose the path again?"
                                        , "Export to CSV?"
                                        , MessageBoxButtons.YesNo);
                                    if (leave == DialogResult.No)
                                    {
                                        Log.Info("User canceled saving report and does not want to continue");
                                        break;
                                    }
                                    Log.Info("Relooping");
                                }
                                else
                                {
                                    Log.Info("Something went wrong when user tried to pick file");
                                    // Reached with OK while CheckPathExists is switched off; the
                                    // wording differs from the removal handler's, but the choice
                                    // offered is the same.
                                    DialogResult leave =
                                        MessageBoxEx.Show(
                                            this,
                                            "The file path that you chose does not seem to exist. Would you like to choose the path again?"
                                            , "Export to CSV?"
                                            , MessageBoxButtons.YesNo);
                                    if(leave == DialogResult.No)
                                    {
                                        Log.Info("User canceled saving report and does not want to continue");
                                        break;
                                    }
                                    Log.Info("Relooping");
                                }
                            }
                        }
                        else
                        {
                            Log.Info("User does not want to export report");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Exception in " + ex.TargetSite.Name, ex);
                    MessageBoxEx.Show(this, "Something went wrong when trying to export the report", "Error");
                }
            }
            else
            {
                Log.Info("User canceled the overwrite process");
            }
        }
        //Resets the form to the state it needs to be before the user can search for the next user to perform a remove on
        private void PostRunProcedure()
        {
            // SEARCH_LIST and SELECTED_INDEX are left as they are, but the emptied, disabled list
            // and the disabled action buttons keep them out of reach until the next search resets
            // them.
            try
            {
                Log.Info("Starting post run procedure");
                // The info box text is kept, so the success line just appended stays visible.
                infoRichTextBox.ScrollToCaret();
                EnterNameButton.Enabled = true;
                EnterNameTextBox.Enabled = true;
                EnterNameTextBox.Text = "";
                enterNameLabel.Enabled = true;
                infoRichTextBox.Enabled = true;

                chooseUserLabel.Enabled = false;
                ChooseUserListBox.Enabled = false;
                // Clearing the items can raise SelectedIndexChanged, and the null check in that
                // handler ignores it.
                ChooseUserListBox.Items.Clear();

                OverwriteButton.Enabled = false;
                RemoveNameButton.Enabled = false;
                Log.Info("Finished resetting the app using the post run proceduere");
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                MessageBoxEx.Show(this, "Something went wrong when trying to prepare the app for additional user editing", "Error");
            }
        }
        #endregion

        private void MainUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A line of dashes closes each session's entries in the log.
            Log.Info("User closed the app \n" + Environment.NewLine + "------------------------------------------------------------------------------------------------------------------------------------------");
        }
    }
}
