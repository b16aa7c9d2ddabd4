/*
 * Applies the explorer window theme whenever the handle is created. It also assigns a 1 by 20
 * pixel image list, which makes each row at least 20 pixels tall.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Helpers;
using SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(ListView))]
	public class ListView : DoubleBufferedListView
	{
		#region Constructors

		public ListView()
		{
			HandleCreated += (s, e) => { NativeMethods.SetWindowTheme(Handle, "explorer", null); };
			SmallImageList = new ImageList() { ImageSize = new Size(1, 20) };
		}

		#endregion Constructors
	}
}
