/*
 * A small window that asks for a settings XML file and passes it to the main window to open a
 * database connection. The button opens a file dialog, which starts in the folder saved from an
 * earlier choice when that folder still exists. A chosen .xml file is loaded into
 * XmlConfigurationManager, a connection string is requested from ChimeSettings, and
 * MainUI.DBConnectionProcedure gets the file path and its folder. The window closes only if that
 * call returns true, and any exception on this path is logged and shown as a connection error.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Chime.Settings;


namespace GDPR_Tool
{
    public class SettingsXMLPicker : Form
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger("SqlLogger");
        /// <summary>
        /// Set only by the MainUI constructor. The parameterless constructor leaves it null, and
        /// the click handler calls through it.
        /// </summary>
        private readonly MainUI _mainUI;

        private IContainer components;

        private Label appInfoLabel;
        private Label openSettingsDialogLabel;
        private Button openFileDialogButton;
        private OpenFileDialog getSettingsFileDialog;


        public SettingsXMLPicker()
        {
            InitializeComponent();
        }

        public SettingsXMLPicker(MainUI mainUI)
        {
            _mainUI = mainUI;

            InitializeComponent();
        }

        private void openFileDialogButton_Click(object sender, EventArgs e)
        {
            try
            {
                Log.Info("User is now choosing a settings.xml to load");

                getSettingsFileDialog.Title = "Select settings.xml";
                getSettingsFileDialog.Filter = "XML|*.xml";
                // Clearing FileName keeps an earlier choice from showing as preselected.
                getSettingsFileDialog.FileName = "";

                // The literal Default means no folder has been saved yet. The directory test stops
                // the dialog from opening at a folder that no longer exists.
                if (Properties.Settings.Default.SettingsXMLPath != "Default" && Directory.Exists(Properties.Settings.Default.SettingsXMLPath))
                {
                    Log.Info("Opening path to where the previous settings.xml was stored");

                    getSettingsFileDialog.InitialDirectory = Properties.Settings.Default.SettingsXMLPath;
                }

                // If it gets a result from DialogResult.
                if (getSettingsFileDialog.ShowDialog() == DialogResult.OK && getSettingsFileDialog.CheckFileExists)
                {
                    Log.Info("User chose a file");

                    // Checks to see if the user selected the settings.xml file.
                    if (getSettingsFileDialog.SafeFileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        Log.Info("File is an xml");

                        // Loads the chosen file as the configuration source before the connection
                        // string is read. The string is discarded, so a load or lookup failure
                        // here throws into the catch below and shows the connection error.
                        XmlConfigurationManager.Initialize(getSettingsFileDialog.FileName);

                        ChimeSettings.DB.GetConnectionString();

                        // The third argument is the containing folder: removing "\settings.xml"
                        // from C:\cfg\settings.xml leaves C:\cfg.
                        if (_mainUI.DBConnectionProcedure(false, getSettingsFileDialog.FileName, getSettingsFileDialog.FileName.Replace($"\\{getSettingsFileDialog.SafeFileName}", "")))
                        {
                            Close();
                        }
                    }
                    else
                    {
                        Log.Info("File user picked is not an xml");

                        MessageBoxEx.Show(this, "The file you selected is not the settings.xml file. Please try again...", "Error");
                    }
                }
                // The file doesn't exist.
                else if (!getSettingsFileDialog.CheckFileExists)
                {
                    MessageBoxEx.Show(this, "Unable to load the file you selected. Please try again...", "Error");

                    Log.Info("File the user picked does not exist");
                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);

                MessageBoxEx.Show(this, "Unable to connect with the database using this file. Please try again...", "Error");
            }
        }

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets Form release the
        /// window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls. The long label text and the window icon are read from
        /// the form's resource file by key.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsXMLPicker));
            this.appInfoLabel = new Label();
            this.openSettingsDialogLabel = new Label();
            this.openFileDialogButton = new Button();
            this.getSettingsFileDialog = new OpenFileDialog();
            this.SuspendLayout();

            appInfoLabel.BackColor = Color.Transparent;
            appInfoLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            appInfoLabel.Location = new Point(21, 13);
            appInfoLabel.Name = "appInfoLabel";
            appInfoLabel.Size = new Size(520, 143);
            appInfoLabel.TabIndex = 13;
            appInfoLabel.Text = resources.GetString("appInfoLabel.Text");
            openSettingsDialogLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            openSettingsDialogLabel.Location = new Point(21, 162);
            openSettingsDialogLabel.Name = "openSettingsDialogLabel";
            openSettingsDialogLabel.Size = new Size(130, 15);
            openSettingsDialogLabel.TabIndex = 14;
            openSettingsDialogLabel.Text = "Locate Settings.xml File";
            openFileDialogButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            openFileDialogButton.Location = new Point(24, 180);
            openFileDialogButton.Name = "openFileDialogButton";
            openFileDialogButton.Size = new Size(120, 40);
            openFileDialogButton.TabIndex = 15;
            openFileDialogButton.Text = "Select File...";
            openFileDialogButton.UseVisualStyleBackColor = true;
            openFileDialogButton.Click += new EventHandler(this.openFileDialogButton_Click);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(556, 237);
            this.Controls.Add(this.appInfoLabel);
            this.Controls.Add(this.openSettingsDialogLabel);
            this.Controls.Add(this.openFileDialogButton);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsXMLPicker";
            this.Text = "Chime GDPR - SettingsXMLPicker";
            this.ResumeLayout(false);
        }
    }
}
