/*
 * Right-aligned 60 pixel column header with a fixed caption.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings
{
	[DesignerCategory("Code")]
	class VatColumnHeader : ColumnHeader
	{
		#region Constructors

		public VatColumnHeader()
		{
			Text = "DPH";
			TextAlign = HorizontalAlignment.Right;
			Width = 60;
		}

		#endregion Constructors
	}
}
