using System.Collections.Generic;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Dialogs
{
	/// <summary>
	/// Picks the categories whose products are exported (the given one checked, or all when none
	/// is given) and whether prices are written as whole numbers in hundredths.
	/// </summary>
	public class ExportProducts : Settings.EditorForm
	{
		public List<Category> Categories { get; private set; }
		public bool IntegerPrices { get { return chkIntegerPrices.Checked; } }

		private readonly TreeView tvCategories;
		private readonly CheckBox chkIntegerPrices;

		public ExportProducts(Category category)
			: base("Exportovat produkty", 360)
		{
			tvCategories = Add("Kategorie", new TreeView { CheckBoxes = true, Height = 260 });
			chkIntegerPrices = Add(null, new CheckBox { Text = "Ceny jako celá čísla (v haléřích)" });
			btnSave.Text = "Exportovat";

			List<Category> groups = Database.GetCategoryGroups();
			if (groups.Count == 0)
				groups.Add(null);

			foreach (Category group in groups)
			{
				TreeNode groupNode = group != null ? AddNode(tvCategories.Nodes, group, category, false) : null;

				foreach (Category item in Database.GetCategories(group != null ? group.Id : 0))
				{
					TreeNode node = AddNode(groupNode != null ? groupNode.Nodes : tvCategories.Nodes, item, category, groupNode != null && groupNode.Checked);
					foreach (Category subcategory in Database.GetCategories(item.Id))
						AddNode(node.Nodes, subcategory, category, node.Checked);
				}
			}
			tvCategories.ExpandAll();
			// Checking a node checks everything under it.
			tvCategories.AfterCheck += (s, e) =>
			{
				foreach (TreeNode child in e.Node.Nodes)
					child.Checked = e.Node.Checked;
			};
		}

		/// <summary>
		/// A node starts checked when nothing was selected, when it is the selected category, or
		/// when its parent is checked.
		/// </summary>
		private static TreeNode AddNode(TreeNodeCollection nodes, Category item, Category selected, bool parentChecked)
		{
			var node = new TreeNode(item.Name) { Tag = item, Checked = selected == null || selected == item || parentChecked };
			nodes.Add(node);
			return node;
		}

		protected override bool Save()
		{
			Categories = new List<Category>();
			Collect(tvCategories.Nodes);
			return Check(Categories.Count > 0, tvCategories, "Vyberte prosím alespoň jednu kategorii.");
		}

		private void Collect(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Checked)
					Categories.Add((Category)node.Tag);
				Collect(node.Nodes);
			}
		}
	}
}
