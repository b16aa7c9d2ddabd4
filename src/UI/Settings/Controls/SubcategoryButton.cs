/*
 * A shorter, indented variant of the category row, tagged as a subcategory so that the panel's
 * RemoveButton(TabType.Subcategory) finds it. After the height change, the edit and remove icons
 * are centred again (24/2-8 = 4), and their tooltips are replaced with subcategory wording. The
 * add icon keeps the position the base constructor gave it.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;

using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Properties;

namespace SyroFen.CytaVik.UI.Settings.Controls {
    /// <summary>
	/// Sub-category button.
	/// </summary>
	public class SubcategoryButton : CategoryButton {
		
		#region Constructors and destructor

		public SubcategoryButton(Category category) : base(category) {
            Height = 24;
            Padding = new Padding(36, Padding.Top, Padding.Right, Padding.Bottom);
            Tag = TabType.Subcategory;
            
            if (EditButton != null) {
                EditButton.Location = new Point(EditButton.Location.X, Height / 2 - 8);
                Utils.MenuItemToolTip.SetToolTip(EditButton, "Upravit podkategorii");
            }

            if (RemoveButton != null) {
                RemoveButton.Location = new Point(RemoveButton.Location.X, Height / 2 - 8);
                Utils.MenuItemToolTip.SetToolTip(RemoveButton, "Odstranit podkategorii");
            }
        }

		#endregion
	}
}
