using System.Linq;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Adds a recipe item: a stored stock item picked from the list, or a new one by its typed
	/// name. "Uložit a přidat další" adds more in a row.
	/// </summary>
	public class NewRecipeItemForm : RecipeItemForm
	{
		public NewRecipeItemForm(string unit)
			: base(null, unit, true)
		{
			cmbStockItem.Items.AddRange(Database.GetStockItems().ToArray());
			cmbStockItem.TextChanged += (s, e) =>
			{
				StockItem stockItem = Find();
				txtUnit.Enabled = numPrice.Enabled = numStockQuantity.Enabled = stockItem == null;
				if (stockItem != null)
				{
					txtUnit.Text = stockItem.Unit;
					numMinimum.Value = stockItem.Alarm;
				}
			};
			AllowSaveAndAdd();
		}

		private StockItem Find()
		{
			string name = cmbStockItem.Text.Trim();
			return cmbStockItem.Items.Cast<StockItem>().FirstOrDefault(x => x.ToString() == name || x.Name == name);
		}

		protected override bool Save()
		{
			if (!Check(cmbStockItem.Text.Trim().Length > 0, cmbStockItem, "Vyberte nebo zadejte prosím skladovou položku."))
				return false;

			StockItem stockItem = Find();
			RecipeItem = stockItem == null ?
				new RecipeItem { Name = cmbStockItem.Text.Trim() } :
				new RecipeItem { StockItemId = stockItem.Id, Name = stockItem.Name, Unit = stockItem.Unit, Price = stockItem.Price, StockItemQuantity = stockItem.Quantity };
			return base.Save();
		}

		protected override void Clear()
		{
			cmbStockItem.Text = "";
			numQuantity.Value = numPrice.Value = numStockQuantity.Value = numMinimum.Value = 0;
		}
	}
}
