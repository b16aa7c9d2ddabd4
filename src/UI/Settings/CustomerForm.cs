/*
 * Edits a customer on EditorForm. The constructor adds the fields, fills the category list from
 * Database.GetCustomerCategories and copies a given customer's values in. Save checks the name and
 * writes every field back into Customer, creating a new one only when none was given.
 */
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Adds a customer or edits the given one in place. Customer is set on OK.
	/// </summary>
	public class CustomerForm : EditorForm
	{
		public Customer Customer { get; private set; }

		private readonly NumericUpDown numNumber;
		private readonly TextBox txtName;
		private readonly TextBox txtAddress;
		private readonly TextBox txtIC;
		private readonly TextBox txtDIC;
		private readonly NumericUpDown numDiscount;
		private readonly ComboBox cmbCategory;

		public CustomerForm(Customer customer)
			: base(customer == null ? "Nový zákazník" : customer.Name)
		{
			Customer = customer;

			numNumber = AddNumber("Číslo zákazníka (0 = bez čísla)", 0, 999999);
			txtName = Add("Jméno / název", new TextBox());
			txtAddress = Add("Adresa", new TextBox());
			txtIC = Add("IČ", new TextBox());
			txtDIC = Add("DIČ", new TextBox());
			numDiscount = AddNumber("Sleva %", 2, 100);
			// The combo box is left in its default editable style, so a category that is not in
			// the list can be typed.
			cmbCategory = Add("Kategorie", new ComboBox());
			cmbCategory.Items.AddRange(Database.GetCustomerCategories().ToArray());

			if (customer != null)
			{
				numNumber.Value = customer.Number;
				txtName.Text = customer.Name;
				txtAddress.Text = customer.Address;
				txtIC.Text = customer.IC;
				txtDIC.Text = customer.DIC;
				numDiscount.Value = customer.Discount;
				// Setting Text rather than SelectedItem also shows a category that is missing from
				// the list.
				cmbCategory.Text = customer.Category;
			}
		}

		protected override bool Save()
		{
			// An empty or whitespace-only name stops the save before Customer is created or
			// changed.
			if (!Check(txtName.Text.Trim().Length > 0, txtName, "Zadejte prosím jméno zákazníka."))
				return false;

			if (Customer == null)
				Customer = new Customer();

			// The value comes from a control limited to 0 to 999999 with no decimals, so the cast
			// to int keeps it exactly.
			Customer.Number = (int)numNumber.Value;
			Customer.Name = txtName.Text.Trim();
			// The address, IČ and DIČ are stored as typed, while the name and category are
			// trimmed.
			Customer.Address = txtAddress.Text;
			Customer.IC = txtIC.Text;
			Customer.DIC = txtDIC.Text;
			Customer.Discount = numDiscount.Value;
			Customer.Category = cmbCategory.Text.Trim();
			return true;
		}
	}
}
