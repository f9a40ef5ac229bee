namespace GDPR_Tool
{
    partial class MainUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainUI));
            this.getSettingsFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogButton = new System.Windows.Forms.Button();
            this.helpToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.OverwriteButton = new System.Windows.Forms.Button();
            this.RemoveNameButton = new System.Windows.Forms.Button();
            this.EnterNameButton = new System.Windows.Forms.Button();
            this.settingsXmlLabel = new System.Windows.Forms.Label();
            this.settingsLocationTextBox = new System.Windows.Forms.TextBox();
            this.saveReportFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.gdprMenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenSettingsxmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogsDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportsDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportingOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageDeletionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.infoRichTextBox = new System.Windows.Forms.RichTextBox();
            this.ChooseUserListBox = new System.Windows.Forms.ListBox();
            this.chooseUserLabel = new System.Windows.Forms.Label();
            this.EnterNameTextBox = new System.Windows.Forms.TextBox();
            this.enterNameLabel = new System.Windows.Forms.Label();
            this.gdprMenuStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialogButton
            // 
            this.openFileDialogButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openFileDialogButton.Location = new System.Drawing.Point(666, 13);
            this.openFileDialogButton.Name = "openFileDialogButton";
            this.openFileDialogButton.Size = new System.Drawing.Size(83, 23);
            this.openFileDialogButton.TabIndex = 1;
            this.openFileDialogButton.Text = "Select File...";
            this.helpToolTip.SetToolTip(this.openFileDialogButton, "To begin using the Chime GDPR Application you need\r\nto select the settings.xml file");
            this.openFileDialogButton.UseVisualStyleBackColor = true;
            this.openFileDialogButton.Click += new System.EventHandler(this.OpenFileDialogButton_Click);
            // 
            // OverwriteButton
            // 
            this.OverwriteButton.Enabled = false;
            this.OverwriteButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OverwriteButton.Location = new System.Drawing.Point(550, 55);
            this.OverwriteButton.Name = "OverwriteButton";
            this.OverwriteButton.Size = new System.Drawing.Size(199, 41);
            this.OverwriteButton.TabIndex = 15;
            this.OverwriteButton.Text = "Overwrite user's contact information in Chime";
            this.helpToolTip.SetToolTip(this.OverwriteButton, resources.GetString("OverwriteButton.ToolTip"));
            this.OverwriteButton.UseVisualStyleBackColor = true;
            this.OverwriteButton.Click += new System.EventHandler(this.OverwriteButton_Click);
            // 
            // RemoveNameButton
            // 
            this.RemoveNameButton.Enabled = false;
            this.RemoveNameButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RemoveNameButton.Location = new System.Drawing.Point(342, 55);
            this.RemoveNameButton.Name = "RemoveNameButton";
            this.RemoveNameButton.Size = new System.Drawing.Size(202, 41);
            this.RemoveNameButton.TabIndex = 14;
            this.RemoveNameButton.Text = "Remove all user's messages and data In Chime\r\n";
            this.helpToolTip.SetToolTip(this.RemoveNameButton, resources.GetString("RemoveNameButton.ToolTip"));
            this.RemoveNameButton.UseVisualStyleBackColor = true;
            this.RemoveNameButton.Click += new System.EventHandler(this.RemoveNameButton_Click);
            // 
            // EnterNameButton
            // 
            this.EnterNameButton.Enabled = false;
            this.EnterNameButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EnterNameButton.Location = new System.Drawing.Point(15, 125);
            this.EnterNameButton.Name = "EnterNameButton";
            this.EnterNameButton.Size = new System.Drawing.Size(109, 41);
            this.EnterNameButton.TabIndex = 12;
            this.EnterNameButton.Text = "Search for User";
            this.helpToolTip.SetToolTip(this.EnterNameButton, "Click this button to search for the Agent or Guest \r\nthat you would like to modify\r\n");
            this.EnterNameButton.UseVisualStyleBackColor = true;
            this.EnterNameButton.Click += new System.EventHandler(this.EnterNameButton_Click);
            // 
            // settingsXmlLabel
            // 
            this.settingsXmlLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsXmlLabel.Location = new System.Drawing.Point(12, 16);
            this.settingsXmlLabel.Name = "settingsXmlLabel";
            this.settingsXmlLabel.Size = new System.Drawing.Size(163, 15);
            this.settingsXmlLabel.TabIndex = 12;
            this.settingsXmlLabel.Text = "Chime Settings.xml Location";
            // 
            // settingsLocationTextBox
            // 
            this.settingsLocationTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsLocationTextBox.Location = new System.Drawing.Point(171, 13);
            this.settingsLocationTextBox.Name = "settingsLocationTextBox";
            this.settingsLocationTextBox.ReadOnly = true;
            this.settingsLocationTextBox.Size = new System.Drawing.Size(489, 23);
            this.settingsLocationTextBox.TabIndex = 2;
            // 
            // gdprMenuStrip
            // 
            this.gdprMenuStrip.BackColor = System.Drawing.SystemColors.Window;
            this.gdprMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.OptionsToolStripMenuItem,
            this.AboutToolStripMenuItem});
            this.gdprMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.gdprMenuStrip.Name = "gdprMenuStrip";
            this.gdprMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.gdprMenuStrip.Size = new System.Drawing.Size(755, 24);
            this.gdprMenuStrip.TabIndex = 14;
            this.gdprMenuStrip.Text = "menuStrip";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenSettingsxmlToolStripMenuItem,
            this.LogsDirectoryToolStripMenuItem,
            this.ReportsDirectoryToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileToolStripMenuItem.Text = "&File";
            this.FileToolStripMenuItem.MouseHover += new System.EventHandler(this.FileToolStripMenuItem_MouseHover);
            // 
            // OpenSettingsxmlToolStripMenuItem
            // 
            this.OpenSettingsxmlToolStripMenuItem.Name = "OpenSettingsxmlToolStripMenuItem";
            this.OpenSettingsxmlToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.OpenSettingsxmlToolStripMenuItem.Text = "&Choose Chime settings.xml...";
            this.OpenSettingsxmlToolStripMenuItem.Click += new System.EventHandler(this.OpenSettingsxmlToolStripMenuItem_Click);
            // 
            // LogsDirectoryToolStripMenuItem
            // 
            this.LogsDirectoryToolStripMenuItem.Name = "LogsDirectoryToolStripMenuItem";
            this.LogsDirectoryToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.LogsDirectoryToolStripMenuItem.Text = "&View Logs Directory...";
            this.LogsDirectoryToolStripMenuItem.Click += new System.EventHandler(this.LogsDirectoryToolStripMenuItem_Click);
            // 
            // ReportsDirectoryToolStripMenuItem
            // 
            this.ReportsDirectoryToolStripMenuItem.Name = "ReportsDirectoryToolStripMenuItem";
            this.ReportsDirectoryToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.ReportsDirectoryToolStripMenuItem.Text = "View &Reports Directory...";
            this.ReportsDirectoryToolStripMenuItem.Click += new System.EventHandler(this.ReportsDirectoryToolStripMenuItem_Click);
            // 
            // OptionsToolStripMenuItem
            // 
            this.OptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.reportingOptionsToolStripMenuItem,
            this.messageDeletionToolStripMenuItem});
            this.OptionsToolStripMenuItem.Name = "OptionsToolStripMenuItem";
            this.OptionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.OptionsToolStripMenuItem.Text = "&Options";
            // 
            // reportingOptionsToolStripMenuItem
            // 
            this.reportingOptionsToolStripMenuItem.Name = "reportingOptionsToolStripMenuItem";
            this.reportingOptionsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.reportingOptionsToolStripMenuItem.Text = "&Reporting and Logging...";
            this.reportingOptionsToolStripMenuItem.Click += new System.EventHandler(this.reportingOptionsToolStripMenuItem_Click);
            // 
            // messageDeletionToolStripMenuItem
            // 
            this.messageDeletionToolStripMenuItem.Name = "messageDeletionToolStripMenuItem";
            this.messageDeletionToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.messageDeletionToolStripMenuItem.Text = "&Bulk Message Deletion...";
            this.messageDeletionToolStripMenuItem.Click += new System.EventHandler(this.messageDeletionToolStripMenuItem_Click);
            // 
            // AboutToolStripMenuItem
            // 
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.AboutToolStripMenuItem.Text = "&About";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.versionLabel.AutoSize = true;
            this.versionLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionLabel.Location = new System.Drawing.Point(12, 412);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(72, 15);
            this.versionLabel.TabIndex = 15;
            this.versionLabel.Text = "Version 1.0.3";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.infoRichTextBox);
            this.groupBox1.Controls.Add(this.versionLabel);
            this.groupBox1.Controls.Add(this.OverwriteButton);
            this.groupBox1.Controls.Add(this.ChooseUserListBox);
            this.groupBox1.Controls.Add(this.settingsLocationTextBox);
            this.groupBox1.Controls.Add(this.RemoveNameButton);
            this.groupBox1.Controls.Add(this.settingsXmlLabel);
            this.groupBox1.Controls.Add(this.chooseUserLabel);
            this.groupBox1.Controls.Add(this.openFileDialogButton);
            this.groupBox1.Controls.Add(this.EnterNameButton);
            this.groupBox1.Controls.Add(this.EnterNameTextBox);
            this.groupBox1.Controls.Add(this.enterNameLabel);
            this.groupBox1.Location = new System.Drawing.Point(0, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(755, 444);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // infoRichTextBox
            // 
            this.infoRichTextBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.infoRichTextBox.Enabled = false;
            this.infoRichTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoRichTextBox.Location = new System.Drawing.Point(342, 103);
            this.infoRichTextBox.Name = "infoRichTextBox";
            this.infoRichTextBox.ReadOnly = true;
            this.infoRichTextBox.Size = new System.Drawing.Size(407, 304);
            this.infoRichTextBox.TabIndex = 16;
            this.infoRichTextBox.Text = "";
            // 
            // ChooseUserListBox
            // 
            this.ChooseUserListBox.Enabled = false;
            this.ChooseUserListBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChooseUserListBox.FormattingEnabled = true;
            this.ChooseUserListBox.ItemHeight = 15;
            this.ChooseUserListBox.Location = new System.Drawing.Point(15, 192);
            this.ChooseUserListBox.Name = "ChooseUserListBox";
            this.ChooseUserListBox.Size = new System.Drawing.Size(309, 214);
            this.ChooseUserListBox.TabIndex = 13;
            this.ChooseUserListBox.SelectedIndexChanged += new System.EventHandler(this.ChooseUserListBox_SelectedIndexChanged);
            // 
            // chooseUserLabel
            // 
            this.chooseUserLabel.AutoSize = true;
            this.chooseUserLabel.Enabled = false;
            this.chooseUserLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseUserLabel.Location = new System.Drawing.Point(12, 176);
            this.chooseUserLabel.Name = "chooseUserLabel";
            this.chooseUserLabel.Size = new System.Drawing.Size(140, 15);
            this.chooseUserLabel.TabIndex = 10;
            this.chooseUserLabel.Text = "Choose a User to Modify:";
            // 
            // EnterNameTextBox
            // 
            this.EnterNameTextBox.Enabled = false;
            this.EnterNameTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EnterNameTextBox.Location = new System.Drawing.Point(15, 91);
            this.EnterNameTextBox.Name = "EnterNameTextBox";
            this.EnterNameTextBox.Size = new System.Drawing.Size(309, 23);
            this.EnterNameTextBox.TabIndex = 11;
            this.EnterNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EnterNameTextBox_KeyDown);
            // 
            // enterNameLabel
            // 
            this.enterNameLabel.Enabled = false;
            this.enterNameLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.enterNameLabel.Location = new System.Drawing.Point(12, 55);
            this.enterNameLabel.Name = "enterNameLabel";
            this.enterNameLabel.Size = new System.Drawing.Size(312, 33);
            this.enterNameLabel.TabIndex = 9;
            this.enterNameLabel.Text = "Enter the Email, LoginName or SIP address of the user you would like to edit";
            // 
            // MainUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(755, 454);
            this.Controls.Add(this.gdprMenuStrip);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.gdprMenuStrip;
            this.MaximizeBox = false;
            this.Name = "MainUI";
            this.Text = "Chime GDPR and Data Management Tool";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainUI_FormClosed);
            this.Load += new System.EventHandler(this.MainUI_Load);
            this.Shown += new System.EventHandler(this.MainUI_Shown);
            this.gdprMenuStrip.ResumeLayout(false);
            this.gdprMenuStrip.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog getSettingsFileDialog;
        private System.Windows.Forms.Button openFileDialogButton;
        private System.Windows.Forms.ToolTip helpToolTip;
        private System.Windows.Forms.Label settingsXmlLabel;
        private System.Windows.Forms.TextBox settingsLocationTextBox;
        private System.Windows.Forms.SaveFileDialog saveReportFileDialog;
        private System.Windows.Forms.MenuStrip gdprMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReportsDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LogsDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OpenSettingsxmlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.ToolStripMenuItem OptionsToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox infoRichTextBox;
        private System.Windows.Forms.Button OverwriteButton;
        private System.Windows.Forms.ListBox ChooseUserListBox;
        private System.Windows.Forms.Button RemoveNameButton;
        private System.Windows.Forms.Label chooseUserLabel;
        private System.Windows.Forms.Button EnterNameButton;
        private System.Windows.Forms.TextBox EnterNameTextBox;
        private System.Windows.Forms.Label enterNameLabel;
        private System.Windows.Forms.ToolStripMenuItem reportingOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messageDeletionToolStripMenuItem;
    }
}
