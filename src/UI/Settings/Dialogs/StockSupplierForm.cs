/*
 * Shows a stock supplier's name, address, contact details and note in ten text boxes and copies
 * them back into a StockSupplier when Save succeeds. With no supplier given, the form starts
 * empty, offers "Uložit a přidat další" and creates the object only on save. The caller reads
 * StockSupplier after OK or Retry. Clear, which the base form runs before the next showing, drops
 * that object so the following entry gets a fresh one.
 */
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Dialogs
{
	/// <summary>
	/// Adds a stock supplier (several in a row with "Uložit a přidat další") or edits the given one
	/// in place.
	/// </summary>
	public class StockSupplierForm : Settings.EditorForm
	{
		public StockSupplier StockSupplier { get; private set; }

		private readonly TextBox txtName, txtAddress, txtCity, txtZip, txtCountry, txtContactPerson, txtPhone, txtCellphone, txtEmail, txtNote;

		public StockSupplierForm(StockSupplier stockSupplier)
			: base(stockSupplier == null ? "Nový dodavatel" : stockSupplier.Name, 400)
		{
			// Null means a new supplier; Save creates the object only once the input passes the
			// check.
			StockSupplier = stockSupplier;

			txtName = Add("Název", new TextBox());
			txtAddress = Add("Adresa", new TextBox());
			txtCity = Add("Město", new TextBox());
			txtZip = Add("PSČ", new TextBox());
			txtCountry = Add("Země", new TextBox());
			txtContactPerson = Add("Kontaktní osoba", new TextBox());
			txtPhone = Add("Telefon", new TextBox());
			txtCellphone = Add("Mobil", new TextBox());
			txtEmail = Add("E-mail", new TextBox());
			txtNote = Add("Poznámka", new TextBox { Multiline = true, Height = 60 });

			if (stockSupplier != null)
			{
				txtName.Text = stockSupplier.Name;
				txtAddress.Text = stockSupplier.Address;
				txtCity.Text = stockSupplier.City;
				txtZip.Text = stockSupplier.Zip;
				txtCountry.Text = stockSupplier.Country;
				txtContactPerson.Text = stockSupplier.ContactPerson;
				txtPhone.Text = stockSupplier.Phone;
				txtCellphone.Text = stockSupplier.Cellphone;
				txtEmail.Text = stockSupplier.Email;
				txtNote.Text = stockSupplier.Note;
			}
			else
			{
				AllowSaveAndAdd();
			}
		}

		protected override bool Save()
		{
			// Only the name is required, and a name of spaces alone is rejected; every other field
			// is stored untrimmed, exactly as typed.
			if (!Check(txtName.Text.Trim().Length > 0, txtName, "Zadejte prosím název dodavatele."))
				return false;

			// An existing supplier is edited in place, so the caller's own reference sees the new
			// values.
			if (StockSupplier == null)
				StockSupplier = new StockSupplier();

			StockSupplier.Name = txtName.Text.Trim();
			StockSupplier.Address = txtAddress.Text;
			StockSupplier.City = txtCity.Text;
			StockSupplier.Zip = txtZip.Text;
			StockSupplier.Country = txtCountry.Text;
			StockSupplier.ContactPerson = txtContactPerson.Text;
			StockSupplier.Phone = txtPhone.Text;
			StockSupplier.Cellphone = txtCellphone.Text;
			StockSupplier.Email = txtEmail.Text;
			StockSupplier.Note = txtNote.Text;
			return true;
		}

		protected override void Clear()
		{
			// Without this reset, the next Save would change the supplier already handed back
			// instead of creating a new one.
			StockSupplier = null;
			// Only direct children of the form are visited; Add places all ten text boxes straight
			// on the form, so the note is emptied too.
			foreach (Control control in Controls)
				if (control is TextBox)
					control.Text = "";
		}
	}
}
