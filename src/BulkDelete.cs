/*
 * A Windows Forms dialog that lets the user set a retention period in days and two flags, saves
 * them to application settings, and runs a time-based bulk deletion of chat sessions on demand.
 * The form keeps its own copies of the three settings in fields that the control event handlers
 * update. Those copies reach the settings store only when SaveChanges runs, either from OK or just
 * before a bulk delete. A bulk delete shows an in-progress overlay and asks for confirmation. It
 * brackets the database call with Start and End on a Reporting object, then writes a CSV report,
 * either automatically to the configured folder or through a save dialog the user may retry.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using log4net;

namespace GDPR_Tool
{
    public class BulkDelete : Form
    {
        /// <summary>
        /// Every handler in this form logs its caught exceptions through this named logger instead
        /// of letting them reach the message loop.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("SqlLogger");
        /// <summary>
        /// These three fields hold pending edits from the controls. Settings stay unchanged until
        /// SaveChanges copies them over.
        /// </summary>
        private Boolean EXTERNAL_DELETE;
        private Boolean META_DATA;
        private int RETENTION_DAYS;
        /// <summary>
        /// This is replaced by the object that RemoveDataTimeBased returns, so End and the exports
        /// act on that returned instance.
        /// </summary>
        private Reporting report = new Reporting();
        public BulkDelete()
        {
            try
            {
                // This must run first, because every control used below is null until the designer
                // code creates it.
                InitializeComponent();

                RETENTION_DAYS = Properties.Settings.Default.RetentionDays;
                // Setting Value raises ValueChanged, which writes the same number back to
                // RETENTION_DAYS. A stored value outside the designer range of 1 to 1000 makes
                // NumericUpDown throw, so the checkbox and overlay setup below is skipped.
                RetentionDaysUpDown.Value = RETENTION_DAYS;

                EXTERNAL_DELETE = Properties.Settings.Default.ExternalDelete;
                ExternalDeleteCheckbox.Checked = EXTERNAL_DELETE;

                META_DATA = Properties.Settings.Default.KeepMetaData;
                metaDataCheckBox.Checked = META_DATA;

                // The designer leaves the overlay visible, so it must be hidden here or it would
                // cover the last-run labels.
                SetOverlay(false);
                Updatelabels();
            }
            catch (Exception e)
            {
                Log.Error("Exception in " + e.TargetSite.Name, e);
                Console.WriteLine("Exception in " + e.TargetSite.Name, e);
            }
        }

        private void BulkDeleteButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetOverlay(true);
                if (MessageBoxEx.Show(this, "This action will delete all chat sessions from before the retention preiod that you selected. This actionis permanant and this action cannot be reversed. Would you still like to perform this action?", "Warning, would you like to delete?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Log.Info("User Selected yes");
                    // The delete reads RetentionDays from settings, not from the field, so unsaved
                    // control edits must be written first or the old period would be used.
                    SaveChanges();
                    Log.Info("need to save changes to fields incase they changed something but forgot to save");

                    // record the event to report
                    report.Start();

                    // run the bulk delete
                    report = DatabaseCRUD.RemoveDataTimeBased(Properties.Settings.Default.RetentionDays, report);

                    // Export failures are caught here with their own message. The deletion has
                    // already happened by then, and the overlay and labels are still reset
                    // afterwards.
                    try
                    {
                        // finish the recording
                        report.End();

                        Log.Info("Timer finished");
                        // When automatic reports are on, the CSV goes straight to ReportsPath
                        // without prompting.
                        if (Properties.Settings.Default.GenerateReports)
                        { // user wants to generate reports in the configured reports folder
                            // The file name holds year, month, day, hour and minutes. The prefix
                            // ends with "_" and the format starts with "_", giving a double
                            // underscore.
                            report.ExportBulkToCSV(Properties.Settings.Default.ReportsPath + "\\GDPR_Bulk_Delete_Report_" + DateTime.Now.ToString("_yyyy_MM_dd_HHmm") + ".csv");
                            Log.Info("Just exported to csv");
                        }
                        else
                        { // tell the user report generation is off and ask if they would still like to export
                            DialogResult export = MessageBoxEx.Show(this, "Would you like to export a csv report of the Bulk Delete you just performed? \nNote: if you choose not to export it at this time, you will not have another chance to access this data.", "Export to CSV?", MessageBoxButtons.YesNo);
                            Log.Info("Starting the export report process. Prompted user if they want to export");
                            if (export == DialogResult.Yes)
                            { // user wants to export to csv
                                Log.Info("User selected to export report");
                                saveReportFileDialog.Filter = "CSV|*.csv";
                                // The suggested name is the same pattern as the automatic report
                                // but without the folder or the .csv suffix.
                                saveReportFileDialog.FileName = "GDPR_Bulk_Delete_Report_" + DateTime.Now.ToString("_yyyy_MM_dd_HHmm");

                                // The loop ends only when an export succeeds and sets this flag,
                                // or when the user answers No in one of the retry prompts.
                                bool loop = false;

                                while (!loop) // loop so if we mess up tell the user and let them try again.
                                {
                                    Log.Info("Prompting user to pick save location");
                                    DialogResult saveCSV = saveReportFileDialog.ShowDialog();

                                    // The second condition reads the dialog's CheckPathExists
                                    // option, so the final else branch runs only for an OK result
                                    // while that option is false.
                                    if (saveCSV == DialogResult.OK && saveReportFileDialog.CheckPathExists)
                                    { // user success
                                        report.ExportBulkToCSV(saveReportFileDialog.FileName);
                                        loop = true;

                                        Log.Info("Just exported to csv");
                                    }
                                    else if (saveCSV != DialogResult.OK)
                                    { // user canceled
                                        Log.Info("User canceled saving the file");
                                        // Answering Yes falls through and shows the save dialog
                                        // again. Answering No leaves the loop with no report
                                        // written.
                                        if (MessageBoxEx.Show(this, "It seems that you canceled while choosing your file location. Would you like to choose the path again?", "Export to CSV?", MessageBoxButtons.YesNo) == DialogResult.No)
                                        {
                                            Log.Info("User canceled saving report and does not want to continue");
                                            break;
                                        }
                                        Log.Info("Relooping");
                                    }
                                    else
                                    { // something went wrong
                                        Log.Info("Something went wrong when user tried to pick file");
                                        if (MessageBoxEx.Show(this, "Something went wrong when trying to save your file. Would you like to choose the path again?", "Export to CSV?", MessageBoxButtons.YesNo) == DialogResult.No)
                                        {
                                            Log.Info("User canceled saving report and does not want to continue");
                                            break;
                                        }
                                        Log.Info("Relooping");
                                    }
                                }
                            }
                            else
                            { // user does not want to generate reports
                                Log.Info("User does not want to export report");
                            }
                        }


                    }
                    catch (Exception exp)
                    {
                        Log.Error("Exception in " + exp.TargetSite.Name, exp);
                        MessageBoxEx.Show(this, "Something went wrong when trying to export the report", "Error");
                    }
                }
                SetOverlay(false);
                Updatelabels();
            }
            catch (Exception exp)
            {
                // The outer catch hides the overlay but does not refresh the labels, unlike the
                // normal path.
                Log.Error("Exception in " + exp.TargetSite.Name, exp);
                Console.WriteLine("Exception in " + exp.TargetSite.Name, exp);
                SetOverlay(false);
                MessageBoxEx.Show(this, "Something went wrong when trying to run the bulk delete. Please try again...", "Error");
            }
        }

        /// <summary>
        /// Closing here skips SaveChanges, so control edits are discarded unless a bulk delete in
        /// this session already saved them.
        /// </summary>
        private void exitButton_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exp)
            {
                Log.Error("Exception in " + exp.TargetSite.Name, exp);
                Console.WriteLine("Exception in " + exp.TargetSite.Name, exp);
            }
        }

        /// <summary>
        /// SaveChanges swallows its own exceptions, so Close still runs if saving fails.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                SaveChanges();
                Close();
            }
            catch (Exception exp)
            {
                Log.Error("Exception in " + exp.TargetSite.Name, exp);
                Console.WriteLine("Exception in " + exp.TargetSite.Name, exp);
            }
        }

        private void RetentionDaysUpDown_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast cannot lose range, because the designer limits the control to whole
                // days from 1 to 1000.
                RETENTION_DAYS = (int)RetentionDaysUpDown.Value;
            }
            catch (Exception exp)
            {
                Log.Error("Exception in " + exp.TargetSite.Name, exp);
                Console.WriteLine("Exception in " + exp.TargetSite.Name, exp);
            }
        }

        private void ExternalDeleteCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The checkbox handlers only update the pending field, just like the retention
                // handler.
                EXTERNAL_DELETE = ExternalDeleteCheckbox.Checked;
            }
            catch (Exception exp)
            {
                Log.Error("Exception in " + exp.TargetSite.Name, exp);
                Console.WriteLine("Exception in " + exp.TargetSite.Name, exp);
            }
        }

        private void metaDataCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                META_DATA = metaDataCheckBox.Checked;
            }
            catch (Exception exp)
            {
                Log.Error("Exception in " + exp.TargetSite.Name, exp);
                Console.WriteLine("Exception in " + exp.TargetSite.Name, exp);
            }
        }

        /// <summary>
        /// The three labels show the last-run values stored in settings. They are called after
        /// construction and after each bulk delete attempt so they pick up anything written during
        /// the run.
        /// </summary>
        private void Updatelabels()
        {
            try
            {
                lastRunLabel.Text = "Last date run: " + Properties.Settings.Default.LastDateRun;
                retentionPeriodLabel.Text = "Retention period of last run: " + Properties.Settings.Default.LastRetention;
                chatsRemovedLabel.Text = "Chat sessions modified last run: " + Properties.Settings.Default.LastChatsRemoved;
            }
            catch (Exception e)
            {
                Log.Error("Exception in " + e.TargetSite.Name, e);
                Console.WriteLine("Exception in " + e.TargetSite.Name, e);
            }
        }

        /// <summary>
        /// Copies the pending fields into settings and persists them with Save. Any exception is
        /// logged, and the caller carries on regardless.
        /// </summary>
        private void SaveChanges()
        {
            try
            {
                Properties.Settings.Default.RetentionDays = RETENTION_DAYS;
                Properties.Settings.Default.ExternalDelete = EXTERNAL_DELETE;
                Properties.Settings.Default.KeepMetaData = META_DATA;


                Properties.Settings.Default.Save();
                Log.Info("Saved changes to retention day and external delete");
            }
            catch (Exception e)
            {
                Log.Error("Exception in " + e.TargetSite.Name, e);
                Console.WriteLine("Exception in " + e.TargetSite.Name, e);
            }
        }

        /// <summary>
        /// The label sits inside the group box. Both are toggled so the message and its green
        /// background always appear and disappear together.
        /// </summary>
        private void SetOverlay(bool on)
        {
            InProgressGroupBox.Visible = on;
            InProgresLabel.Visible = on;
        }

        #region Designer Items

        /// <summary>
        /// This is disposed in Dispose along with any components registered in it.
        /// </summary>
        private IContainer components = null;
        private NumericUpDown RetentionDaysUpDown;
        private Button BulkDeleteButton;
        private Label ExplinationLabel;
        private Label ChatRetentionLabel;
        private Button exitButton;
        private Button okButton;
        private CheckBox ExternalDeleteCheckbox;
        private Label lastRunLabel;
        private Label retentionPeriodLabel;
        private Label chatsRemovedLabel;
        private Label externalDeleteLabel;
        private SaveFileDialog saveReportFileDialog;
        private CheckBox metaDataCheckBox;
        private GroupBox InProgressGroupBox;
        private Label InProgresLabel;

        /// <summary>
        /// This follows the standard Form disposal pattern. The container is released only on
        /// explicit disposal, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds and places every control and wires the event handlers the fields depend on.
        /// InProgressGroupBox is added to Controls first, which puts it at the top of the z-order
        /// so it overlays the last-run labels when visible.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BulkDelete));
            this.RetentionDaysUpDown = new NumericUpDown();
            this.BulkDeleteButton = new Button();
            this.ExplinationLabel = new Label();
            this.ChatRetentionLabel = new Label();
            this.exitButton = new Button();
            this.okButton = new Button();
            this.ExternalDeleteCheckbox = new CheckBox();
            this.lastRunLabel = new Label();
            this.retentionPeriodLabel = new Label();
            this.chatsRemovedLabel = new Label();
            this.externalDeleteLabel = new Label();
            this.saveReportFileDialog = new SaveFileDialog();
            this.metaDataCheckBox = new CheckBox();
            this.InProgressGroupBox = new GroupBox();
            this.InProgresLabel = new Label();
            ((ISupportInitialize)(this.RetentionDaysUpDown)).BeginInit();
            this.InProgressGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // RetentionDaysUpDown
            // 
            this.RetentionDaysUpDown.Location = new Point(175, 102);
            this.RetentionDaysUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.RetentionDaysUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.RetentionDaysUpDown.Name = "RetentionDaysUpDown";
            this.RetentionDaysUpDown.Size = new Size(58, 20);
            this.RetentionDaysUpDown.TabIndex = 0;
            this.RetentionDaysUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.RetentionDaysUpDown.ValueChanged += new EventHandler(this.RetentionDaysUpDown_ValueChanged);
            // 
            // BulkDeleteButton
            // 
            this.BulkDeleteButton.Location = new Point(249, 99);
            this.BulkDeleteButton.Name = "BulkDeleteButton";
            this.BulkDeleteButton.Size = new Size(84, 23);
            this.BulkDeleteButton.TabIndex = 1;
            this.BulkDeleteButton.Text = "Run Now...";
            this.BulkDeleteButton.UseVisualStyleBackColor = true;
            this.BulkDeleteButton.Click += new EventHandler(this.BulkDeleteButton_Click);
            // 
            // ExplinationLabel
            // 
            this.ExplinationLabel.Location = new Point(22, 9);
            this.ExplinationLabel.Name = "ExplinationLabel";
            this.ExplinationLabel.Size = new Size(450, 87);
            this.ExplinationLabel.TabIndex = 2;
            this.ExplinationLabel.Text = resources.GetString("ExplinationLabel.Text");
            // 
            // ChatRetentionLabel
            // 
            this.ChatRetentionLabel.AutoSize = true;
            this.ChatRetentionLabel.Location = new Point(22, 104);
            this.ChatRetentionLabel.Name = "ChatRetentionLabel";
            this.ChatRetentionLabel.Size = new Size(147, 13);
            this.ChatRetentionLabel.TabIndex = 3;
            this.ChatRetentionLabel.Text = "Chat Retention Length (Days)";
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.exitButton.DialogResult = DialogResult.Cancel;
            this.exitButton.Location = new Point(331, 320);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new Size(75, 23);
            this.exitButton.TabIndex = 28;
            this.exitButton.Text = "&Cancel";
            this.exitButton.Click += new EventHandler(this.exitButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okButton.DialogResult = DialogResult.Cancel;
            this.okButton.Location = new Point(412, 320);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 27;
            this.okButton.Text = "&OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // ExternalDeleteCheckbox
            // 
            this.ExternalDeleteCheckbox.AutoSize = true;
            this.ExternalDeleteCheckbox.Location = new Point(25, 298);
            this.ExternalDeleteCheckbox.Name = "ExternalDeleteCheckbox";
            this.ExternalDeleteCheckbox.Size = new Size(276, 17);
            this.ExternalDeleteCheckbox.TabIndex = 29;
            this.ExternalDeleteCheckbox.Text = "Enable deletion via external command line arguments\r\n";
            this.ExternalDeleteCheckbox.UseVisualStyleBackColor = true;
            this.ExternalDeleteCheckbox.CheckedChanged += new EventHandler(this.ExternalDeleteCheckbox_CheckedChanged);
            // 
            // lastRunLabel
            // 
            this.lastRunLabel.Location = new Point(22, 133);
            this.lastRunLabel.Name = "lastRunLabel";
            this.lastRunLabel.Size = new Size(302, 20);
            this.lastRunLabel.TabIndex = 30;
            this.lastRunLabel.Text = "Last date run:";
            // 
            // retentionPeriodLabel
            // 
            this.retentionPeriodLabel.Location = new Point(22, 153);
            this.retentionPeriodLabel.Name = "retentionPeriodLabel";
            this.retentionPeriodLabel.Size = new Size(302, 20);
            this.retentionPeriodLabel.TabIndex = 31;
            this.retentionPeriodLabel.Text = "Retention period of last run:";
            // 
            // chatsRemovedLabel
            // 
            this.chatsRemovedLabel.Location = new Point(22, 173);
            this.chatsRemovedLabel.Name = "chatsRemovedLabel";
            this.chatsRemovedLabel.Size = new Size(302, 20);
            this.chatsRemovedLabel.TabIndex = 32;
            this.chatsRemovedLabel.Text = "Chat sessions modified last run:";
            // 
            // externalDeleteLabel
            // 
            this.externalDeleteLabel.Location = new Point(22, 204);
            this.externalDeleteLabel.Name = "externalDeleteLabel";
            this.externalDeleteLabel.Size = new Size(450, 64);
            this.externalDeleteLabel.TabIndex = 33;
            this.externalDeleteLabel.Text = resources.GetString("externalDeleteLabel.Text");
            // 
            // metaDataCheckBox
            // 
            this.metaDataCheckBox.Checked = true;
            this.metaDataCheckBox.CheckState = CheckState.Checked;
            this.metaDataCheckBox.Location = new Point(25, 275);
            this.metaDataCheckBox.Name = "metaDataCheckBox";
            this.metaDataCheckBox.Size = new Size(293, 17);
            this.metaDataCheckBox.TabIndex = 34;
            this.metaDataCheckBox.Text = "Keep essential MetaData for charts and metrics reporting\r\n\r\n";
            this.metaDataCheckBox.UseVisualStyleBackColor = true;
            this.metaDataCheckBox.CheckedChanged += new EventHandler(this.metaDataCheckBox_CheckedChanged);
            // 
            // InProgressGroupBox
            // 
            this.InProgressGroupBox.BackColor = Color.MediumSeaGreen;
            this.InProgressGroupBox.Controls.Add(this.InProgresLabel);
            this.InProgressGroupBox.Location = new Point(12, 128);
            this.InProgressGroupBox.Name = "InProgressGroupBox";
            this.InProgressGroupBox.Size = new Size(475, 65);
            this.InProgressGroupBox.TabIndex = 35;
            this.InProgressGroupBox.TabStop = false;
            // 
            // InProgresLabel
            // 
            this.InProgresLabel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.InProgresLabel.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.InProgresLabel.Location = new Point(31, 23);
            this.InProgresLabel.Name = "InProgresLabel";
            this.InProgresLabel.Size = new Size(413, 27);
            this.InProgresLabel.TabIndex = 0;
            this.InProgresLabel.Text = "Bulk Message Delete is in Progress, Please Wait";
            // 
            // BulkDelete
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(499, 355);
            this.Controls.Add(this.InProgressGroupBox);
            this.Controls.Add(this.metaDataCheckBox);
            this.Controls.Add(this.externalDeleteLabel);
            this.Controls.Add(this.chatsRemovedLabel);
            this.Controls.Add(this.retentionPeriodLabel);
            this.Controls.Add(this.lastRunLabel);
            this.Controls.Add(this.ExternalDeleteCheckbox);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.ChatRetentionLabel);
            this.Controls.Add(this.ExplinationLabel);
            this.Controls.Add(this.BulkDeleteButton);
            this.Controls.Add(this.RetentionDaysUpDown);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BulkDelete";
            this.Text = "Chime GDPR - Bulk Message Deletion";
            ((ISupportInitialize)(this.RetentionDaysUpDown)).EndInit();
            this.InProgressGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
