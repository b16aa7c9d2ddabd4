using System;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Adds or edits a category group, a category or a subcategory. A given category is edited in
	/// place; otherwise a new one is made under parentId (0 = top level, where it may also be made
	/// a group).
	/// </summary>
	public class CategoryForm : EditorForm
	{
		public Category Category { get; private set; }

		private readonly int parentId;
		private readonly TextBox txtName;
		private readonly NumericUpDown numTax;
		private readonly NumericUpDown numOrder;
		private readonly CheckBox chkHot;
		private readonly CheckBox chkGroup;
		private readonly CheckBox chkDefault;

		public CategoryForm()
			: this(null, 0)
		{
		}

		public CategoryForm(Category category, int parentId)
			: base(category == null ? "Nová kategorie" : category.Name)
		{
			Category = category;
			this.parentId = parentId;

			txtName = Add("Název", new TextBox());
			// Non-payers keep the tax value without seeing it.
			numTax = Program.Config.CompanyIsVatPayer ? AddNumber("DPH %", 2, 100) : new NumericUpDown { DecimalPlaces = 2 };
			numOrder = AddNumber("Pořadí", 0, 10000);
			chkHot = Add(null, new CheckBox { Text = "Oblíbená kategorie (rychlý výběr)" });
			// Only a new top-level category can become a group; an existing one keeps its kind.
			chkGroup = Add(null, new CheckBox { Text = "Skupina kategorií", Visible = category == null && parentId == 0 });
			chkDefault = Add(null, new CheckBox { Text = "Výchozí skupina kategorií", Visible = category != null && category.Group });
			chkGroup.CheckedChanged += (s, e) => chkDefault.Visible = chkGroup.Checked;

			if (category != null)
			{
				txtName.Text = category.Name;
				numTax.Value = category.Tax;
				numOrder.Value = category.Order;
				chkHot.Checked = category.Hot;
				chkDefault.Checked = category.Default;
			}
			else
			{
				numTax.Value = Program.Config.CompanyIsVatPayer ? Database.GetDefaultCategoryTax() : 0;
			}
		}

		protected override bool Save()
		{
			if (!Check(txtName.Text.Trim().Length > 0, txtName, "Zadejte prosím název kategorie."))
				return false;

			if (Category == null)
			{
				Category = new Category
				{
					Parent = parentId != 0 ? new Category(parentId) : null,
					Group = chkGroup.Checked
				};
			}

			Category.Name = txtName.Text.Trim();
			Category.Tax = numTax.Value;
			Category.Order = (int)numOrder.Value;
			Category.Hot = chkHot.Checked;
			Category.Default = Category.Group && chkDefault.Checked;
			return true;
		}
	}
}
