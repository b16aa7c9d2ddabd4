/*
 * Summary statement list with two right-aligned columns of 280 and 120 pixels, which fill the 400
 * pixel list width.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	class StatementSummaryListView : StatementListView
	{
		#region Constructors

		public StatementSummaryListView()
			: base()
		{
			Columns.AddRange(new ColumnHeader[]
			{
				new ColumnHeader()
				{
					Width=280,
					TextAlign=HorizontalAlignment.Right
				},
				new ColumnHeader()
				{
					Width=120,
					TextAlign=HorizontalAlignment.Right
				}
			});
		}

		#endregion Constructors
	}
}
