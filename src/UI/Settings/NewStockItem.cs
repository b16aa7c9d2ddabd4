using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Names a new stock item for a product's recipe, with its unit and the quantity one unit of
	/// the product uses.
	/// </summary>
	public class NewStockItem : EditorForm
	{
		public StockItem StockItem { get; private set; }

		private readonly TextBox txtName;
		private readonly TextBox txtUnit;
		private readonly NumericUpDown numQuantity;

		public NewStockItem(string name)
			: base("Nová skladová položka")
		{
			txtName = Add("Název", new TextBox { Text = name });
			txtUnit = Add("Jednotka", new TextBox { Text = "ks" });
			numQuantity = AddNumber("Množství na 1 ks produktu", 3);
			numQuantity.Value = 1;
		}

		protected override bool Save()
		{
			if (!Check(txtName.Text.Trim().Length > 0, txtName, "Zadejte prosím název skladové položky.") || !Check(numQuantity.Value > 0, numQuantity, "Zadejte prosím množství."))
				return false;

			StockItem = new StockItem { Name = txtName.Text.Trim(), Unit = txtUnit.Text.Trim(), Quantity = numQuantity.Value, Category = "" };
			return true;
		}
	}
}
