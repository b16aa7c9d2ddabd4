/*
 * Loads a stock item's name, category, unit, purchase price and minimum quantity into fields. On
 * save it writes them back to the given StockItem, or to a new one when none was given. The
 * category list offers the stored stock categories, but any typed text is accepted. The price
 * label switches to the VAT-exclusive wording when the company is a VAT payer.
 */
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Adds a stock item or edits the given one in place. The quantity is not edited here: it
	/// changes only through goods receipts and sales, which record a movement.
	/// </summary>
	public class StockItemForm : EditorForm
	{
		public StockItem StockItem { get; private set; }

		private readonly TextBox txtName;
		private readonly ComboBox cmbCategory;
		private readonly TextBox txtUnit;
		private readonly NumericUpDown numPrice;
		private readonly NumericUpDown numAlarm;

		public StockItemForm(StockItem stockItem)
			: base(stockItem == null ? "Nová skladová položka" : stockItem.Name)
		{
			StockItem = stockItem;

			txtName = Add("Název", new TextBox());
			cmbCategory = Add("Kategorie (nepovinné)", new ComboBox());
			cmbCategory.Items.AddRange(Database.GetStockCategories().ToArray());
			txtUnit = Add("Jednotka", new TextBox { Text = "ks" });
			numPrice = AddNumber(Program.Config.CompanyIsVatPayer ? "Nákupní cena bez DPH" : "Nákupní cena");
			numAlarm = AddNumber("Minimální množství", 3);

			if (stockItem != null)
			{
				txtName.Text = stockItem.Name;
				// Setting Text shows the category even when it is not among the listed ones.
				cmbCategory.Text = stockItem.Category;
				txtUnit.Text = stockItem.Unit;
				numPrice.Value = stockItem.Price;
				numAlarm.Value = stockItem.Alarm;
			}
		}

		protected override bool Save()
		{
			if (!Check(txtName.Text.Trim().Length > 0, txtName, "Zadejte prosím název skladové položky."))
				return false;

			// This form has no "Uložit a přidat další", so a new object is created at most once
			// per dialog.
			if (StockItem == null)
				StockItem = new StockItem();

			StockItem.Name = txtName.Text.Trim();
			// A blank category is stored as an empty string.
			StockItem.Category = cmbCategory.Text.Trim();
			StockItem.Unit = txtUnit.Text.Trim();
			StockItem.Price = numPrice.Value;
			StockItem.Alarm = numAlarm.Value;
			return true;
		}
	}
}
