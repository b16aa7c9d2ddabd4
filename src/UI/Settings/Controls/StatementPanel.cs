/*
 * Exposes the protected OnMouseWheel so child statement lists can pass their wheel scrolling to
 * this panel.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	class StatementPanel : FlowLayoutPanel
	{
		#region Methods

		public void PerformMouseWheel(MouseEventArgs e)
		{
			OnMouseWheel(e);
		}

		#endregion Methods
	}
}
