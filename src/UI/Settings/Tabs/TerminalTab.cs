/*
 * Loads the payment terminal settings from Program.Config into the tab's controls and, on save,
 * writes the edited values back both to Program.Config and to the database, one key per call. The
 * enable checkbox controls whether the address and password fields can be edited, and the designer
 * code starts both of them disabled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SyroFen.CytaVik.UI.Settings;
using SyroFen.CytaVik.UI.Settings.Tabs;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
    [DesignerCategory("Designer")]
    public class TerminalTab : BaseTab
    {
        #region Components

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel pnlSettings;
        private System.Windows.Forms.CheckBox chkTerminalEnabled;
        private System.Windows.Forms.Label lblTerminalAddress;
        private System.Windows.Forms.ComboBox cmbTerminalAddress;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.Label lblSettingsSaved;
        private System.Windows.Forms.Label lblTerminalPassword;
        private System.Windows.Forms.TextBox txtTerminalPassword;

        #endregion Components

        public TerminalTab(AdministrationForm form) : base (form)
        {
            this.InitializeComponent();

            this.cmbTerminalAddress.Items.Clear();
            // With a null address the combo box stays empty with no selection. The saved value
            // comes from its Text, so a typed address also counts.
            if (Program.Config.TerminalAddress != null)
            {
                this.cmbTerminalAddress.Items.Add(Program.Config.TerminalAddress);
                this.cmbTerminalAddress.SelectedIndex = 0;
            }

            // This is set after InitializeComponent, so CheckedChanged fires only when the value
            // becomes true. That unlocks the fields the designer left disabled.
            this.chkTerminalEnabled.Checked = Program.Config.TerminalEnabled;
            this.lblSettingsSaved.Visible = false;

            // Heslo
            this.txtTerminalPassword.Text = Program.Config.TerminalPassword;
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            Program.Config.TerminalAddress = this.cmbTerminalAddress.Text;
            Program.Config.TerminalEnabled = this.chkTerminalEnabled.Checked;
            Program.Config.TerminalPassword = this.txtTerminalPassword.Text;

            Database.UpdateConfig("terminalAddress", Program.Config.TerminalAddress);
            // The flag is stored as the string "1" or "0".
            Database.UpdateConfig("terminalEnabled", Program.Config.TerminalEnabled ? "1" : "0");
            Database.UpdateConfig("terminalPassword", Program.Config.TerminalPassword);

            // Nothing in this class hides the confirmation again after a save.
            this.lblSettingsSaved.Visible = true;
        }

        private void chkTerminalEnabled_CheckedChanged(object sender, EventArgs e)
        {
            this.cmbTerminalAddress.Enabled = this.chkTerminalEnabled.Checked;
            this.txtTerminalPassword.Enabled = this.chkTerminalEnabled.Checked;
        }

        #region Windows Form Designer

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so this check guards against
            // null.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalTab));
            this.pnlSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.chkTerminalEnabled = new System.Windows.Forms.CheckBox();
            this.lblTerminalAddress = new System.Windows.Forms.Label();
            this.cmbTerminalAddress = new System.Windows.Forms.ComboBox();
            this.lblTerminalPassword = new System.Windows.Forms.Label();
            this.txtTerminalPassword = new System.Windows.Forms.TextBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.lblSettingsSaved = new System.Windows.Forms.Label();
            this.pnlSettings.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlSettings
            //
            this.pnlSettings.AutoScroll = true;
            this.pnlSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSettings.Controls.Add(this.chkTerminalEnabled);
            this.pnlSettings.Controls.Add(this.lblTerminalAddress);
            this.pnlSettings.Controls.Add(this.cmbTerminalAddress);
            this.pnlSettings.Controls.Add(this.lblTerminalPassword);
            this.pnlSettings.Controls.Add(this.txtTerminalPassword);
            this.pnlSettings.Controls.Add(this.SaveButton);
            this.pnlSettings.Controls.Add(this.lblSettingsSaved);
            this.pnlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSettings.Location = new System.Drawing.Point(12, 79);
            this.pnlSettings.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Padding = new System.Windows.Forms.Padding(0, 0, 0, 24);
            this.pnlSettings.Size = new System.Drawing.Size(1340, 877);
            this.pnlSettings.TabIndex = 79;
            //
            // chkTerminalEnabled
            //
            this.chkTerminalEnabled.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkTerminalEnabled, true);
            this.chkTerminalEnabled.Location = new System.Drawing.Point(6, 3);
            this.chkTerminalEnabled.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkTerminalEnabled.Name = "chkTerminalEnabled";
            this.chkTerminalEnabled.Size = new System.Drawing.Size(201, 24);
            this.chkTerminalEnabled.TabIndex = 71;
            this.chkTerminalEnabled.Text = "Povolit platební terminál";
            this.chkTerminalEnabled.UseVisualStyleBackColor = true;
            this.chkTerminalEnabled.CheckedChanged += new System.EventHandler(this.chkTerminalEnabled_CheckedChanged);
            //
            // lblTerminalAddress
            //
            this.lblTerminalAddress.Location = new System.Drawing.Point(6, 33);
            this.lblTerminalAddress.Margin = new System.Windows.Forms.Padding(6, 3, 3, 0);
            this.lblTerminalAddress.Name = "lblTerminalAddress";
            this.lblTerminalAddress.Size = new System.Drawing.Size(140, 21);
            this.lblTerminalAddress.TabIndex = 74;
            this.lblTerminalAddress.Text = "Adresa terminálu:";
            this.lblTerminalAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // cmbTerminalAddress
            //
            this.cmbTerminalAddress.Enabled = false;
            this.pnlSettings.SetFlowBreak(this.cmbTerminalAddress, true);
            this.cmbTerminalAddress.FormattingEnabled = true;
            this.cmbTerminalAddress.Location = new System.Drawing.Point(152, 33);
            this.cmbTerminalAddress.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.cmbTerminalAddress.Name = "cmbTerminalAddress";
            this.cmbTerminalAddress.Size = new System.Drawing.Size(230, 28);
            this.cmbTerminalAddress.TabIndex = 75;
            //
            // lblTerminalPassword
            //
            this.lblTerminalPassword.Location = new System.Drawing.Point(6, 64);
            this.lblTerminalPassword.Margin = new System.Windows.Forms.Padding(6, 3, 3, 0);
            this.lblTerminalPassword.Name = "lblTerminalPassword";
            this.lblTerminalPassword.Size = new System.Drawing.Size(140, 21);
            this.lblTerminalPassword.TabIndex = 76;
            this.lblTerminalPassword.Text = "Heslo terminálu:";
            this.lblTerminalPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtTerminalPassword
            //
            this.txtTerminalPassword.Enabled = false;
            this.pnlSettings.SetFlowBreak(this.txtTerminalPassword, true);
            this.txtTerminalPassword.Location = new System.Drawing.Point(152, 64);
            this.txtTerminalPassword.Name = "txtTerminalPassword";
            this.txtTerminalPassword.Size = new System.Drawing.Size(230, 26);
            this.txtTerminalPassword.TabIndex = 77;
            //
            // SaveButton
            //
            this.SaveButton.Location = new System.Drawing.Point(6, 117);
            this.SaveButton.Margin = new System.Windows.Forms.Padding(6, 24, 3, 0);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(90, 27);
            this.SaveButton.TabIndex = 54;
            this.SaveButton.Text = "Uložit";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            //
            // lblSettingsSaved
            //
            this.lblSettingsSaved.ForeColor = System.Drawing.Color.Green;
            this.lblSettingsSaved.Location = new System.Drawing.Point(102, 117);
            this.lblSettingsSaved.Margin = new System.Windows.Forms.Padding(3, 24, 3, 0);
            this.lblSettingsSaved.Name = "lblSettingsSaved";
            this.lblSettingsSaved.Size = new System.Drawing.Size(270, 27);
            this.lblSettingsSaved.TabIndex = 55;
            this.lblSettingsSaved.Text = "Nastavení úspěšně uloženo.";
            this.lblSettingsSaved.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSettingsSaved.Visible = false;
            //
            // TerminalTab
            //
            this.Controls.Add(this.pnlSettings);
            this.Description = "Nastavení platebního terminálu NEXGO.";
            this.Icon = ((System.Drawing.Image)(resources.GetObject("$this.Icon")));
            this.Name = "TerminalTab";
            this.Size = new System.Drawing.Size(1364, 968);
            this.Title = "Platební terminál";
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer
    }
}
