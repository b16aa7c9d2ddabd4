/*
 * A bulk-edit dialog for several products at once: each ticked checkbox unlocks one field, and
 * only ticked fields are written back. The constructor loads categories, fills the controls from
 * the passed MultipleProducts and applies user permissions. The CheckedChanged handlers keep each
 * editor's Enabled state in step with its checkbox or radio button. btnSave_Click writes the
 * chosen values into the same Products object that came in, then closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
	public partial class MultipleProductsForm : Form
	{
		/// <summary>
		/// The same instance passed to the constructor, changed in place by btnSave_Click, so the
		/// caller reads the result from its own reference.
		/// </summary>
		public MultipleProducts Products { get; private set; }

		public MultipleProductsForm( MultipleProducts products, User user )
		{
			this.InitializeComponent();

			// A VAT payer sees whether the edited price includes VAT; otherwise the tax checkbox
			// and field are hidden, so the tax is never ticked or saved.
			if ( Program.Config.CompanyIsVatPayer ) {
				this.chkPrice.Text = Program.Config.PricesWithoutVat
					? "Upravit cenu bez DPH"
					: "Upravit cenu s DPH";
			}
			else {
				this.chkTax.Visible = this.numTax.Visible = false;
			}

			// Categories go two levels deep: top-level ones from GetCategories(0), then each one's
			// children, shown as "Parent → Child". Keys are category Ids, and Dictionary.Add
			// throws if an Id repeats.
			var categories = new Dictionary<int, string>();
			foreach ( var parentCategory in Database.GetCategories( 0 ) ) {
				categories.Add( parentCategory.Id, parentCategory.Name );
				foreach ( var category in Database.GetCategories( parentCategory.Id ) ) {
					categories.Add( category.Id, parentCategory.Name + " → " + category.Name );
				}
			}
			// With no categories the combo gets no data source, so SelectedValue stays null and
			// btnSave_Click skips the category even when it is ticked.
			if ( categories.Count > 0 ) {
				// Binding a dictionary yields KeyValuePair items, hence "Value" for the text and
				// "Key" for the Id.
				this.cmbCategory.DataSource = new BindingSource( categories, null );
				this.cmbCategory.DisplayMember = "Value";
				this.cmbCategory.ValueMember = "Key";
			}

			this.Products = products;
			// A null value leaves that control at its designer default.
			if ( products.Category != null ) {
				this.cmbCategory.SelectedValue = products.Category.Id;
			}
			if ( products.Price != null ) {
				this.numPrice.Value = products.Price.Value;
			}
			if ( products.Tax != null ) {
				this.numTax.Value = products.Tax.Value;
			}
			if ( products.Valid != true ) {
				this.rbAvailableNever.Checked = false;
			}
			else if ( products.Availability != null ) {
				// A single date takes precedence over a range. A range is loaded only when both
				// From and To are set, and only then are the weekday boxes filled.
				if ( products.Availability.Date != null ) {
					this.rbAvailableDay.Checked = true;
					this.dtpAvailableDate.Value = products.Availability.Date.Value;
				}
				else if ( products.Availability.From != null && products.Availability.To != null ) {
					this.rbAvailableRange.Checked = true;
					// The same DateTime goes to both pickers; each shows only its date or its time
					// part through its custom format.
					this.dtpAvailableFromDate.Value = this.dtpAvailableFromTime.Value = products.Availability.From.Value;
					this.dtpAvailableToDate.Value = this.dtpAvailableToTime.Value = products.Availability.To.Value;
					this.chkAvailableMonday.Checked = products.Availability.Monday;
					this.chkAvailableTuesday.Checked = products.Availability.Tuesday;
					this.chkAvailableWednesday.Checked = products.Availability.Wednesday;
					this.chkAvailableThursday.Checked = products.Availability.Thursday;
					this.chkAvailableFriday.Checked = products.Availability.Friday;
					this.chkAvailableSaturday.Checked = products.Availability.Saturday;
					this.chkAvailableSunday.Checked = products.Availability.Sunday;
				}
			}
			// This must follow the loading above: checking rbAvailableDay or rbAvailableRange
			// fires their handlers, which enable their pickers. Everything is disabled again here
			// until chkValid is ticked.
			this.rbAvailableNever.Enabled =
			this.rbAvailableAlways.Enabled =
			this.rbAvailableDay.Enabled =
			this.rbAvailableRange.Enabled =
			this.dtpAvailableDate.Enabled =
			this.dtpAvailableFromDate.Enabled =
			this.dtpAvailableFromTime.Enabled =
			this.dtpAvailableToDate.Enabled =
			this.dtpAvailableToTime.Enabled =
			this.chkAvailableMonday.Enabled =
			this.chkAvailableTuesday.Enabled =
			this.chkAvailableWednesday.Enabled =
			this.chkAvailableThursday.Enabled =
			this.chkAvailableFriday.Enabled =
			this.chkAvailableSaturday.Enabled =
			this.chkAvailableSunday.Enabled = false;

			// A prices-only user can't tick category, availability or tax, so btnSave_Click can
			// change only the price. A null user gets no restriction.
			if ( user != null && user.EditProducts == User.EditProductsPermission.AllowedOnlyPrices ) {
				this.chkCategory.Enabled =
				this.chkValid.Enabled =
				this.chkTax.Enabled = false;
			}
		}

		void chkCategory_CheckedChanged( object sender, EventArgs e )
		{
			this.cmbCategory.Enabled = this.chkCategory.Checked;
		}

		void chkPrice_CheckedChanged( object sender, EventArgs e )
		{
			this.numPrice.Enabled =
			this.lblCurrency.Enabled = this.chkPrice.Checked;
		}

		void chkTax_CheckedChanged( object sender, EventArgs e )
		{
			this.numTax.Enabled =
			this.lblTaxUnit.Enabled = this.chkTax.Checked;
		}

		/// <summary>
		/// Unticking disables every availability control. Ticking re-enables the four radio buttons
		/// but only the pickers of the option that is currently checked.
		/// </summary>
		void chkValid_CheckedChanged( object sender, EventArgs e )
		{
			if ( !this.chkValid.Checked ) {
				this.rbAvailableNever.Enabled =
				this.rbAvailableAlways.Enabled =
				this.rbAvailableDay.Enabled =
				this.rbAvailableRange.Enabled =
				this.dtpAvailableDate.Enabled =
				this.dtpAvailableFromDate.Enabled =
				this.dtpAvailableFromTime.Enabled =
				this.dtpAvailableToDate.Enabled =
				this.dtpAvailableToTime.Enabled =
				this.chkAvailableMonday.Enabled =
				this.chkAvailableTuesday.Enabled =
				this.chkAvailableWednesday.Enabled =
				this.chkAvailableThursday.Enabled =
				this.chkAvailableFriday.Enabled =
				this.chkAvailableSaturday.Enabled =
				this.chkAvailableSunday.Enabled = false;
			}
			else {
				this.rbAvailableNever.Enabled =
				this.rbAvailableAlways.Enabled =
				this.rbAvailableDay.Enabled =
				this.rbAvailableRange.Enabled = true;
				if ( this.rbAvailableDay.Checked ) {
					this.dtpAvailableDate.Enabled = true;
				}
				else if ( this.rbAvailableRange.Checked ) {
					this.dtpAvailableFromDate.Enabled =
					this.dtpAvailableFromTime.Enabled =
					this.dtpAvailableToDate.Enabled =
					this.dtpAvailableToTime.Enabled =
					this.chkAvailableMonday.Enabled =
					this.chkAvailableTuesday.Enabled =
					this.chkAvailableWednesday.Enabled =
					this.chkAvailableThursday.Enabled =
					this.chkAvailableFriday.Enabled =
					this.chkAvailableSaturday.Enabled =
					this.chkAvailableSunday.Enabled = true;
				}
			}
		}

		/// <summary>
		/// CheckedChanged fires on the radio that was unchecked as well, so switching options
		/// disables the old option's pickers.
		/// </summary>
		void rbAvailableDay_CheckedChanged( object sender, EventArgs e )
		{
			this.dtpAvailableDate.Enabled = this.rbAvailableDay.Checked;
		}

		void rbAvailableRange_CheckedChanged( object sender, EventArgs e )
		{
			this.lblDash.Enabled =
			this.dtpAvailableFromDate.Enabled =
			this.dtpAvailableFromTime.Enabled =
			this.dtpAvailableToDate.Enabled =
			this.dtpAvailableToTime.Enabled =
			this.chkAvailableMonday.Enabled =
			this.chkAvailableTuesday.Enabled =
			this.chkAvailableWednesday.Enabled =
			this.chkAvailableThursday.Enabled =
			this.chkAvailableFriday.Enabled =
			this.chkAvailableSaturday.Enabled =
			this.chkAvailableSunday.Enabled = this.rbAvailableRange.Checked;
		}

		/// <summary>
		/// After Reset, only ticked sections assign values; an unticked section adds nothing to
		/// Products.
		/// </summary>
		void btnSave_Click( object sender, EventArgs e )
		{
			this.Products.Reset();
			if ( this.chkCategory.Checked && this.cmbCategory.SelectedValue != null ) {
				// The cast holds because ValueMember is the dictionary's int key.
				this.Products.Category = new Category( (int)this.cmbCategory.SelectedValue );
				this.Products.Category.Load();
			}
			if ( this.chkPrice.Checked ) {
				this.Products.Price = this.numPrice.Value;
			}
			if ( this.chkTax.Checked ) {
				this.Products.Tax = this.numTax.Value;
			}
			// Always sets Valid with no Availability. Day and Range set Availability and Valid.
			// With none of the three checked (the never option), Valid is false.
			if ( this.chkValid.Checked ) {
				if ( this.rbAvailableAlways.Checked ) {
					this.Products.Valid = true;
				}
				else {
					if ( this.rbAvailableDay.Checked ) {
						// .Date drops the time part, so only the calendar day is stored.
						this.Products.Availability = new ProductAvailability {
							Date = this.dtpAvailableDate.Value.Date,
						};
						this.Products.Valid = true;
					}
					else if ( this.rbAvailableRange.Checked ) {
						// Each bound joins the day from the date picker with the hour and minute
						// from the time picker, with seconds set to zero. For example, a time
						// picker at 14:30 gives the chosen day at 14:30:00.
						this.Products.Availability = new ProductAvailability {
							From = new DateTime(
								this.dtpAvailableFromDate.Value.Year,
								this.dtpAvailableFromDate.Value.Month,
								this.dtpAvailableFromDate.Value.Day,
								this.dtpAvailableFromTime.Value.Hour,
								this.dtpAvailableFromTime.Value.Minute,
								0
							),
							To = new DateTime(
								this.dtpAvailableToDate.Value.Year,
								this.dtpAvailableToDate.Value.Month,
								this.dtpAvailableToDate.Value.Day,
								this.dtpAvailableToTime.Value.Hour,
								this.dtpAvailableToTime.Value.Minute,
								0
							),
							Monday = this.chkAvailableMonday.Checked,
							Tuesday = this.chkAvailableTuesday.Checked,
							Wednesday = this.chkAvailableWednesday.Checked,
							Thursday = this.chkAvailableThursday.Checked,
							Friday = this.chkAvailableFriday.Checked,
							Saturday = this.chkAvailableSaturday.Checked,
							Sunday = this.chkAvailableSunday.Checked,
						};
						this.Products.Valid = true;
					}
					else {
						this.Products.Valid = false;
					}
				}
			}
			// Setting DialogResult closes the modal dialog with OK; the Cancel button closes it
			// with Cancel through its designer-set DialogResult.
			this.DialogResult = DialogResult.OK;
		}

		protected override void Dispose( bool disposing )
		{
			// The components container holds designer-created components and is disposed only on
			// an explicit Dispose.
			if ( disposing && this.components != null ) {
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
