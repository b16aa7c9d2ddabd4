using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;

namespace SyroFen.CytaVik.UI.Dialogs
{
	/// <summary>
	/// Adds a table or edits the given one in place. The group is picked from the stored groups or
	/// typed; a new name gives a new group (Id 0), which InsertTable/UpdateTable store.
	/// </summary>
	public class TableForm : Settings.EditorForm
	{
		public Table Table { get; private set; }

		private readonly TextBox txtName;
		private readonly ComboBox cmbGroup;

		public TableForm(Table table)
			: base(table == null ? "Nový stůl" : table.Name)
		{
			Table = table;

			txtName = Add("Název", new TextBox());
			cmbGroup = Add("Skupina stolů (nepovinné)", new ComboBox());
			cmbGroup.Items.AddRange(TableGroupRepository.GetAll().ToArray());

			if (table != null)
			{
				txtName.Text = table.Name;
				cmbGroup.Text = table.Group?.Name;
			}
			else
			{
				AllowSaveAndAdd();
			}
		}

		protected override bool Save()
		{
			if (!Check(txtName.Text.Trim().Length > 0, txtName, "Zadejte prosím název stolu."))
				return false;

			string group = cmbGroup.Text.Trim();
			if (Table == null)
				Table = new Table();
			Table.Name = txtName.Text.Trim();
			Table.Group = group.Length == 0 ? null : cmbGroup.Items.Cast<TableGroup>().FirstOrDefault(x => x.Name == group) ?? new TableGroup(0, group);
			return true;
		}

		protected override void Clear()
		{
			// A new group stored with the last table is offered from now on.
			Table = null;
			txtName.Text = "";
			cmbGroup.Items.Clear();
			cmbGroup.Items.AddRange(TableGroupRepository.GetAll().ToArray());
		}
	}
}
