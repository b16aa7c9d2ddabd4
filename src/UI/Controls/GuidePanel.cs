/*
 * Runs the first-run setup screen. The constructor reads the "modulePlazaro" config value and
 * shows either a Plazaro API-key entry or two business-type buttons. Every path ends by inserting
 * demo data and raising Finished, whose constructor-added handler clears Program.Config.FirstRun.
 * The Plazaro path checks the key, enables the module and copies the returned company and contact
 * details into Program.Config and the database config.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Modules;
using SyroFen.CytaVik.Modules.Plazaro;
using SyroFen.CytaVik.Properties;

namespace SyroFen.CytaVik.UI.Controls
{
    public partial class GuidePanel : UserControl
    {

        /// <summary>
        /// Stays null unless modulePlazaro is "1". In that case the connect button stays hidden.
        /// </summary>
        private PlazaroModule _plazaro;

        public event EventHandler Finished;

        public GuidePanel()
        {
            InitializeComponent();

            BackColor = Colors.AppBackColor;
            DoubleBuffered = true;

            // Multicast handlers run in the order they were subscribed, so this one runs before
            // any handler a caller attaches later.
            Finished += (s, e) => { Program.Config.FirstRun = false; };
            ParentChanged += GuidePanel_ParentChanged;
            ResizeRedraw = true;

            btnCompanyTypeRestaurant.Tag = CompanyType.Restaurant;
            btnCompanyTypeRetailOrServices.Tag = CompanyType.RetailOrServices;

            lblGuidePlazaroApiKeyError.ForeColor = Colors.Danger;

            // Only the exact string "1" enables the Plazaro path; any other value, or none, shows
            // the company-type buttons.
            if (Database.GetConfigValue("modulePlazaro") == "1")
                _plazaro = new PlazaroModule();

            if (_plazaro != null)
            {
                lblGuideWelcomeMessage2.Text = "Zadejte prosím API klíč potřebný pro správné napojení na Váš účet v rezervačím systému Plazaro.";

                picPlazaroLogo.Visible = true;
                lblGuidePlazaroApiKey.Visible = true;
                txtGuidePlazaroApiKey.Visible = true;
                btnGuideConnectPlazaro.Visible = true;
            }
            else
            {
                lblGuideWelcomeMessage1.Text = "Vyberte prosím typ podniku, ve kterém budete pokladní systém používat.";
                lblGuideWelcomeMessage2.Text = "Pokladní systém bude přednastaven dle zvoleného typu.";

                btnCompanyTypeRestaurant.Visible = true;
                btnCompanyTypeRetailOrServices.Visible = true;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint this window and its children together with
                // double buffering. Together with DoubleBuffered and ResizeRedraw, this limits
                // flicker when the background is redrawn.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        private void GuidePanel_ParentChanged(object sender, EventArgs e)
        {
            // ParentForm is null until the panel sits on a form. Each parent change that lands on
            // a form adds another pair of handlers.
            if (ParentForm != null)
            {
                ParentForm.ResizeBegin += (_s, _e) => { _resizing = true; };
                // Invalidate repaints once at the end, drawing the background that Paint skipped
                // during the drag.
                ParentForm.ResizeEnd += (_s, _e) => { _resizing = false; Invalidate(); };
            }
        }

        private bool _resizing = false;

        private void GuidePanel_Paint(object sender, PaintEventArgs e)
        {
            var gfx = e.Graphics;

            if (!_resizing)
                gfx.DrawImage(Resources.bg, Width / 2 - 960, Height / 2 - 540);

            using (var brush = new SolidBrush(BackColor))
                gfx.FillRectangle(brush, 0, Height / 2 - 220, Width, 440);
        }

        private void btnGuideConnectPlazaro_Click(object sender, EventArgs e)
        {
            // An empty key is rejected here, before the module is contacted.
            if (txtGuidePlazaroApiKey.Text.Length == 0)
            {
                lblGuidePlazaroApiKeyError.Text = "Zadejte prosím API klíč.";
                lblGuidePlazaroApiKeyError.Visible = true;
                return;
            }

            btnGuideConnectPlazaro.Enabled = false;
            // Refresh paints the disabled state at once, because the ValidateApiKey call below
            // runs on the UI thread.
            btnGuideConnectPlazaro.Refresh();

            var valid = _plazaro.ValidateApiKey(txtGuidePlazaroApiKey.Text);

            btnGuideConnectPlazaro.Enabled = true;

            if (!valid)
            {
                lblGuidePlazaroApiKeyError.Text = "Zadaný API klíč není platný.";
                lblGuidePlazaroApiKeyError.Visible = true;
                return;
            }

            // The key is stored only after it has been validated, and it is set before the module
            // is enabled.
            _plazaro.ApiKey = txtGuidePlazaroApiKey.Text;
            _plazaro.EnablePlazaroModule();

            var config = _plazaro.GetProperty(true);
            // With a null result the existing company settings are kept, but demo data is still
            // inserted and Finished still raised.
            if (config != null)
            {
                Program.Config.CompanyIC = config.CompanyID;
                Program.Config.CompanyDIC = config.CompanyVatID;
                Program.Config.CompanyName = config.CompanyName;
                Program.Config.CompanyAddress = config.CompanyAddress;
                Program.Config.CompanyCity = config.CompanyCity;
                Program.Config.CompanyZIP = config.CompanyZip;
                Program.Config.Name = config.Name;
                Program.Config.ContactEmail = config.Email;
                Program.Config.ContactPhone = config.Phone;

                Database.UpdateConfig("name", Program.Config.Name);
                Database.UpdateConfig("companyName", Program.Config.CompanyName);
                Database.UpdateConfig("companyCity", Program.Config.CompanyCity);
                Database.UpdateConfig("companyAddress", Program.Config.CompanyAddress);
                Database.UpdateConfig("companyZIP", Program.Config.CompanyZIP);
                Database.UpdateConfig("companyIC", Program.Config.CompanyIC);
                Database.UpdateConfig("companyDIC", Program.Config.CompanyDIC);
                Database.UpdateConfig("contactEmail", Program.Config.ContactEmail);
                Database.UpdateConfig("contactPhone", Program.Config.ContactPhone);
            }

            // The Plazaro path always seeds the restaurant demo data.
            Database.InsertDemoData(CompanyType.Restaurant);

            Finished?.Invoke(this, EventArgs.Empty);
        }

        private void btnCompanyTypeRestaurant_Click(object sender, EventArgs e)
        {
            // The two company-type handlers differ only in the CompanyType they pass.
            Database.InsertDemoData(CompanyType.Restaurant);
            Finished?.Invoke(this, EventArgs.Empty);
        }

        private void btnCompanyTypeRetailOrServices_Click(object sender, EventArgs e)
        {
            Database.InsertDemoData(CompanyType.RetailOrServices);
            Finished?.Invoke(this, EventArgs.Empty);
        }

    }
}
