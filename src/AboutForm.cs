/*
 * Shows a fixed-border dialog with the product name in bold, "Version: " plus the VersionNum
 * setting, and an OK button that Enter also presses; under ShowDialog, OK closes it with
 * DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GDPR_Tool
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class AboutForm : Form
    {
        private IContainer components = null;
        private Label nameLabel;
        private Label aboutVersionLabel;
        private Button okButton;

        public AboutForm()
        {
            InitializeComponent();
            // Set after InitializeComponent, since the labels only exist once it has run.
            nameLabel.Text = Application.ProductName;
            aboutVersionLabel.Text = "Version: " + Properties.Settings.Default.VersionNum;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.aboutVersionLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.nameLabel.Location = new Point(22, 20);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(300, 25);
            this.nameLabel.TabIndex = 0;
            // 
            // aboutVersionLabel
            // 
            this.aboutVersionLabel.Location = new Point(22, 55);
            this.aboutVersionLabel.Name = "aboutVersionLabel";
            this.aboutVersionLabel.Size = new Size(300, 20);
            this.aboutVersionLabel.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(247, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "&OK";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 125);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.aboutVersionLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Text = "Chime GDPR - About";
            this.ResumeLayout(false);
        }
    }
}
