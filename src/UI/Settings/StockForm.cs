/*
 * Builds a goods receipt. Each "Přidat položku" click turns the picked or typed item and its
 * amount into a StockMovement, kept in StockMovements and shown as a list row whose Tag points
 * back to it. Removing rows removes their movements too, so the list and the collection stay in
 * step. Save requires only that at least one movement exists. The caller then reads StockMovements
 * and StockSupplier. A name not found in stock gives a new StockItem with Id 0, shown with
 * "(nová)".
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Goods receipt ("naskladnění"): the received items with their quantities and the supplier
	/// they came from. An item name that is not in stock yet becomes a new stock item.
	/// </summary>
	public class StockForm : EditorForm
	{
		public List<StockMovement> StockMovements { get; } = new List<StockMovement>();
		/// <summary>
		/// The first entry is a plain string, so the cast gives null while "(bez dodavatele)" is
		/// selected.
		/// </summary>
		public StockSupplier StockSupplier { get { return cmbSupplier.SelectedItem as StockSupplier; } }

		private readonly ComboBox cmbSupplier;
		private readonly ComboBox cmbItem;
		private readonly NumericUpDown numAmount;
		private readonly TextBox txtUnit;
		private readonly ListView lstItems;

		public StockForm()
			: base("Naskladnění", 400)
		{
			cmbSupplier = Add("Dodavatel", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			cmbSupplier.Items.Add("(bez dodavatele)");
			cmbSupplier.Items.AddRange(StockSupplierRepository.GetAll().ToArray());
			cmbSupplier.SelectedIndex = 0;

			cmbItem = Add("Položka", new ComboBox());
			cmbItem.Items.AddRange(Database.GetStockItems().ToArray());
			// Picking a stored item shows its unit; a selection of none gives null, which empties
			// the box.
			cmbItem.SelectedIndexChanged += (s, e) => txtUnit.Text = (cmbItem.SelectedItem as StockItem)?.Unit;
			// Negative amounts are allowed within ±1 000 000 with three decimals; zero is refused
			// in AddItem.
			numAmount = AddNumber("Množství", 3, 1000000m, -1000000m);
			txtUnit = Add("Jednotka (u nové položky)", new TextBox { Text = "ks" });

			var btnAdd = Add(null, new Button { Text = "Přidat položku", UseVisualStyleBackColor = true });
			btnAdd.Click += (s, e) => AddItem();
			lstItems = Add("Naskladňované položky", new ListView { FullRowSelect = true, Height = 160, View = View.Details });
			lstItems.Columns.Add("Položka", 220);
			lstItems.Columns.Add("Množství", 120, HorizontalAlignment.Right);
			var btnRemove = Add(null, new Button { Text = "Odebrat vybranou", UseVisualStyleBackColor = true });
			btnRemove.Click += (s, e) =>
			{
				foreach (ListViewItem item in lstItems.SelectedItems)
				{
					StockMovements.Remove((StockMovement)item.Tag);
					item.Remove();
				}
			};
			// Without an accept button, Enter does not save the whole receipt while items are
			// being typed.
			AcceptButton = null;
		}

		private void AddItem()
		{
			string name = cmbItem.Text.Trim();
			if (!Check(name.Length > 0, cmbItem, "Zadejte prosím název položky.") || !Check(numAmount.Value != 0, numAmount, "Zadejte prosím množství."))
				return;

			// The list shows items as ToString() gives them; a picked or typed name of a stored item is
			// that item.
			StockItem stockItem = cmbItem.Items.Cast<StockItem>().FirstOrDefault(x => x.ToString() == name || x.Name == name)
				?? new StockItem { Name = name, Unit = txtUnit.Text.Trim(), Category = "" };
			// Adding the same name twice gives two separate movements, and for a new name each one
			// carries its own new StockItem.
			var movement = new StockMovement { Item = stockItem, Amount = numAmount.Value };
			StockMovements.Add(movement);
			// The amount drops trailing zeros in the current culture, so 3.000 shows as "3" and
			// 0.250 as "0.25" or "0,25".
			lstItems.Items.Add(new ListViewItem(new[] { stockItem.Name + (stockItem.Id == 0 ? " (nová)" : ""), movement.Amount.ToString("0.###") + " " + stockItem.Unit }) { Tag = movement });

			// Resets the inputs and returns focus to the item box, ready for the next item.
			cmbItem.SelectedIndex = -1;
			cmbItem.Text = "";
			numAmount.Value = 0;
			cmbItem.Focus();
		}

		protected override bool Save()
		{
			return Check(StockMovements.Count > 0, cmbItem, "Přidejte prosím alespoň jednu položku.");
		}
	}
}
