using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Asks to confirm the removal of the whole catalogue; OK is offered only once the user ticks
	/// that they understand.
	/// </summary>
	public class DeleteAllCategoriesAndProductsConfirmForm : EditorForm
	{
		public DeleteAllCategoriesAndProductsConfirmForm()
			: base("Odstranit všechny kategorie a produkty", 360)
		{
			Add(null, new Label { Height = 48, ForeColor = Colors.Danger, Text = "Budou odstraněny všechny skupiny kategorií, kategorie, podkategorie a produkty. Tuto akci nelze vrátit zpět." });
			CheckBox chkConfirm = Add(null, new CheckBox { Text = "Rozumím, chci odstranit vše" });
			btnSave.Text = "Odstranit vše";
			btnSave.Width = 95;
			btnSave.Left = btnCancel.Left - 101;
			btnSave.Enabled = false;
			chkConfirm.CheckedChanged += (s, e) => btnSave.Enabled = chkConfirm.Checked;
			AcceptButton = null;
		}
	}
}
