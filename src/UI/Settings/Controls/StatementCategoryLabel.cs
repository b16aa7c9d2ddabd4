/*
 * Category heading label, 400 pixels wide to match the statement lists, 35 pixels high, using a
 * 10.5 point font of the inherited family.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	class StatementCategoryLabel : Label
	{
		#region Constructors

		public StatementCategoryLabel(string text)
		{
			AutoSize = false;
			DoubleBuffered = true;
			Font = new Font(Font.FontFamily, 10.5f);
			Height = 35;
			Margin = new Padding(0);
			Text = text;
			TextAlign = ContentAlignment.MiddleLeft;
			Width = 400;
		}

		#endregion Constructors
	}
}
