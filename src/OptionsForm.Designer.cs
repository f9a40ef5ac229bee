namespace GDPR_Tool
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            this.ViewReportsButton = new System.Windows.Forms.Button();
            this.ReportsCheckBox = new System.Windows.Forms.CheckBox();
            this.LogsTextBox = new System.Windows.Forms.TextBox();
            this.ReportsTextBox = new System.Windows.Forms.TextBox();
            this.LogsLabel = new System.Windows.Forms.Label();
            this.OptionsLabel = new System.Windows.Forms.Label();
            this.ViewLogsButton = new System.Windows.Forms.Button();
            this.ChangeReportsLocationButton = new System.Windows.Forms.Button();
            this.ChangeReportsFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.okButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.AutoExportLabel = new System.Windows.Forms.Label();
            this.ChangeLogsLocationButton = new System.Windows.Forms.Button();
            this.ReportsLabel = new System.Windows.Forms.Label();
            this.LogsRetentionLabel = new System.Windows.Forms.Label();
            this.LogsUpDown = new System.Windows.Forms.NumericUpDown();
            this.LogLabel = new System.Windows.Forms.Label();
            this.ReportLabel = new System.Windows.Forms.Label();
            this.ReportsUpDown = new System.Windows.Forms.NumericUpDown();
            this.ReportsRetentionLabel = new System.Windows.Forms.Label();
            this.ChangeLogsFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.LogsUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportsUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // ViewReportsButton
            // 
            this.ViewReportsButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ViewReportsButton.Location = new System.Drawing.Point(14, 172);
            this.ViewReportsButton.Name = "ViewReportsButton";
            this.ViewReportsButton.Size = new System.Drawing.Size(150, 28);
            this.ViewReportsButton.TabIndex = 4;
            this.ViewReportsButton.Text = "Open Reports Directory...";
            this.ViewReportsButton.UseVisualStyleBackColor = true;
            this.ViewReportsButton.Click += new System.EventHandler(this.ViewReportsButton_Click);
            // 
            // ReportsCheckBox
            // 
            this.ReportsCheckBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReportsCheckBox.Location = new System.Drawing.Point(14, 34);
            this.ReportsCheckBox.Name = "ReportsCheckBox";
            this.ReportsCheckBox.Size = new System.Drawing.Size(255, 25);
            this.ReportsCheckBox.TabIndex = 1;
            this.ReportsCheckBox.Text = "Automatically Generate Reports";
            this.ReportsCheckBox.UseVisualStyleBackColor = true;
            this.ReportsCheckBox.CheckedChanged += new System.EventHandler(this.ReportsCheckBox_CheckedChanged);
            // 
            // LogsTextBox
            // 
            this.LogsTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LogsTextBox.Location = new System.Drawing.Point(14, 237);
            this.LogsTextBox.Name = "LogsTextBox";
            this.LogsTextBox.ReadOnly = true;
            this.LogsTextBox.Size = new System.Drawing.Size(509, 23);
            this.LogsTextBox.TabIndex = 5;
            // 
            // ReportsTextBox
            // 
            this.ReportsTextBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReportsTextBox.Location = new System.Drawing.Point(14, 143);
            this.ReportsTextBox.Name = "ReportsTextBox";
            this.ReportsTextBox.ReadOnly = true;
            this.ReportsTextBox.Size = new System.Drawing.Size(509, 23);
            this.ReportsTextBox.TabIndex = 2;
            // 
            // LogsLabel
            // 
            this.LogsLabel.AutoSize = true;
            this.LogsLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LogsLabel.Location = new System.Drawing.Point(11, 217);
            this.LogsLabel.Name = "LogsLabel";
            this.LogsLabel.Size = new System.Drawing.Size(84, 15);
            this.LogsLabel.TabIndex = 5;
            this.LogsLabel.Text = "Logs Location:";
            // 
            // OptionsLabel
            // 
            this.OptionsLabel.AutoSize = true;
            this.OptionsLabel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OptionsLabel.Location = new System.Drawing.Point(11, 11);
            this.OptionsLabel.Name = "OptionsLabel";
            this.OptionsLabel.Size = new System.Drawing.Size(194, 17);
            this.OptionsLabel.TabIndex = 6;
            this.OptionsLabel.Text = "Reporting and Logging Options";
            // 
            // ViewLogsButton
            // 
            this.ViewLogsButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ViewLogsButton.Location = new System.Drawing.Point(14, 266);
            this.ViewLogsButton.Name = "ViewLogsButton";
            this.ViewLogsButton.Size = new System.Drawing.Size(150, 28);
            this.ViewLogsButton.TabIndex = 6;
            this.ViewLogsButton.Text = "Open Logs Directory...";
            this.ViewLogsButton.UseVisualStyleBackColor = true;
            this.ViewLogsButton.Click += new System.EventHandler(this.ViewLogsButton_Click);
            // 
            // ChangeReportsLocationButton
            // 
            this.ChangeReportsLocationButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChangeReportsLocationButton.Location = new System.Drawing.Point(529, 143);
            this.ChangeReportsLocationButton.Name = "ChangeReportsLocationButton";
            this.ChangeReportsLocationButton.Size = new System.Drawing.Size(60, 23);
            this.ChangeReportsLocationButton.TabIndex = 3;
            this.ChangeReportsLocationButton.Text = "Select...";
            this.ChangeReportsLocationButton.UseVisualStyleBackColor = true;
            this.ChangeReportsLocationButton.Click += new System.EventHandler(this.ChangeReportsLocationButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(514, 326);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.exitButton.Location = new System.Drawing.Point(433, 326);
            this.exitButton.Name = "exitButton";
            this.exitButton.Size = new System.Drawing.Size(75, 23);
            this.exitButton.TabIndex = 26;
            this.exitButton.Text = "&Cancel";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // AutoExportLabel
            // 
            this.AutoExportLabel.BackColor = System.Drawing.Color.Transparent;
            this.AutoExportLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AutoExportLabel.Location = new System.Drawing.Point(11, 62);
            this.AutoExportLabel.Name = "AutoExportLabel";
            this.AutoExportLabel.Size = new System.Drawing.Size(558, 31);
            this.AutoExportLabel.TabIndex = 27;
            this.AutoExportLabel.Text = "Would you like the Chime for Lync GDPR Tool to automatically export reports to a " +
    "directory on your system?";
            // 
            // ChangeLogsLocationButton
            // 
            this.ChangeLogsLocationButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChangeLogsLocationButton.Location = new System.Drawing.Point(529, 237);
            this.ChangeLogsLocationButton.Name = "ChangeLogsLocationButton";
            this.ChangeLogsLocationButton.Size = new System.Drawing.Size(60, 23);
            this.ChangeLogsLocationButton.TabIndex = 28;
            this.ChangeLogsLocationButton.Text = "Select...";
            this.ChangeLogsLocationButton.UseVisualStyleBackColor = true;
            this.ChangeLogsLocationButton.Click += new System.EventHandler(this.ChangeLogsLocationButton_Click);
            // 
            // ReportsLabel
            // 
            this.ReportsLabel.AutoSize = true;
            this.ReportsLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ReportsLabel.Location = new System.Drawing.Point(11, 125);
            this.ReportsLabel.Name = "ReportsLabel";
            this.ReportsLabel.Size = new System.Drawing.Size(99, 15);
            this.ReportsLabel.TabIndex = 29;
            this.ReportsLabel.Text = "Reports Location:";
            // 
            // LogsRetentionLabel
            // 
            this.LogsRetentionLabel.Location = new System.Drawing.Point(184, 274);
            this.LogsRetentionLabel.Name = "LogsRetentionLabel";
            this.LogsRetentionLabel.Size = new System.Drawing.Size(190, 21);
            this.LogsRetentionLabel.TabIndex = 31;
            this.LogsRetentionLabel.Text = "Number of Days to Retain Log files: ";
            // 
            // LogsUpDown
            // 
            this.LogsUpDown.Location = new System.Drawing.Point(371, 272);
            this.LogsUpDown.Name = "LogsUpDown";
            this.LogsUpDown.Size = new System.Drawing.Size(46, 20);
            this.LogsUpDown.TabIndex = 33;
            this.LogsUpDown.ValueChanged += new System.EventHandler(this.LogsUpDown_ValueChanged);
            // 
            // LogLabel
            // 
            this.LogLabel.Location = new System.Drawing.Point(423, 274);
            this.LogLabel.Name = "LogLabel";
            this.LogLabel.Size = new System.Drawing.Size(174, 21);
            this.LogLabel.TabIndex = 35;
            this.LogLabel.Text = "(Set to 0 for indefinite retention)";
            // 
            // ReportLabel
            // 
            this.ReportLabel.Location = new System.Drawing.Point(424, 179);
            this.ReportLabel.Name = "ReportLabel";
            this.ReportLabel.Size = new System.Drawing.Size(174, 21);
            this.ReportLabel.TabIndex = 38;
            this.ReportLabel.Text = "(Set to 0 for indefinite retention)";
            // 
            // ReportsUpDown
            // 
            this.ReportsUpDown.Location = new System.Drawing.Point(372, 178);
            this.ReportsUpDown.Name = "ReportsUpDown";
            this.ReportsUpDown.Size = new System.Drawing.Size(46, 20);
            this.ReportsUpDown.TabIndex = 37;
            this.ReportsUpDown.ValueChanged += new System.EventHandler(this.ReportsUpDown_ValueChanged);
            // 
            // ReportsRetentionLabel
            // 
            this.ReportsRetentionLabel.Location = new System.Drawing.Point(185, 180);
            this.ReportsRetentionLabel.Name = "ReportsRetentionLabel";
            this.ReportsRetentionLabel.Size = new System.Drawing.Size(189, 21);
            this.ReportsRetentionLabel.TabIndex = 36;
            this.ReportsRetentionLabel.Text = "Number of Days to Retain Report files: ";
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 361);
            this.Controls.Add(this.ReportLabel);
            this.Controls.Add(this.ReportsUpDown);
            this.Controls.Add(this.ReportsRetentionLabel);
            this.Controls.Add(this.LogLabel);
            this.Controls.Add(this.LogsUpDown);
            this.Controls.Add(this.LogsRetentionLabel);
            this.Controls.Add(this.ReportsLabel);
            this.Controls.Add(this.ChangeLogsLocationButton);
            this.Controls.Add(this.AutoExportLabel);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.ChangeReportsLocationButton);
            this.Controls.Add(this.ViewLogsButton);
            this.Controls.Add(this.OptionsLabel);
            this.Controls.Add(this.LogsLabel);
            this.Controls.Add(this.ReportsTextBox);
            this.Controls.Add(this.LogsTextBox);
            this.Controls.Add(this.ReportsCheckBox);
            this.Controls.Add(this.ViewReportsButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.Text = "Chime GDPR - Options";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LogsUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportsUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button ViewReportsButton;
        private System.Windows.Forms.CheckBox ReportsCheckBox;
        private System.Windows.Forms.TextBox LogsTextBox;
        private System.Windows.Forms.TextBox ReportsTextBox;
        private System.Windows.Forms.Label LogsLabel;
        private System.Windows.Forms.Label OptionsLabel;
        private System.Windows.Forms.Button ViewLogsButton;
        private System.Windows.Forms.Button ChangeReportsLocationButton;
        private System.Windows.Forms.FolderBrowserDialog ChangeReportsFolderBrowserDialog;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.Label AutoExportLabel;
        private System.Windows.Forms.Button ChangeLogsLocationButton;
        private System.Windows.Forms.Label ReportsLabel;
        private System.Windows.Forms.Label LogsRetentionLabel;
        private System.Windows.Forms.NumericUpDown LogsUpDown;
        private System.Windows.Forms.Label LogLabel;
        private System.Windows.Forms.Label ReportLabel;
        private System.Windows.Forms.NumericUpDown ReportsUpDown;
        private System.Windows.Forms.Label ReportsRetentionLabel;
        private System.Windows.Forms.FolderBrowserDialog ChangeLogsFolderBrowserDialog;
    }
}
