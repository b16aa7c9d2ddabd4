/*
 * Keeps mouse clicks from toggling item check boxes. A flag is set from mouse down to mouse up,
 * and while it is set OnItemCheck resets the new value to the current one. Check changes made at
 * other times still apply.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ListView))]
	public class ExtendedListView : ListView
	{
		#region Fields

		private bool inhibitAutoCheck;
		public static Color SelectedBackground = Color.FromArgb(153, 209, 255);

		#endregion Fields

		#region Constructors

		public ExtendedListView()
		{
		}

		#endregion Constructors

		#region Methods

		protected override void OnMouseDown(MouseEventArgs e)
		{
			inhibitAutoCheck = true;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			inhibitAutoCheck = false;
			base.OnMouseUp(e);
		}

		protected override void OnItemCheck(ItemCheckEventArgs ice)
		{
			if (inhibitAutoCheck)
			{
				ice.NewValue = ice.CurrentValue;
			}
			base.OnItemCheck(ice);
		}

		#endregion Methods
	}
}
