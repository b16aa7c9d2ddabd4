/*
 * Mirrors Program.Config and the tables module state into the controls of a settings tab, and
 * writes them back when the user saves. The constructor fills the controls from the current
 * config. The CheckedChanged handlers keep dependent fields enabled only while their checkbox is
 * ticked. The save handler first compares each control with the current config to spot changes,
 * then overwrites the config and persists every key through Database.UpdateConfig. Only after that
 * does it reload the sidebar menu, toggle the tables module or restart the HTTP server, and only
 * for the parts that changed. The backup section picks a folder or restores the database from a
 * file, after which the program always exits.
 */
using SyroFen.CytaVik.Helpers;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Settings.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
    [DesignerCategory("Designer")]
    public class SettingsTab : BaseTab
    {
        private IContainer components = null;
        private FlowLayoutPanel pnlSettings;
        private CheckBox chkAdminUsers;
        private CheckBox chkModuleTables;
        private CheckBox chkModuleMap;
        private CheckBox chkPricesWithoutVat;
        private CheckBox chkCustomerDiscountSeparated;
        private CheckBox chkCurrencies;
        private NumericUpDown numEurRate;
        private Label lblEurRate;
        private CheckBox chkPrintCustomNumber;
        private CheckBox chkPrintStatement;
        private CheckBox chkStatementEmail;
        private TextBox txtStatementEmail;
        private Label lblBackup;
        private Label lblBackupPath;
        private TextBox txtBackupPath;
        private Button btnSelectBackupPath;
        private Label lblBackupPathHint;
        private Button btnImportBackup;
        private Label lblImportBackupHint;
        private CheckBox chkHttpServerEnabled;
        private Label lblHttpServerAddresses;
        private ComboBox cmbHttpServerAddresses;
        private Button SaveButton;
        private Label lblSettingsSaved;
        private CheckBox chkPaymentForm;
        private CheckBox chkCustomPaymentMethod;
        private TextBox txtCustomPaymentMethodName;

        public SettingsTab(AdministrationForm form)
            : base(form)
        {
            // InitializeComponent must run first: it creates every control used below and wires
            // the CheckedChanged handlers, so the Checked assignments that follow already trigger
            // those handlers.
            InitializeComponent();

            // HTTP Server
            cmbHttpServerAddresses.Items.Clear();
            cmbHttpServerAddresses.Items.Add(string.Join(",", Program.Config.HttpServerAddresses));

            foreach (IPAddress address in Helpers.Utils.GetLocalIPAddresses())
            {
                // Each local IP address is offered with the fixed port 8181 as an alternative
                // choice after the saved value.
                cmbHttpServerAddresses.Items.Add(address.ToString() + ":8181");
            }

            cmbHttpServerAddresses.SelectedIndex = 0;

            // General
            chkAdminUsers.Checked = Program.Config.AdminUsers;
            chkCurrencies.Checked = Program.Config.Currencies;
            chkCustomerDiscountSeparated.Checked = Program.Config.CustomerDiscountSeparated;
            // A null name means the custom payment method is off; saving with the box unticked
            // writes null back.
            chkCustomPaymentMethod.Checked = Program.Config.CustomPaymentMethodName != null;
            // The combo box starts disabled from InitializeComponent, and the handler only fires
            // when this value changes to true, so it becomes enabled only when the server is on.
            chkHttpServerEnabled.Checked = Program.Config.HttpServerEnabled;
            // The tables state comes from Program.Modules rather than Program.Config. It is set
            // before the map box so that its handler cannot clear the map value assigned next.
            chkModuleTables.Checked = Program.Modules.Tables.Enabled;
            chkModuleMap.Checked = Program.Config.Map;
            chkModuleMap.Enabled = chkModuleTables.Checked;
            chkPaymentForm.Checked = Program.Config.PaymentForm;
            chkPricesWithoutVat.Checked = Program.Config.PricesWithoutVat;
            chkPrintCustomNumber.Checked = Program.Config.PrintCustomNumber;
            chkPrintStatement.Checked = Program.Config.PrintStatement;
            // An empty address means statement e-mails are off. Length assumes StatementEmail is
            // never null, and saving keeps that by storing "" when the box is unticked.
            chkStatementEmail.Checked = Program.Config.StatementEmail.Length > 0;
            numEurRate.Enabled = chkCurrencies.Checked;
            // The value must lie within the 0 to 999 range set in InitializeComponent, or the
            // NumericUpDown setter throws ArgumentOutOfRangeException.
            numEurRate.Value = Program.Config.EurRate;
            lblEurRate.Enabled = chkCurrencies.Checked;
            lblSettingsSaved.Visible = false;
            txtBackupPath.Text = Program.Config.BackupPath;
            txtCustomPaymentMethodName.Enabled = chkCustomPaymentMethod.Checked;
            txtCustomPaymentMethodName.Text = Program.Config.CustomPaymentMethodName;
            txtStatementEmail.Enabled = chkStatementEmail.Checked;
            txtStatementEmail.Text = Program.Config.StatementEmail;
        }

        /// <summary>
        /// Applies the form to Program.Config, writes it to the database, then updates the
        /// menu and HTTP server only where a change was detected.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // These change flags must be computed before the assignments below. Afterwards every
            // comparison would be equal and nothing would be reloaded or restarted.
            bool adminUsers = (chkAdminUsers.Checked != Program.Config.AdminUsers);
            // An edited address counts as a change even when the enabled flag stays the same, so
            // the server is restarted with the new addresses.
            bool httpServer = (chkHttpServerEnabled.Checked != Program.Config.HttpServerEnabled || cmbHttpServerAddresses.Text != string.Join(",", Program.Config.HttpServerAddresses));
            bool moduleTables = (chkModuleTables.Checked != Program.Modules.Tables.Enabled);
            bool map = (chkModuleMap.Checked != Program.Config.Map);

            Program.Config.AdminUsers = chkAdminUsers.Checked;
            Program.Config.BackupPath = txtBackupPath.Text;
            Program.Config.Currencies = chkCurrencies.Checked;
            Program.Config.CustomerDiscountSeparated = chkCustomerDiscountSeparated.Checked;
            Program.Config.CustomPaymentMethodName = chkCustomPaymentMethod.Checked ? txtCustomPaymentMethodName.Text : null;
            Program.Config.HttpServerEnabled = chkHttpServerEnabled.Checked;
            Program.Config.Map = chkModuleMap.Checked;
            Program.Config.PaymentForm = chkPaymentForm.Checked;
            Program.Config.PricesWithoutVat = chkPricesWithoutVat.Checked;
            Program.Config.PrintCustomNumber = chkPrintCustomNumber.Checked;
            Program.Config.PrintStatement = chkPrintStatement.Checked;
            Program.Config.StatementEmail = chkStatementEmail.Checked ? txtStatementEmail.Text : "";          
            
            // With currencies off, the previous rate is kept in the config instead of taking the
            // disabled field's value.
            if (chkCurrencies.Checked)
            {
                Program.Config.EurRate = numEurRate.Value;
            }

            if (chkHttpServerEnabled.Checked)
            {
                // Addresses change only while the server is enabled. An empty text gives an empty
                // array. Split does not trim, so "a, b" keeps the space before b.
                Program.Config.HttpServerAddresses = (cmbHttpServerAddresses.Text.Length > 0) ? cmbHttpServerAddresses.Text.Split(',') : new string[0];
            }

            // Every setting is stored as a string: flags become "1" or "0", and a null payment
            // method name becomes "".
            Database.UpdateConfig("adminUsers", Program.Config.AdminUsers ? "1" : "0");
            Database.UpdateConfig("backupPath", Program.Config.BackupPath);
            Database.UpdateConfig("customerDiscountSeparated", Program.Config.CustomerDiscountSeparated ? "1" : "0");
            Database.UpdateConfig("httpServerAddresses", string.Join(",", Program.Config.HttpServerAddresses));
            Database.UpdateConfig("httpServerEnabled", Program.Config.HttpServerEnabled ? "1" : "0");
            Database.UpdateConfig("pricesWithoutVat", Program.Config.PricesWithoutVat ? "1" : "0");
            Database.UpdateConfig("printStatement", Program.Config.PrintStatement ? "1" : "0");
            Database.UpdateConfig("statementEmail", Program.Config.StatementEmail);
            Database.UpdateConfig("currencies", Program.Config.Currencies ? "1" : "0");
            // decimal.ToString() uses the current culture, so the decimal separator in the stored
            // text follows the machine's regional settings.
            Database.UpdateConfig("eurRate", Program.Config.EurRate.ToString());
            Database.UpdateConfig("customPaymentMethodName", Program.Config.CustomPaymentMethodName ?? "");
            Database.UpdateConfig("paymentForm", Program.Config.PaymentForm ? "1" : "0");
            Database.UpdateConfig("printCustomNumber", Program.Config.PrintCustomNumber ? "1" : "0");
            Database.UpdateConfig("map", Program.Config.Map ? "1" : "0");

            // The header of products column 4 switches between two captions that follow the price
            // mode.
            Form.lstProducts.Columns[4].Text = (Program.Config.PricesWithoutVat ? "Cena bez DPH" : "Cena s DPH");
            lblSettingsSaved.Visible = true;

            // A map change alone forces a full menu reload.
            bool reloadMenu = map;

            // Turning user administration on needs a reload to add the Users entry, while turning
            // it off only removes that button.
            if (adminUsers)
            {
                if (Program.Config.AdminUsers)
                {
                    reloadMenu = true;
                }
                else
                {
                    Form.pnlSidebar.RemoveButton(TabType.Users);
                }
            }

            // Turning tables off also removes the Map button, because the map option depends on
            // tables.
            if (moduleTables)
            {
                if (chkModuleTables.Checked)
                {
                    Program.Modules.Tables.Enable();
                    reloadMenu = true;
                }
                else
                {
                    Program.Modules.Tables.Disable();
                    Form.pnlSidebar.RemoveButton(TabType.Map);
                }
            }

            if (reloadMenu)
            {
                // LoadMenu rebuilds the sidebar and drops the current selection. If the last
                // sidebar control is a SubMenuItem tagged Settings, it is reselected and its
                // parent menu item is cast to ExpandableMenuItem and expanded.
                Form.LoadMenu(false);

                SubMenuItem item = Form.pnlSidebar.Controls[Form.pnlSidebar.Controls.Count - 1] as SubMenuItem;

                if (item != null && item.Tag is TabType)
                {
                    TabType tabType = (TabType)item.Tag;

                    if (tabType == TabType.Settings)
                    {
                        item.Selected = true;
                        ((ExpandableMenuItem)item.MenuItem).Expanded = true;
                    }
                }
            }
                        
            // When enabled, any running server is stopped and a new HttpServer is created and
            // started. When disabled, the server is stopped and the reference cleared.
            if (httpServer)
            {
                if (Program.Config.HttpServerEnabled)
                {
                    if (Program.HttpServer != null)
                    {
                        Program.HttpServer.Stop();
                    }

                    Program.HttpServer = new HttpServer();
                    Program.HttpServer.Start();
                }
                else
                {
                    if (Program.HttpServer != null)
                    {
                        Program.HttpServer.Stop();
                    }

                    Program.HttpServer = null;
                }
            }
        }

        private void btnSelectBackupPath_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog sfd = new FolderBrowserDialog())
            {
                sfd.Description = "Vyberte prosím složku, kam budou ukládány zálohy databáze programu.";
                sfd.ShowNewFolderButton = true;
                // The dialog opens at the currently configured folder. The path text box is
                // read-only, so this dialog is the only way to change it.
                sfd.SelectedPath = txtBackupPath.Text;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    txtBackupPath.Text = sfd.SelectedPath;
                }
            }
        }

        private void btnImportBackup_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                // Only files with the .sql extension are offered.
                ofd.Filter = "Záloha databáze|*.sql;";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Button2, which is No, is the default, so pressing Enter does not start the
                    // restore.
                    if (MessageBox.Show("UPOZORNĚNÍ:\nObnovením databáze ze zálohy budou aktuální data nahrazana. Tato akce je nevratná. Opravdu chcete pokračovat?\n\n\nPo úspěšném obnovení databáze bude program restartován.", "Potvrzení obnovení", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Timers are stopped and both forms disabled before the import, which runs
                        // on the UI thread. Refresh repaints the disabled state before the 500 ms
                        // pause and the blocking import.
                        Form.MainForm.StopAllTimers();

                        Form.MainForm.Enabled = Enabled = false;
                        Refresh();
                        System.Threading.Thread.Sleep(500);

                        if (Database.ImportDatabase(ofd.FileName))
                        {
                            // On success a new instance is started with the
                            // "/after-backup-restore" argument before this one exits. On failure
                            // the program shows an error and exits without restarting.
                            Process.Start(Application.ExecutablePath, "/after-backup-restore");
                            Application.Exit();
                        }
                        else
                        {
                            MessageBox.Show("Nepodařilo se obnovit databázi ze zálohy, program bude ukončen. Prosím kontaktujte technickou podporu programu.", "Chyba obnovení", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.Exit();
                        }
                    }
                }
            }
        }

        private void chkStatementEmail_CheckedChanged(object sender, EventArgs e)
        {
            txtStatementEmail.Enabled = chkStatementEmail.Checked;
        }

        private void chkHttpServerEnabled_CheckedChanged(object sender, EventArgs e)
        {
            cmbHttpServerAddresses.Enabled = chkHttpServerEnabled.Checked;
        }

        private void chkModuleTables_CheckedChanged(object sender, EventArgs e)
        {
            chkModuleMap.Enabled = chkModuleTables.Checked;

            if (!chkModuleTables.Checked)
            {
                // Unticking tables also clears the map box, because the map option is only valid
                // together with tables.
                chkModuleMap.Checked = false;
            }
        }

        private void chkCurrencies_CheckedChanged(object sender, EventArgs e)
        {
            lblEurRate.Enabled = chkCurrencies.Checked;
            numEurRate.Enabled = chkCurrencies.Checked;
        }

        private void chkCustomPaymentMethod_CheckedChanged(object sender, EventArgs e)
        {
            txtCustomPaymentMethodName.Enabled = chkCustomPaymentMethod.Checked;
        }

        /// <summary>
        /// Disposes the component container when one exists, then lets the base tab dispose its
        /// controls.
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
        /// Builds all controls and adds them to a FlowLayoutPanel. The order of Controls.Add sets
        /// the on-screen order, and SetFlowBreak starts a new row after each marked control.
        /// Reordering the Add calls moves controls between sections.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsTab));
            this.pnlSettings = new System.Windows.Forms.FlowLayoutPanel();
            this.chkPricesWithoutVat = new System.Windows.Forms.CheckBox();
            this.chkCustomerDiscountSeparated = new System.Windows.Forms.CheckBox();
            this.chkPaymentForm = new System.Windows.Forms.CheckBox();
            this.chkCustomPaymentMethod = new System.Windows.Forms.CheckBox();
            this.txtCustomPaymentMethodName = new System.Windows.Forms.TextBox();
            this.chkCurrencies = new System.Windows.Forms.CheckBox();
            this.numEurRate = new System.Windows.Forms.NumericUpDown();
            this.lblEurRate = new System.Windows.Forms.Label();
            this.chkPrintCustomNumber = new System.Windows.Forms.CheckBox();
            this.chkPrintStatement = new System.Windows.Forms.CheckBox();
            this.chkStatementEmail = new System.Windows.Forms.CheckBox();
            this.txtStatementEmail = new System.Windows.Forms.TextBox();
            this.chkAdminUsers = new System.Windows.Forms.CheckBox();
            this.chkModuleTables = new System.Windows.Forms.CheckBox();
            this.chkModuleMap = new System.Windows.Forms.CheckBox();
            this.lblBackup = new System.Windows.Forms.Label();
            this.lblBackupPath = new System.Windows.Forms.Label();
            this.txtBackupPath = new System.Windows.Forms.TextBox();
            this.btnSelectBackupPath = new System.Windows.Forms.Button();
            this.lblBackupPathHint = new System.Windows.Forms.Label();
            this.btnImportBackup = new System.Windows.Forms.Button();
            this.lblImportBackupHint = new System.Windows.Forms.Label();
            this.chkHttpServerEnabled = new System.Windows.Forms.CheckBox();
            this.lblHttpServerAddresses = new System.Windows.Forms.Label();
            this.cmbHttpServerAddresses = new System.Windows.Forms.ComboBox();
            this.SaveButton = new System.Windows.Forms.Button();
            this.lblSettingsSaved = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblAdmin;
            System.Windows.Forms.Label lblPrices;
            System.Windows.Forms.Label lblReceipts;
            System.Windows.Forms.Label lblStatements;
            System.Windows.Forms.Label lblHttpServer;
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEurRate)).BeginInit();
            this.SuspendLayout();
            lblAdmin = new System.Windows.Forms.Label();
            lblPrices = new System.Windows.Forms.Label();
            lblReceipts = new System.Windows.Forms.Label();
            lblStatements = new System.Windows.Forms.Label();
            lblHttpServer = new System.Windows.Forms.Label();
            // 
            // lblAdmin
            // 
            lblAdmin.AutoSize = true;
            this.pnlSettings.SetFlowBreak(lblAdmin, true);
            lblAdmin.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblAdmin.Location = new System.Drawing.Point(1, 474);
            lblAdmin.Margin = new System.Windows.Forms.Padding(1, 0, 0, 24);
            lblAdmin.Name = "lblAdmin";
            lblAdmin.Size = new System.Drawing.Size(101, 21);
            lblAdmin.TabIndex = 76;
            lblAdmin.Text = "Administrace";
            // 
            // lblPrices
            // 
            lblPrices.AutoSize = true;
            this.pnlSettings.SetFlowBreak(lblPrices, true);
            lblPrices.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblPrices.Location = new System.Drawing.Point(1, 3);
            lblPrices.Margin = new System.Windows.Forms.Padding(1, 3, 0, 24);
            lblPrices.Name = "lblPrices";
            lblPrices.Size = new System.Drawing.Size(45, 21);
            lblPrices.TabIndex = 69;
            lblPrices.Text = "Ceny";
            // 
            // lblReceipts
            // 
            lblReceipts.AutoSize = true;
            this.pnlSettings.SetFlowBreak(lblReceipts, true);
            lblReceipts.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblReceipts.Location = new System.Drawing.Point(1, 245);
            lblReceipts.Margin = new System.Windows.Forms.Padding(1, 24, 0, 24);
            lblReceipts.Name = "lblReceipts";
            lblReceipts.Size = new System.Drawing.Size(66, 21);
            lblReceipts.TabIndex = 83;
            lblReceipts.Text = "Účtenky";
            // 
            // lblStatements
            // 
            lblStatements.AutoSize = true;
            this.pnlSettings.SetFlowBreak(lblStatements, true);
            lblStatements.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblStatements.Location = new System.Drawing.Point(1, 335);
            lblStatements.Margin = new System.Windows.Forms.Padding(1, 0, 0, 24);
            lblStatements.Name = "lblStatements";
            lblStatements.Size = new System.Drawing.Size(74, 21);
            lblStatements.TabIndex = 63;
            lblStatements.Text = "Uzávěrky";
            // 
            // lblHttpServer
            // 
            lblHttpServer.AutoSize = true;
            this.pnlSettings.SetFlowBreak(lblHttpServer, true);
            lblHttpServer.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblHttpServer.Location = new System.Drawing.Point(1, 799);
            lblHttpServer.Margin = new System.Windows.Forms.Padding(1, 0, 0, 24);
            lblHttpServer.Name = "lblHttpServer";
            lblHttpServer.Size = new System.Drawing.Size(114, 21);
            lblHttpServer.TabIndex = 73;
            lblHttpServer.Text = "Externí zařízení";
            // 
            // pnlSettings
            // 
            this.pnlSettings.AutoScroll = true;
            this.pnlSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlSettings.Controls.Add(lblPrices);
            this.pnlSettings.Controls.Add(this.chkPricesWithoutVat);
            this.pnlSettings.Controls.Add(this.chkCustomerDiscountSeparated);
            this.pnlSettings.Controls.Add(this.chkPaymentForm);
            this.pnlSettings.Controls.Add(this.chkCustomPaymentMethod);
            this.pnlSettings.Controls.Add(this.txtCustomPaymentMethodName);
            this.pnlSettings.Controls.Add(this.chkCurrencies);
            this.pnlSettings.Controls.Add(this.numEurRate);
            this.pnlSettings.Controls.Add(this.lblEurRate);
            this.pnlSettings.Controls.Add(lblReceipts);
            this.pnlSettings.Controls.Add(this.chkPrintCustomNumber);
            this.pnlSettings.Controls.Add(lblStatements);
            this.pnlSettings.Controls.Add(this.chkPrintStatement);
            this.pnlSettings.Controls.Add(this.chkStatementEmail);
            this.pnlSettings.Controls.Add(this.txtStatementEmail);
            this.pnlSettings.Controls.Add(lblAdmin);
            this.pnlSettings.Controls.Add(this.chkAdminUsers);
            this.pnlSettings.Controls.Add(this.chkModuleTables);
            this.pnlSettings.Controls.Add(this.chkModuleMap);
            this.pnlSettings.Controls.Add(this.lblBackup);
            this.pnlSettings.Controls.Add(this.lblBackupPath);
            this.pnlSettings.Controls.Add(this.txtBackupPath);
            this.pnlSettings.Controls.Add(this.btnSelectBackupPath);
            this.pnlSettings.Controls.Add(this.lblBackupPathHint);
            this.pnlSettings.Controls.Add(this.btnImportBackup);
            this.pnlSettings.Controls.Add(this.lblImportBackupHint);
            this.pnlSettings.Controls.Add(lblHttpServer);
            this.pnlSettings.Controls.Add(this.chkHttpServerEnabled);
            this.pnlSettings.Controls.Add(this.lblHttpServerAddresses);
            this.pnlSettings.Controls.Add(this.cmbHttpServerAddresses);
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
            // chkPricesWithoutVat
            // 
            this.chkPricesWithoutVat.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkPricesWithoutVat, true);
            this.chkPricesWithoutVat.Location = new System.Drawing.Point(6, 51);
            this.chkPricesWithoutVat.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkPricesWithoutVat.Name = "chkPricesWithoutVat";
            this.chkPricesWithoutVat.Size = new System.Drawing.Size(159, 17);
            this.chkPricesWithoutVat.TabIndex = 68;
            this.chkPricesWithoutVat.Text = "Veškeré ceny jsou bez DPH";
            this.chkPricesWithoutVat.UseVisualStyleBackColor = true;
            // 
            // chkCustomerDiscountSeparated
            // 
            this.chkCustomerDiscountSeparated.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkCustomerDiscountSeparated, true);
            this.chkCustomerDiscountSeparated.Location = new System.Drawing.Point(6, 74);
            this.chkCustomerDiscountSeparated.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkCustomerDiscountSeparated.Name = "chkCustomerDiscountSeparated";
            this.chkCustomerDiscountSeparated.Size = new System.Drawing.Size(230, 17);
            this.chkCustomerDiscountSeparated.TabIndex = 70;
            this.chkCustomerDiscountSeparated.Text = "Zákaznická sleva jako samostatná položka";
            this.chkCustomerDiscountSeparated.UseVisualStyleBackColor = true;
            // 
            // chkPaymentForm
            // 
            this.chkPaymentForm.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkPaymentForm, true);
            this.chkPaymentForm.Location = new System.Drawing.Point(6, 97);
            this.chkPaymentForm.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkPaymentForm.Name = "chkPaymentForm";
            this.chkPaymentForm.Size = new System.Drawing.Size(354, 17);
            this.chkPaymentForm.TabIndex = 85;
            this.chkPaymentForm.Text = "Při platbě v hotovosti zobrazovat dialog pro výpočet částky k vrácení";
            this.chkPaymentForm.UseVisualStyleBackColor = true;
            // 
            // chkCustomPaymentMethod
            // 
            this.chkCustomPaymentMethod.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkCustomPaymentMethod, true);
            this.chkCustomPaymentMethod.Location = new System.Drawing.Point(6, 120);
            this.chkCustomPaymentMethod.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkCustomPaymentMethod.Name = "chkCustomPaymentMethod";
            this.chkCustomPaymentMethod.Size = new System.Drawing.Size(223, 17);
            this.chkCustomPaymentMethod.TabIndex = 86;
            this.chkCustomPaymentMethod.Text = "Vlastní platební metoda místo Stravenek:";
            this.chkCustomPaymentMethod.UseVisualStyleBackColor = true;
            this.chkCustomPaymentMethod.CheckedChanged += new System.EventHandler(this.chkCustomPaymentMethod_CheckedChanged);
            // 
            // txtCustomPaymentMethodName
            // 
            this.pnlSettings.SetFlowBreak(this.txtCustomPaymentMethodName, true);
            this.txtCustomPaymentMethodName.Location = new System.Drawing.Point(24, 146);
            this.txtCustomPaymentMethodName.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
            this.txtCustomPaymentMethodName.Name = "txtCustomPaymentMethodName";
            this.txtCustomPaymentMethodName.Size = new System.Drawing.Size(230, 20);
            this.txtCustomPaymentMethodName.TabIndex = 87;
            // 
            // chkCurrencies
            // 
            this.chkCurrencies.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkCurrencies, true);
            this.chkCurrencies.Location = new System.Drawing.Point(6, 172);
            this.chkCurrencies.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkCurrencies.Name = "chkCurrencies";
            this.chkCurrencies.Size = new System.Drawing.Size(336, 17);
            this.chkCurrencies.TabIndex = 80;
            this.chkCurrencies.Text = "Umožnit přijímat hotovost v eurech a vracet v českých korunách:";
            this.chkCurrencies.UseVisualStyleBackColor = true;
            this.chkCurrencies.CheckedChanged += new System.EventHandler(this.chkCurrencies_CheckedChanged);
            // 
            // numEurRate
            // 
            this.numEurRate.DecimalPlaces = 2;
            this.numEurRate.Location = new System.Drawing.Point(24, 198);
            this.numEurRate.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
            this.numEurRate.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numEurRate.Name = "numEurRate";
            this.numEurRate.Size = new System.Drawing.Size(120, 20);
            this.numEurRate.TabIndex = 81;
            this.numEurRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblEurRate
            // 
            this.lblEurRate.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.lblEurRate, true);
            this.lblEurRate.Location = new System.Drawing.Point(150, 201);
            this.lblEurRate.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblEurRate.Name = "lblEurRate";
            this.lblEurRate.Size = new System.Drawing.Size(72, 13);
            this.lblEurRate.TabIndex = 82;
            this.lblEurRate.Text = "CZK = 1 EUR";
            // 
            // chkPrintCustomNumber
            // 
            this.chkPrintCustomNumber.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkPrintCustomNumber, true);
            this.chkPrintCustomNumber.Location = new System.Drawing.Point(6, 293);
            this.chkPrintCustomNumber.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkPrintCustomNumber.Name = "chkPrintCustomNumber";
            this.chkPrintCustomNumber.Size = new System.Drawing.Size(239, 17);
            this.chkPrintCustomNumber.TabIndex = 84;
            this.chkPrintCustomNumber.Text = "Tisknout denní číslo objednávky na účtenku";
            this.chkPrintCustomNumber.UseVisualStyleBackColor = true;
            // 
            // chkPrintStatement
            // 
            this.chkPrintStatement.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkPrintStatement, true);
            this.chkPrintStatement.Location = new System.Drawing.Point(6, 383);
            this.chkPrintStatement.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkPrintStatement.Name = "chkPrintStatement";
            this.chkPrintStatement.Size = new System.Drawing.Size(113, 17);
            this.chkPrintStatement.TabIndex = 66;
            this.chkPrintStatement.Text = "Tisknout uzávěrky";
            this.chkPrintStatement.UseVisualStyleBackColor = true;
            // 
            // chkStatementEmail
            // 
            this.chkStatementEmail.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkStatementEmail, true);
            this.chkStatementEmail.Location = new System.Drawing.Point(6, 406);
            this.chkStatementEmail.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkStatementEmail.Name = "chkStatementEmail";
            this.chkStatementEmail.Size = new System.Drawing.Size(153, 17);
            this.chkStatementEmail.TabIndex = 67;
            this.chkStatementEmail.Text = "Zasílat uzávěrky na e-mail:";
            this.chkStatementEmail.UseVisualStyleBackColor = true;
            this.chkStatementEmail.CheckedChanged += new System.EventHandler(this.chkStatementEmail_CheckedChanged);
            // 
            // txtStatementEmail
            // 
            this.pnlSettings.SetFlowBreak(this.txtStatementEmail, true);
            this.txtStatementEmail.Location = new System.Drawing.Point(24, 432);
            this.txtStatementEmail.Margin = new System.Windows.Forms.Padding(24, 3, 3, 3);
            this.txtStatementEmail.Name = "txtStatementEmail";
            this.txtStatementEmail.Size = new System.Drawing.Size(230, 20);
            this.txtStatementEmail.TabIndex = 65;
            // 
            // chkAdminUsers
            // 
            this.chkAdminUsers.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkAdminUsers, true);
            this.chkAdminUsers.Location = new System.Drawing.Point(6, 522);
            this.chkAdminUsers.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkAdminUsers.Name = "chkAdminUsers";
            this.chkAdminUsers.Size = new System.Drawing.Size(166, 17);
            this.chkAdminUsers.TabIndex = 77;
            this.chkAdminUsers.Text = "Správa uživatelů a oprávnění";
            this.chkAdminUsers.UseVisualStyleBackColor = true;
            // 
            // chkModuleTables
            // 
            this.chkModuleTables.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkModuleTables, true);
            this.chkModuleTables.Location = new System.Drawing.Point(6, 545);
            this.chkModuleTables.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkModuleTables.Name = "chkModuleTables";
            this.chkModuleTables.Size = new System.Drawing.Size(49, 17);
            this.chkModuleTables.TabIndex = 78;
            this.chkModuleTables.Text = "Stoly";
            this.chkModuleTables.UseVisualStyleBackColor = true;
            this.chkModuleTables.CheckedChanged += new System.EventHandler(this.chkModuleTables_CheckedChanged);
            // 
            // chkModuleMap
            // 
            this.chkModuleMap.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkModuleMap, true);
            this.chkModuleMap.Location = new System.Drawing.Point(6, 568);
            this.chkModuleMap.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkModuleMap.Name = "chkModuleMap";
            this.chkModuleMap.Size = new System.Drawing.Size(59, 17);
            this.chkModuleMap.TabIndex = 79;
            this.chkModuleMap.Text = "Mapka";
            this.chkModuleMap.UseVisualStyleBackColor = true;
            // 
            // lblBackup
            // 
            this.lblBackup.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.lblBackup, true);
            this.lblBackup.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblBackup.Location = new System.Drawing.Point(1, 610);
            this.lblBackup.Margin = new System.Windows.Forms.Padding(1, 0, 0, 24);
            this.lblBackup.Name = "lblBackup";
            this.lblBackup.Size = new System.Drawing.Size(87, 21);
            this.lblBackup.TabIndex = 56;
            this.lblBackup.Text = "Zálohování";
            // 
            // lblBackupPath
            // 
            this.lblBackupPath.Location = new System.Drawing.Point(6, 655);
            this.lblBackupPath.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.lblBackupPath.Name = "lblBackupPath";
            this.lblBackupPath.Size = new System.Drawing.Size(140, 23);
            this.lblBackupPath.TabIndex = 60;
            this.lblBackupPath.Text = "Složka se zálohami:";
            this.lblBackupPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtBackupPath
            // 
            this.txtBackupPath.Location = new System.Drawing.Point(152, 656);
            this.txtBackupPath.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.txtBackupPath.Name = "txtBackupPath";
            this.txtBackupPath.ReadOnly = true;
            this.txtBackupPath.Size = new System.Drawing.Size(230, 20);
            this.txtBackupPath.TabIndex = 59;
            // 
            // btnSelectBackupPath
            // 
            this.pnlSettings.SetFlowBreak(this.btnSelectBackupPath, true);
            this.btnSelectBackupPath.Location = new System.Drawing.Point(385, 655);
            this.btnSelectBackupPath.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnSelectBackupPath.Name = "btnSelectBackupPath";
            this.btnSelectBackupPath.Size = new System.Drawing.Size(92, 23);
            this.btnSelectBackupPath.TabIndex = 58;
            this.btnSelectBackupPath.Text = "Vybrat složku";
            this.btnSelectBackupPath.UseVisualStyleBackColor = true;
            this.btnSelectBackupPath.Click += new System.EventHandler(this.btnSelectBackupPath_Click);
            // 
            // lblBackupPathHint
            // 
            this.lblBackupPathHint.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.lblBackupPathHint, true);
            this.lblBackupPathHint.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblBackupPathHint.Location = new System.Drawing.Point(152, 681);
            this.lblBackupPathHint.Margin = new System.Windows.Forms.Padding(152, 3, 3, 0);
            this.lblBackupPathHint.Name = "lblBackupPathHint";
            this.lblBackupPathHint.Size = new System.Drawing.Size(529, 13);
            this.lblBackupPathHint.TabIndex = 61;
            this.lblBackupPathHint.Text = "Zde se zálohuje kompletní databáze programu, tj. všechny produkty, účtenky, uzávěr" +
    "ky, statistiky a nastavení.";
            // 
            // btnImportBackup
            // 
            this.pnlSettings.SetFlowBreak(this.btnImportBackup, true);
            this.btnImportBackup.Location = new System.Drawing.Point(152, 728);
            this.btnImportBackup.Margin = new System.Windows.Forms.Padding(152, 12, 3, 3);
            this.btnImportBackup.Name = "btnImportBackup";
            this.btnImportBackup.Size = new System.Drawing.Size(137, 23);
            this.btnImportBackup.TabIndex = 57;
            this.btnImportBackup.Text = "Obnovit ze zálohy";
            this.btnImportBackup.UseVisualStyleBackColor = true;
            this.btnImportBackup.Click += new System.EventHandler(this.btnImportBackup_Click);
            // 
            // lblImportBackupHint
            // 
            this.lblImportBackupHint.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.lblImportBackupHint, true);
            this.lblImportBackupHint.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lblImportBackupHint.Location = new System.Drawing.Point(152, 757);
            this.lblImportBackupHint.Margin = new System.Windows.Forms.Padding(152, 3, 3, 3);
            this.lblImportBackupHint.Name = "lblImportBackupHint";
            this.lblImportBackupHint.Size = new System.Drawing.Size(299, 13);
            this.lblImportBackupHint.TabIndex = 62;
            this.lblImportBackupHint.Text = "Obnoví ze zálohového souboru kompletní databázi programu.";
            this.lblImportBackupHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkHttpServerEnabled
            // 
            this.chkHttpServerEnabled.AutoSize = true;
            this.pnlSettings.SetFlowBreak(this.chkHttpServerEnabled, true);
            this.chkHttpServerEnabled.Location = new System.Drawing.Point(6, 847);
            this.chkHttpServerEnabled.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkHttpServerEnabled.Name = "chkHttpServerEnabled";
            this.chkHttpServerEnabled.Size = new System.Drawing.Size(440, 17);
            this.chkHttpServerEnabled.TabIndex = 71;
            this.chkHttpServerEnabled.Text = "Povolit připojení zákaznického displeje, mobilního číšníka a dalších externích za" +
    "řízení";
            this.chkHttpServerEnabled.UseVisualStyleBackColor = true;
            this.chkHttpServerEnabled.CheckedChanged += new System.EventHandler(this.chkHttpServerEnabled_CheckedChanged);
            // 
            // lblHttpServerAddresses
            // 
            this.lblHttpServerAddresses.Location = new System.Drawing.Point(6, 871);
            this.lblHttpServerAddresses.Margin = new System.Windows.Forms.Padding(6, 3, 3, 0);
            this.lblHttpServerAddresses.Name = "lblHttpServerAddresses";
            this.lblHttpServerAddresses.Size = new System.Drawing.Size(140, 21);
            this.lblHttpServerAddresses.TabIndex = 74;
            this.lblHttpServerAddresses.Text = "Adresa serveru:";
            this.lblHttpServerAddresses.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbHttpServerAddresses
            // 
            this.cmbHttpServerAddresses.Enabled = false;
            this.pnlSettings.SetFlowBreak(this.cmbHttpServerAddresses, true);
            this.cmbHttpServerAddresses.FormattingEnabled = true;
            this.cmbHttpServerAddresses.Location = new System.Drawing.Point(152, 871);
            this.cmbHttpServerAddresses.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.cmbHttpServerAddresses.Name = "cmbHttpServerAddresses";
            this.cmbHttpServerAddresses.Size = new System.Drawing.Size(230, 21);
            this.cmbHttpServerAddresses.TabIndex = 75;
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(6, 916);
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
            this.lblSettingsSaved.Location = new System.Drawing.Point(102, 916);
            this.lblSettingsSaved.Margin = new System.Windows.Forms.Padding(3, 24, 3, 0);
            this.lblSettingsSaved.Name = "lblSettingsSaved";
            this.lblSettingsSaved.Size = new System.Drawing.Size(270, 27);
            this.lblSettingsSaved.TabIndex = 55;
            this.lblSettingsSaved.Text = "Nastavení úspěšně uloženo.";
            this.lblSettingsSaved.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSettingsSaved.Visible = false;
            // 
            // SettingsTab
            // 
            this.Controls.Add(this.pnlSettings);
            this.Description = "Obecná nastavení pokladního systému.";
            this.Icon = ((System.Drawing.Image)(resources.GetObject("$this.Icon")));
            this.Name = "SettingsTab";
            this.Size = new System.Drawing.Size(1364, 968);
            this.Title = "Nastavení";
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEurRate)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
