using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Edits one recipe item in place: how much of the stock item one unit of the product uses.
	/// For a stock item that is still to be made (StockItemId 0) also its unit, purchase price,
	/// starting quantity and minimum, which UpdateProductRecipe stores with it.
	/// </summary>
	public class RecipeItemForm : EditorForm
	{
		public RecipeItem RecipeItem { get; protected set; }

		protected readonly ComboBox cmbStockItem;
		protected readonly NumericUpDown numQuantity;
		protected readonly TextBox txtUnit;
		protected readonly NumericUpDown numPrice;
		protected readonly NumericUpDown numStockQuantity;
		protected readonly NumericUpDown numMinimum;

		public RecipeItemForm(RecipeItem recipeItem, string unit)
			: this(recipeItem, unit, false)
		{
		}

		protected RecipeItemForm(RecipeItem recipeItem, string unit, bool pickStockItem)
			: base(recipeItem == null ? "Nová položka receptury" : recipeItem.Name)
		{
			RecipeItem = recipeItem;

			if (pickStockItem)
				cmbStockItem = Add("Skladová položka", new ComboBox());
			numQuantity = AddNumber("Množství na 1 " + (string.IsNullOrEmpty(unit) ? "ks" : unit) + " produktu", 3);
			txtUnit = Add("Jednotka skladové položky", new TextBox { Text = "ks" });
			numPrice = AddNumber(Program.Config.CompanyIsVatPayer ? "Nákupní cena bez DPH" : "Nákupní cena");
			numStockQuantity = AddNumber("Počáteční stav skladu", 3, 1000000m, -1000000m);
			numMinimum = AddNumber("Minimální množství", 3);

			if (recipeItem != null)
			{
				numQuantity.Value = recipeItem.Quantity;
				txtUnit.Text = recipeItem.Unit;
				numPrice.Value = recipeItem.Price;
				numStockQuantity.Value = recipeItem.StockItemQuantity;
				numMinimum.Value = recipeItem.Minimum;
				// A stored stock item keeps its own unit, price and quantity.
				txtUnit.Enabled = numPrice.Enabled = numStockQuantity.Enabled = recipeItem.StockItemId == 0;
			}
		}

		protected override bool Save()
		{
			if (!Check(numQuantity.Value > 0, numQuantity, "Zadejte prosím množství."))
				return false;

			RecipeItem.Quantity = numQuantity.Value;
			RecipeItem.Minimum = numMinimum.Value;
			if (RecipeItem.StockItemId == 0)
			{
				RecipeItem.Unit = txtUnit.Text.Trim();
				RecipeItem.Price = numPrice.Value;
				RecipeItem.StockItemQuantity = numStockQuantity.Value;
			}
			return true;
		}
	}
}
