/*
 * Label whose ForeColor getter always returns gray; any value assigned goes to the base but is
 * never read back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(Label))]
	class TabDescriptionLabel : Label
	{
		#region Properties

		public override Color ForeColor
		{
			get
			{
				return Color.Gray;
			}
		}

		#endregion Properties
	}
}
