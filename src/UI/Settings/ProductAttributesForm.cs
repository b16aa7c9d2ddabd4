using System;
using System.Linq;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Edits a product's attributes (read by the CRS terminal), stored as "key=value" pairs joined
	/// by '|' and shown one pair a line.
	/// </summary>
	public class ProductAttributesForm : EditorForm
	{
		public string Attributes { get; private set; }

		private readonly TextBox txtAttributes;

		public ProductAttributesForm(string attributes)
			: base("Atributy produktu")
		{
			Attributes = attributes ?? "";
			txtAttributes = Add("Atributy (klíč=hodnota, jeden na řádek)", new TextBox { AcceptsReturn = true, Height = 150, Multiline = true, ScrollBars = ScrollBars.Vertical });
			txtAttributes.Text = Attributes.Replace("|", Environment.NewLine);
		}

		protected override bool Save()
		{
			string[] lines = txtAttributes.Lines.Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
			string wrong = lines.FirstOrDefault(x => x.Split('=').Length != 2);
			if (!Check(wrong == null, txtAttributes, "Každý řádek musí mít tvar klíč=hodnota:\n" + wrong))
				return false;

			Attributes = string.Join("|", lines);
			return true;
		}
	}
}
