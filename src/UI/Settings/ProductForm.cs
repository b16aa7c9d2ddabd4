/*
 * Edits an existing product or collects a new one. The constructor fills the controls from the
 * given Product, or from a default category when creating. btnSave_Click checks the name, bar code
 * and quick-select number against the database and writes the control values back into Product,
 * then sets DialogResult to OK. Save-and-add closes with Retry and sets the Retry flag, which
 * makes ProductForm_Shown clear the fields for the next product. Key presses on the form's direct
 * non-button children go to BarCodeReaderService, and a finished scan makes the save button fill
 * the bar code instead of saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Helpers;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Settings.Controls;

namespace SyroFen.CytaVik.UI.Settings
{
	public partial class ProductForm : Form
	{
		/// <summary>
		/// Holds the codes only when there are two or more; otherwise it is null and the single
		/// code, if any, lives in txtBarCode.
		/// </summary>
		private List<String> barCodes;
		/// <summary>
		/// Set by btnSaveAndAdd_Click; ProductForm_Shown reads it to clear the fields and then sets
		/// it back to false.
		/// </summary>
		private Boolean Retry;
		/// <summary>
		/// Static, so every instance shares it; the constructor calls ToggleAdvancedMode(false) to
		/// apply the last state without flipping it.
		/// </summary>
		private static Boolean AdvancedMode;
		/// <summary>
		/// Receives the focused control in Control_KeyDown when BarCodeReaderService.Add returns
		/// false, and is reset in btnSave_Click once a scanned code is used.
		/// </summary>
		private ControlState BarCodedControlState;

		/// <summary>
		/// Null for a new product until btnSave_Click creates one; for an edit it is the passed
		/// instance, which btnSave_Click updates in place.
		/// </summary>
		public Product Product {get; private set;}

		/// <summary>
		/// Switches between two modes. With two or more codes the list is kept in barCodes, the
		/// text box is disabled and shows a count, for example "3 čárové kódy" for counts 2 to 4
		/// and "5 čárových kódů" from 5 up. With zero or one code the text box is editable again
		/// and holds that code.
		/// </summary>
		private List<String> BarCodes
		{
			get
			{
				if(barCodes != null) 
				{
					return barCodes;
				} 
				else if(txtBarCode.Text.Length > 0) 
				{
					// A single typed code is wrapped in a one-element list, so Product.BarCodes
					// gets a list either way; an empty box yields null.
					return new List<string>{txtBarCode.Text};
				}
				else 
				{
					return null;
				}
			}
			set
			{
				if(value != null && value.Count > 1)
				{
					barCodes = value;
					btnBarCodes.Text = "…";
					txtBarCode.Enabled = false;
					txtBarCode.Text = value.Count < 5 ?
						String.Format("{0} čárové kódy", value.Count) :
						String.Format("{0} čárových kódů", value.Count);
				}
				else
				{
					barCodes = null;
					btnBarCodes.Text = "+";
					txtBarCode.Enabled = true;
					// A one-element list goes back into the text box; null or an empty list clears
					// it.
					txtBarCode.Text = (value != null && value.Count == 1) ? value[0].ToString() : String.Empty;
					txtBarCode.Visible = true;
				}
			}
		}

		public ProductForm(User user, Product product = null, Category defaultCategory = null)
		{
			// LoadCategories below must run before any cmbCategory.SelectedValue assignment,
			// because SelectedValue only matches once the data source is set.
			InitializeComponent();

			BarCodedControlState = new ControlState();

			// Only the form's direct children get the handler; controls nested in pnlBottom,
			// pnlNoRecipe or pnlRecipe do not.
			foreach(Control control in Controls)
			{
				if(!(control is Button))
				{
					control.KeyDown += Control_KeyDown;
				}
			}

			ToggleAdvancedMode(false);

			if(Program.Config.CompanyIsVatPayer)
			{
				lblPrice.Text = Program.Config.PricesWithoutVat ? "Cena bez DPH" : "Cena s DPH";
			}
			else
			{
				// Without VAT the tax field and its unit label are hidden, and the quantity unit
				// moves into the tax field's slot.
				lblTaxUnit.Visible				= numTax.Visible = false;
				txtUnit.Left					= numTax.Left;
				lblUnit.Left					= txtUnit.Left - 3;
			}

			NativeMethods.SetWindowTheme(pnlRecipe.Handle, "explorer", null);
			LoadCategories();

			if(Program.Modules.CrsTerminal.Enabled)
			{
				btnAttributes.Visible = true;
				// Narrowing to 397 makes the combo end at x 409 (12 + 397), just left of
				// btnAttributes at x 415.
				cmbCategory.Width = 397;
			}

			dtpAvailableFromTime.Value = DateTime.Today;
			// The default range spans the whole day; btnSave_Click drops the seconds, so it is
			// saved as 00:00 to 23:59.
			dtpAvailableToTime.Value = DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59);

			pnlRecipe.AddRecipeItemClick += pnlRecipe_AddRecipeItemLinkClick;
			pnlRecipe.RecipeItemClick += pnlRecipe_RecipeItemClick;

			Product = product;

			if(product != null)
			{
				Text = product.Name;

				if(product.Category != null) 
				{
					cmbCategory.SelectedValue = product.Category.Id;
				}

				// A copy is passed, so changes made through the bar code dialog reach the product
				// only when btnSave_Click assigns Product.BarCodes.
				BarCodes = product.BarCodes == null ? new List<String>() : new List<String>(product.BarCodes);

				txtName.Text = product.Name;
				txtUnit.Text = product.Unit;
				numNumber.Value = product.Number;
				numPrice.Value = product.Price;
				numTax.Value = product.Tax;
				btnAttributes.Tag = product.Attributes;
				chkValid.Checked = product.Valid;

				foreach(RecipeItem item in Database.GetRecipe(product.Id))
				{
					pnlRecipe.Add(item);
				}

				// Availability is reloaded from the database, replacing whatever the passed
				// product carried.
				product.Availability = Database.GetProductAvailability(product.Id);

				if(product.Availability != null)
				{
					// A set Date takes precedence. A range needs both From and To; any other
					// combination falls back to Always.
					if(product.Availability.Date.HasValue)
					{
						rbAvailableDay.Checked = true;
						dtpAvailableDate.Value = product.Availability.Date.Value;
					}
					else if(product.Availability.From.HasValue && product.Availability.To.HasValue)
					{
						rbAvailableRange.Checked = true;

						// The same DateTime goes into both pickers of each pair; each shows only
						// its date or time part through its custom format.
						dtpAvailableFromTime.Value = 
						dtpAvailableFromDate.Value = product.Availability.From.Value;

						dtpAvailableToTime.Value	= 
						dtpAvailableToDate.Value	= product.Availability.To.Value;

						chkAvailableMonday.Checked		= product.Availability.Monday;
						chkAvailableTuesday.Checked		= product.Availability.Tuesday;
						chkAvailableWednesday.Checked	= product.Availability.Wednesday;
						chkAvailableThursday.Checked	= product.Availability.Thursday;
						chkAvailableFriday.Checked		= product.Availability.Friday;
						chkAvailableSaturday.Checked	= product.Availability.Saturday;
						chkAvailableSunday.Checked		= product.Availability.Sunday;
					}
					else
					{
						rbAvailableAlways.Checked = true;
					}
				}

				// When editing, save-and-add is hidden and Enter triggers plain save instead.
				btnSaveAndAdd.Visible = false;

				AcceptButton = btnSave;
			}
			else
			{
				if(defaultCategory != null)
				{
					cmbCategory.SelectedValue = defaultCategory.Id;

					if(Program.Config.CompanyIsVatPayer) 
					{
						// The category's tax is used only for VAT payers; otherwise numTax keeps
						// its designer value.
						numTax.Value = defaultCategory.Tax;
					}
				}
				else
				{
					if(Program.Config.CompanyIsVatPayer)
					{
						numTax.Value = Database.GetDefaultCategoryTax();
					}
					else 
					{
						numTax.Value = 0;
					}
				}
			}

			//_________________________

			if(product == null)
			{
				// An empty string keeps the (string) casts in btnSave_Click and
				// btnAttributes_Click working for new products. The placeholder item stored in
				// pnlRecipe.Tag stands for the product itself. txtName_TextChanged and
				// txtUnit_TextChanged keep its name and unit in step.
				btnAttributes.Tag = "";
				pnlRecipe.Tag = new RecipeItem
				{
					StockItemId		= 0,
					Name			= txtName.Text,
					Quantity		= 1,
					Unit			= txtUnit.Text
				};
				pnlRecipe.Add((RecipeItem)pnlRecipe.Tag);
			}

			// Shows the recipe panel when it holds at least one item, otherwise the "no recipe"
			// panel.
			ToggleRecipePanel();

			//_________________________

			if(user != null && user.EditProducts == User.EditProductsPermission.AllowedOnlyPrices)
			{
				// With price-only permission every editing control except numPrice is disabled;
				// lnkAdvanced stays active, so the advanced section can still be viewed.
				txtName.Enabled = txtBarCode.Enabled = btnBarCodes.Enabled = numNumber.Enabled = numTax.Enabled =
				txtUnit.Enabled = cmbCategory.Enabled = btnAttributes.Enabled = pnlRecipe.Enabled =
				lnkEditRecipe.Enabled = chkValid.Enabled = rbAvailableAlways.Enabled = rbAvailableDay.Enabled = 
				rbAvailableRange.Enabled =
				dtpAvailableDate.Enabled = dtpAvailableFromDate.Enabled = dtpAvailableFromTime.Enabled =  
				dtpAvailableToDate.Enabled = dtpAvailableToTime.Enabled = chkAvailableMonday.Enabled =
				chkAvailableTuesday.Enabled = chkAvailableWednesday.Enabled = chkAvailableThursday.Enabled = 
				chkAvailableFriday.Enabled = chkAvailableSaturday.Enabled = chkAvailableSunday.Enabled = false;
				pnlRecipe.HideAddRecipeItemLink();
			}
		}

		//__________________________________________________________________________________________

		private void Control_KeyDown(object sender, KeyEventArgs e)
		{
			var control = sender as Control;
			if(control == null) return;

			char c;
			// Only keys that Translate maps to a character are fed to the reader service; all
			// others are ignored here.
			if(BarCodeReaderService.Translate((char)e.KeyValue, out c))
			{
				if(!BarCodeReaderService.Add(c))
				{
					BarCodedControlState.Set(control);
				}
			}
		}

		//__________________________________________________________________________________________

		private void LoadCategories()
		{
			// Keyed by id, so ids must be unique across groups, categories and subcategories,
			// because Dictionary.Add throws on a duplicate key.
			var categories = new Dictionary<Int32, String>();

			var groups = Database.GetCategoryGroups();
			// With no groups, a null entry makes the loop fetch top-level categories with parent
			// id 0 and omit the group prefix.
			if(groups.Count == 0) groups.Add(null);

			foreach(var group in groups)
			{
				if(group != null)
				{
					categories.Add(group.Id, group.Name);
				}

				foreach(var category in Database.GetCategories(group == null ? 0 : group.Id))
				{
					categories.Add(category.Id, category.Name);

					foreach(var subcategory in Database.GetCategories(category.Id))
					{
						// Subcategory labels carry their path, for example "Group → Category →
						// Sub", or "Category → Sub" without a group.
						categories.Add(subcategory.Id, group != null ?
							group.Name + " → " + category.Name + " → " + subcategory.Name :
							category.Name + " → " + subcategory.Name);
					}
				}
			}

			// With no categories the combo gets no data source, SelectedValue stays null and
			// btnSave_Click saves the product without a category.
			if(categories.Count > 0)
			{
				cmbCategory.DataSource = new BindingSource(categories, null);
				cmbCategory.DisplayMember = "Value";
				cmbCategory.ValueMember = "Key";
			}
		}

		//__________________________________________________________________________________________

		private void ProductForm_Shown(object sender, EventArgs e)
		{
			// After save-and-add, the fields are cleared for the next product while price, tax,
			// unit, category and availability keep their values.
			if(Retry)
			{
				Product			= null;
				BarCodes		= null;
				btnAttributes.Tag = "";
				numNumber.Value	= 0;
				txtName.Text	= "";

				// The same placeholder object is reused so the name and unit handlers keep
				// updating it; clearing txtName above has already blanked its name.
				var recipeItem = (RecipeItem)pnlRecipe.Tag;
				recipeItem.StockItemId		= 0;
				recipeItem.Quantity			= 1;
				recipeItem.Price			= 0;
				recipeItem.StockItemQuantity= 0;
				// Removes every recipe item from the panel, including those added for the previous
				// product, before re-adding the reset placeholder.
				pnlRecipe.Controls.Clear();
				pnlRecipe.Add(recipeItem);
				ToggleRecipePanel(true);

				Retry			= false;
			}

			txtName.Focus();
		}

		//__________________________________________________________________________________________

		private void ToggleAdvancedMode(Boolean toggle = true)
		{
			if(toggle) AdvancedMode = !AdvancedMode;

			// 545 pixels shows the availability section, and 326 cuts the form off below the
			// recipe area.
			Height = AdvancedMode ? 545 : 326;

			rbAvailableDay.Visible			=
			rbAvailableRange.Visible		= 
			rbAvailableAlways.Visible		=
			lblDivider.Visible				=
			lblDash.Visible					=
			lblAdvancedSettings.Visible		=
			chkValid.Visible				=
			chkAvailableWednesday.Visible	=
			chkAvailableTuesday.Visible		=
			chkAvailableThursday.Visible	=
			chkAvailableSunday.Visible		=
			chkAvailableSaturday.Visible	=
			chkAvailableMonday.Visible		=
			chkAvailableFriday.Visible		=
			dtpAvailableDate.Visible		=
			dtpAvailableFromDate.Visible	=
			dtpAvailableFromTime.Visible	=
			dtpAvailableToDate.Visible		=
			dtpAvailableToTime.Visible		= AdvancedMode;

			lnkAdvanced.Text = AdvancedMode ? "Skrýt pokročilé nastavení" : "Zobrazit pokročilé nastavení";
		}

		//__________________________________________________________________________________________

		private void ToggleRecipePanel()
		{
			ToggleRecipePanel(pnlRecipe.Recipe.Count > 0);
		}

		private void ToggleRecipePanel(Boolean visible)
		{
			pnlRecipe.Visible = btnPrintRecipe.Visible = visible;
			pnlNoRecipe.Visible = !visible;
		}

		//__________________________________________________________________________________________

		private void AddRecipeItem()
		{
			// The panel's add link is hidden while the dialog is open and shown again afterwards.
			pnlRecipe.HideAddRecipeItemLink();

			using(var form = new NewRecipeItemForm(txtUnit.Text))
			{
				// Centres the dialog horizontally over this form and places it so its bottom edge
				// is 3 pixels below the recipe panel's top offset; with Location.Y 100,
				// pnlRecipe.Top 170 and a dialog height of 150, the dialog's top is at 123.
				form.Location = new Point(Location.X + Width / 2 - form.Width / 2, Location.Y + pnlRecipe.Top - form.Height + 3);

				var formResult = DialogResult.Retry;
				// OK adds the item and ends the loop; Retry adds it and reopens the same dialog
				// for another item; any other result adds nothing and ends the loop.
				while(formResult == DialogResult.Retry)
				{
					formResult = form.ShowDialog();

					if(formResult == DialogResult.OK || formResult == DialogResult.Retry)
					{
						pnlRecipe.Add(form.RecipeItem);

						if(!pnlRecipe.Visible)
						{
							ToggleRecipePanel(true);
						}
					}
				}
			}

			pnlRecipe.ShowAddRecipeItemLink();
		}

		//__________________________________________________________________________________________
		
		private Boolean ValidateBarCode(out SimpleProduct product)
		{
			product = null;

			// An empty box passes without a lookup; the lookup itself uses the trimmed text.
			if(string.IsNullOrEmpty(txtBarCode.Text)) return true;
			else product = Database.GetSimpleProductByBarCode(txtBarCode.Text.Trim());

			// Valid when no product owns the code or when the owner is the product being edited.
			return product == null || (Product != null && Product.Id == product.Id);
		}

		private Boolean ValidateNumber(out SimpleProduct product)
		{
			// Zero means no quick-select number and always passes.
			if(numNumber.Value == 0)
			{
				product = null;
				return true;
			}
			else
			{
				product = Database.GetSimpleProductByNumber((int)numNumber.Value);
				return product == null || (Product != null && Product.Id == product.Id);
			}
		}

		//__________________________________________________________________________________________

		private void chkValid_CheckedChanged(object sender, EventArgs e)
		{
			// Checking re-enables the radio buttons and only the inputs of the selected option;
			// unchecking disables every availability input.
			if(chkValid.Checked)
			{
				rbAvailableAlways.Enabled = rbAvailableDay.Enabled = rbAvailableRange.Enabled = true;

				if(rbAvailableDay.Checked)
				{
					dtpAvailableDate.Enabled = true;
				}
				else if(rbAvailableRange.Checked)
				{
					dtpAvailableFromDate.Enabled = dtpAvailableFromTime.Enabled = dtpAvailableToDate.Enabled =
					dtpAvailableToTime.Enabled = chkAvailableMonday.Enabled = chkAvailableTuesday.Enabled =
					chkAvailableWednesday.Enabled = chkAvailableThursday.Enabled = chkAvailableFriday.Enabled =
					chkAvailableSaturday.Enabled = chkAvailableSunday.Enabled = true;
				}
			}
			else
			{
				rbAvailableAlways.Enabled = rbAvailableDay.Enabled = rbAvailableRange.Enabled = false;

				chkAvailableFriday.Enabled = chkAvailableThursday.Enabled = chkAvailableWednesday.Enabled =
				chkAvailableTuesday.Enabled = chkAvailableMonday.Enabled = dtpAvailableToTime.Enabled =
				dtpAvailableToDate.Enabled = dtpAvailableFromTime.Enabled = dtpAvailableFromDate.Enabled =
				dtpAvailableDate.Enabled = rbAvailableRange.Enabled = rbAvailableDay.Enabled = rbAvailableAlways.Enabled =
				chkAvailableSaturday.Enabled = chkAvailableSunday.Enabled = false;
			}
		}

		private void rbAvailableDay_CheckedChanged(object sender, EventArgs e)
		{
			dtpAvailableDate.Enabled = rbAvailableDay.Checked;
		}

		private void rbAvailableRange_CheckedChanged(object sender, EventArgs e)
		{
			// Enables the range inputs and weekday boxes only while the range option is selected.
			lblDash.Enabled				= dtpAvailableFromDate.Enabled = dtpAvailableFromTime.Enabled =
			dtpAvailableToDate.Enabled	= dtpAvailableToTime.Enabled = chkAvailableMonday.Enabled =
			chkAvailableTuesday.Enabled	= chkAvailableWednesday.Enabled = chkAvailableThursday.Enabled = 
			chkAvailableFriday.Enabled	= chkAvailableSaturday.Enabled = chkAvailableSunday.Enabled = rbAvailableRange.Checked;
		}

		//__________________________________________________________________________________________

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Enter is also the accept key, so when the reader service holds a valid code this
			// click is taken as the end of a scan: the code goes into txtBarCode and nothing is
			// saved.
			if(!String.IsNullOrEmpty(BarCodeReaderService.Code) && BarCodeReaderService.Valid)
			{
				BarCodedControlState.ResetState();

				if(txtBarCode.Enabled)
				{
					txtBarCode.Text = BarCodeReaderService.Code.ToString();

					if(txtBarCode.Focused)
					{
						// Moves the caret to the end of the inserted code.
						txtBarCode.SelectionStart = txtBarCode.TextLength;
					}
				}

				BarCodeReaderService.Reset();
			}
			else
			{
				if(txtName.Text == "")
				{
					MessageBox.Show("Zadejte prosím název produktu.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					txtName.Focus();
					return;
				}

				SimpleProduct storedProduct;

				// Only a single typed code is checked; when barCodes holds two or more codes this
				// check is skipped.
				if(barCodes == null && !ValidateBarCode(out storedProduct))
				{
					MessageBox.Show("Zadaný čárový kód již patří následujícímu produktu:\n" + storedProduct.Name + "\n\nZadejte prosím jiný čárový kód.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					txtBarCode.Focus();
					return;
				}

				if(!ValidateNumber(out storedProduct))
				{
					MessageBox.Show("Zadaná rychlá volba již patří následujícímu produktu:\n" + storedProduct.Name + "\n\nZvolte prosím jinou rychlou volbu.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					numNumber.Focus();
					return;
				}

				if(Product == null) Product = new Product();

				Product.Attributes = (string)btnAttributes.Tag;

				if(chkValid.Checked)
				{
					// Availability is stored only for the day or range options; Always, or an
					// unchecked chkValid, stores null.
					if(rbAvailableDay.Checked)
					{
						Product.Availability = new ProductAvailability
						{
							Date = dtpAvailableDate.Value.Date
						};
					}
					else if(rbAvailableRange.Checked)
					{
						// Each bound joins the date picker's date with the time picker's hour and
						// minute, with seconds set to 0.
						Product.Availability = new ProductAvailability
						{
							From = new DateTime(dtpAvailableFromDate.Value.Year, dtpAvailableFromDate.Value.Month, dtpAvailableFromDate.Value.Day,
										dtpAvailableFromTime.Value.Hour, dtpAvailableFromTime.Value.Minute, 0),
								
							To = new DateTime(dtpAvailableToDate.Value.Year, dtpAvailableToDate.Value.Month, dtpAvailableToDate.Value.Day,
										dtpAvailableToTime.Value.Hour, dtpAvailableToTime.Value.Minute, 0),

							Monday		= chkAvailableMonday.Checked,
							Tuesday		= chkAvailableTuesday.Checked,
							Wednesday	= chkAvailableWednesday.Checked,
							Thursday	= chkAvailableThursday.Checked,
							Friday		= chkAvailableFriday.Checked,
							Saturday	= chkAvailableSaturday.Checked,
							Sunday		= chkAvailableSunday.Checked
						};
					}
					else
					{
						Product.Availability = null;
					}
				}
				else
				{
					Product.Availability = null;
				}

				if(cmbCategory.SelectedValue == null)
				{
					Product.Category = null;
				}
				else if(Product.Category == null || Product.Category.Id != (int)cmbCategory.SelectedValue)
				{
					Product.Category = new Category{Id = (int)cmbCategory.SelectedValue};
				}

				Product.Number			= (int)numNumber.Value;
				Product.Name			= txtName.Text;
				Product.Recipe			= pnlRecipe.Recipe;
				Product.Price			= numPrice.Value;
				Product.Tax				= numTax.Value;
				Product.Unit			= txtUnit.Text;
				Product.Valid			= chkValid.Checked;
				// Through the property getter: the list, a one-element list, or null when no code
				// is entered.
				Product.BarCodes		= BarCodes;

				// Setting DialogResult closes the modal form.
				DialogResult			= DialogResult.OK;
			}
		}

		//__________________________________________________________________________________________

		private void btnSaveAndAdd_Click(object sender, EventArgs e)
		{
			// Runs the full save path; if validation fails, DialogResult is not OK and nothing
			// further happens.
			btnSave.PerformClick();

			if(DialogResult == DialogResult.OK)
			{
				Retry			= true;
				// The form closes with Retry instead of OK, and the Retry flag makes
				// ProductForm_Shown clear the fields the next time the form is shown.
				DialogResult	= DialogResult.Retry;
			}
		}

		//__________________________________________________________________________________________

		private void lnkAdvanced_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ToggleAdvancedMode();
		}

		//__________________________________________________________________________________________

		private void btnPrintRecipe_Click(object sender, EventArgs e)
		{
			PrinterService.PrintRecipe(txtName.Text, pnlRecipe.Recipe);
		}

		//__________________________________________________________________________________________

		private void lnkCreateRecipe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Builds a recipe item from a newly created stock item, with StockItemId 0, and shows
			// the recipe panel.
			var newStockItem = new NewStockItem(txtName.Text);

			if(newStockItem.ShowDialog() == DialogResult.OK)
			{
				StockItem stockItem = newStockItem.StockItem;

				var recipeItem = new RecipeItem
				{
					StockItemId		= 0,
					Name			= stockItem.Name,
					Quantity		= stockItem.Quantity,
					Unit			= stockItem.Unit
				};

				pnlRecipe.Add(recipeItem);
				ToggleRecipePanel(true);
			}
		}

		private void lnkAddRecipe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			AddRecipeItem();
		}

		//__________________________________________________________________________________________

		private void numPrice_Enter(object sender, EventArgs e)
		{
			// Selects the whole value on entry so typing replaces it.
			numPrice.Select(0, numPrice.Text.Length);
		}

		private void numTax_Enter(object sender, EventArgs e)
		{
			numTax.Select(0, numTax.Text.Length);
		}

		//__________________________________________________________________________________________

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			// Only new products carry the placeholder in Tag; for edits Tag holds no RecipeItem
			// and nothing happens.
			var recipeItem = pnlRecipe.Tag as RecipeItem;

			if(recipeItem != null)
			{
				recipeItem.Name = txtName.Text;
				pnlRecipe.Invalidate(recipeItem);
			}
		}

		//__________________________________________________________________________________________

		private void txtUnit_TextChanged(object sender, EventArgs e)
		{
			var recipeItem = pnlRecipe.Tag as RecipeItem;

			if(recipeItem != null)
			{
				// An empty unit falls back to "ks", the field's default text.
				recipeItem.Unit = txtUnit.Text.Length > 0 ? txtUnit.Text : "ks";
				pnlRecipe.Invalidate(recipeItem);
			}
		}
		
		private void numNumber_ValueChanged(object sender, EventArgs e)
		{
			SimpleProduct storedProduct;
			// Queries the database on each change and colours the number with Colors.Danger when
			// another product already uses it; Color.Empty restores the default colour.
			numNumber.ForeColor = !ValidateNumber(out storedProduct) ? Colors.Danger : Color.Empty;
		}

		//__________________________________________________________________________________________

		void pnlRecipe_AddRecipeItemLinkClick(object sender, MouseEventArgs e)
		{
			AddRecipeItem();
		}

		//__________________________________________________________________________________________

		void pnlRecipe_RecipeItemClick(object sender, MouseEventArgs e)
		{
			var label = sender as RecipeItemLabel;
			if(label == null) return;

			// A left click edits the item in a dialog and redraws its label after OK; a right
			// click removes the item, and removing the last one switches back to the "no recipe"
			// panel.
			if(e.Button == MouseButtons.Left && label.RecipeItem != null)
			{
				pnlRecipe.HideAddRecipeItemLink();

				using(var form = new RecipeItemForm(label.RecipeItem, txtUnit.Text))
				{
					form.Location = new Point(Location.X + Width / 2 - form.Width / 2, Location.Y + pnlRecipe.Top - form.Height + 3);

					if(form.ShowDialog() == DialogResult.OK)
					{
						label.Invalidate();
					}
				}

				pnlRecipe.ShowAddRecipeItemLink();
			}
			else if(e.Button == MouseButtons.Right)
			{
				pnlRecipe.Controls.Remove(label);
				ToggleRecipePanel();
			}

		}

		private void btnAttributes_Click(object sender, EventArgs e)
		{
			// Attributes are kept as a string in btnAttributes.Tag and are written to Product only
			// on save.
			using(var form = new ProductAttributesForm((string)btnAttributes.Tag))
			{
				if(form.ShowDialog() == DialogResult.OK)
				{
					btnAttributes.Tag = form.Attributes;
				}
			}
		}

		//__________________________________________________________________________________________

		private void btnBarCodes_Click(object sender, EventArgs e)
		{
			// Receives the current Product, null for a new one, and the current codes; the result
			// goes through the BarCodes setter, which picks the text box or list mode.
			using(var form = new ProductBarCodesForm(Product, BarCodes))
			{
				if(form.ShowDialog() == DialogResult.OK)
				{
					BarCodes = form.BarCodes;
				}
			}
		}

		//__________________________________________________________________________________________

		private void ProductForm_MouseClick(object sender, MouseEventArgs e)
		{
			// While txtBarCode is disabled in multi-code mode, a left click inside its bounds is
			// handled by the form and opens the bar code dialog.
			if(e.Button == MouseButtons.Left && !txtBarCode.Enabled)
			{
				if(txtBarCode.Bounds.Contains(e.Location))
				{
					btnBarCodes.PerformClick();
				}
			}
		}
	}
}
