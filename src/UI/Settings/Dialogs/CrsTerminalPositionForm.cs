using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Dialogs
{
	/// <summary>
	/// Chooses the product poured at one position of a CRS terminal, or none. The given position is
	/// edited in place.
	/// </summary>
	public class CrsTerminalPositionForm : Settings.EditorForm
	{
		public CrsTerminalPosition Position { get; private set; }

		private readonly ComboBox cmbProduct;

		public CrsTerminalPositionForm(CrsTerminalPosition position)
			: base("Pozice " + position.Position, 360)
		{
			Position = position;

			cmbProduct = Add("Produkt", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			cmbProduct.Items.Add("(žádný produkt)");
			cmbProduct.SelectedIndex = 0;

			foreach (Product product in Database.GetProducts(0, null))
			{
				int index = cmbProduct.Items.Add(new SimpleProduct { Id = product.Id, Number = product.Number, Name = product.Name, Price = product.Price, Tax = product.Tax, Unit = product.Unit });
				if (position.Product != null && position.Product.Id == product.Id)
					cmbProduct.SelectedIndex = index;
			}
		}

		protected override bool Save()
		{
			Position.Product = cmbProduct.SelectedItem as SimpleProduct;
			return true;
		}
	}
}
