/*
 * Keeps a product's bar codes in a list box, starting from the given list, and returns the final
 * list in BarCodes on save. Each typed code goes through AddBarCode, which checks it against the
 * database before listing it. Enter adds a code while the text box has focus and saves the dialog
 * otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Edits the list of a product's bar codes. A code must be a number and must not belong to
	/// another product.
	/// </summary>
	public class ProductBarCodesForm : EditorForm
	{
		public List<string> BarCodes { get; private set; }

		/// <summary>
		/// May be null; then a code found on any stored product counts as taken.
		/// </summary>
		private readonly Product product;
		private readonly ListBox lstBarCodes;
		private readonly TextBox txtBarCode;

		public ProductBarCodesForm(Product product, List<string> barCodes)
			: base("Čárové kódy")
		{
			this.product = product;

			txtBarCode = Add("Nový čárový kód", new TextBox());
			var btnAdd = Add(null, new Button { Text = "Přidat", UseVisualStyleBackColor = true });
			lstBarCodes = Add("Čárové kódy produktu", new ListBox { Height = 150 });
			var btnRemove = Add(null, new Button { Text = "Odebrat vybraný", UseVisualStyleBackColor = true });
			if (barCodes != null)
				lstBarCodes.Items.AddRange(barCodes.ToArray());

			btnAdd.Click += (s, e) => AddBarCode();
			btnRemove.Click += (s, e) => lstBarCodes.Items.Remove(lstBarCodes.SelectedItem);
			// Swapping the accept button makes Enter add the typed code instead of closing the
			// dialog.
			txtBarCode.Enter += (s, e) => AcceptButton = btnAdd;
			txtBarCode.Leave += (s, e) => AcceptButton = btnSave;
		}

		private void AddBarCode()
		{
			string code = txtBarCode.Text.Trim();
			if (!Check(code.Length > 0 && code.All(char.IsDigit), txtBarCode, "Čárový kód smí obsahovat pouze číslice."))
				return;

			SimpleProduct owner = Database.GetSimpleProductByBarCode(code);
			if (!Check(owner == null || (product != null && owner.Id == product.Id), txtBarCode, "Zadaný čárový kód již patří následujícímu produktu:\n" + owner?.Name + "\n\nZadejte prosím jiný čárový kód."))
				return;

			// A code already in the list is not added again, and no message is shown.
			if (!lstBarCodes.Items.Contains(code))
				lstBarCodes.Items.Add(code);
			txtBarCode.Text = "";
		}

		protected override bool Save()
		{
			// A code typed but not added yet is added too.
			if (txtBarCode.Text.Trim().Length > 0)
			{
				AddBarCode();
				// AddBarCode empties the box only on success, so text left here means a check
				// failed and the dialog stays open.
				if (txtBarCode.Text.Length > 0)
					return false;
			}

			BarCodes = lstBarCodes.Items.Cast<string>().ToList();
			return true;
		}
	}
}
