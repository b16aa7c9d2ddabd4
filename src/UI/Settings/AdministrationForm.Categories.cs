/*
 * Adds a category from the administration form. It shows a modal category dialog and stores the
 * result. If the new category is the only one, every product is moved into it and the parent's
 * categories and products are reloaded.
 */
using System;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Helpers;
using SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Settings
{
	public partial class AdministrationForm
	{
		#region Methods

		private void cmdAddCategory_Click(object sender, System.EventArgs e)
		{
			using (var categoryForm = new CategoryForm())
			{
				if (categoryForm.ShowDialog() == DialogResult.OK)
				{
					var category = categoryForm.Category;
					category.Id = Database.InsertCategory(category);
					// An id of 0 is treated as a failed insert, so the menu is reloaded only when
					// the insert returned an id.
					if(category.Id != 0)
					{
						LoadMenu(false);
					}
					// If user added the first category, we should assign the products without category to this category
					if (Database.GetCategories().Count == 1)
					{
						Database.UpdateAllProductsCategory(category.Id);
						SelectFirstCategory();
						parent?.ReloadCategories();
						parent?.ReloadProducts();
					}
					else
					{
						parent?.ReloadCategories();
					}
				}
			}
		}

		#endregion Methods
	}
}
