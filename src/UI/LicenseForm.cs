/*
 * Shows a license summary dialog. The constructor recolors the laid-out controls from the shared
 * Colors values, fills them from the given License, and chooses the expiry wording and colors. The
 * Paint handler draws a panel band behind the support block, and the extend button opens a web
 * page for the license key.
 */
using SyroFen.CytaVik.Data;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI {
	public partial class LicenseForm:Form {

		/// <summary>
		/// Created once per form and reused by every Paint call.
		/// </summary>
		private Brush bgSupportPanel = new SolidBrush( Colors.PanelBackColor );

		private readonly License license;

		public LicenseForm( License license ) {
			InitializeComponent();

			this.license = license;

			BackColor = Colors.AppBackColor;

			btnClose.BackColor =
				btnExtend.BackColor = Colors.ButtonDefaultBackColor;

			lblLicensedTo.BackColor =
				lblRemainingDays.BackColor =
				lblLicense.BackColor =
				lblExpirationDate.BackColor =
				lblCustomerSupportPhone.BackColor =
				lblCustomerSupportMail.BackColor =
				lblCustomerSupportContact.BackColor =
				lblCustomerSupport.BackColor =
				lblCustomerServiceDescription.BackColor =
				lblCompanyName.BackColor =
				lblCompanyIC.BackColor = Colors.PanelBackColor;

			lblCustomerSupport.ForeColor =
				lblLicense.ForeColor = Colors.TitleColor;

			lblCustomerSupportMail.ForeColor =
				lblCustomerServiceDescription.ForeColor =
				lblRemainingDays.ForeColor =
				lblPricing.ForeColor =
				lblLicenseKey.ForeColor =
				lblLicensedTo.ForeColor =
				lblKey.ForeColor = Colors.TextColor;

			lblTitle.Text = license.Version;
			lblPricing.Text = ( license.Price == 0 ) ? "zdarma po omezenou dobu" : license.Price.ToString( "C", Program.Config.Locale ) + " / měsíc";
			// Shows only the first seven characters, so Key must have at least seven or Substring
			// throws.
			lblKey.Text = license.Key.Substring( 0, 7 );
			lblExpirationDate.Text = license.Expires.ToString( "ddd, d. MMMM yyyy" );
			lblCompanyIC.Text = "IČ " + license.IC;
			lblCompanyName.Text = license.Name;

			btnExtend.Visible = license.Extendable;

			if( !license.Expirable ) {
				lblRemainingDays.Visible =
				lblExpirationDate.Visible = false;
			} else {
				if( license.Expires < DateTime.Now ) {
					lblRemainingDays.Text = "Platnost licence skončila:";
					lblExpirationDate.ForeColor = lblRemainingDays.ForeColor = Colors.Danger;

					// Expiry before yesterday's midnight relabels the close button "Ukončit"; a
					// fresher lapse gets "Rozumím".
					if( license.Expires < DateTime.Today.AddDays( -1 ) ) btnClose.Text = "Ukončit";
					else btnClose.Text = "Rozumím";
				} else {
					// Truncates to whole days, then adds one: 0.4 days left shows 1, and 2.7 shows
					// 3.
					var remainingDays = (int) license.Expires.Subtract( DateTime.Now ).TotalDays + 1;
					// Czech plural forms are 1 → "den", 2–4 → "dny", and anything else → "dní".
					var remainingDaysText = remainingDays == 1 ? "den" : ( remainingDays > 1 && remainingDays < 5 ) ? "dny" : "dní";
					lblRemainingDays.Text = string.Format( "Platnost licence vyprší za {0} {1}:", remainingDays, remainingDaysText );

					if( license.Expires < DateTime.Now.AddDays( 14 ) ) {
						lblExpirationDate.ForeColor = lblRemainingDays.ForeColor = Colors.Warning;
					}
				}
			}
		}

		private void ExpirationForm_Paint( object sender, PaintEventArgs e ) {
			var g = e.Graphics;
			// The band spans the full width, from 18 px above the support title to 18 px below the
			// extend button; with tops 88 and 224 and a button height of 44, that gives y 70 and
			// height 216.
			var rect = new Rectangle( 0, lblCustomerSupport.Top - 18, Width, btnExtend.Bottom + 18 - ( lblCustomerSupport.Top - 18 ) );
			g.FillRectangle( bgSupportPanel, rect );
		}

		private void btnExtend_Click( object sender, EventArgs e ) {
			// Appends the full key, not the seven-character prefix shown in the dialog.
			Process.Start( "https://licensing.example/licence/" + license.Key );
		}
	}
}
