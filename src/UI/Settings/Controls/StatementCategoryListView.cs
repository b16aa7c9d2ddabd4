/*
 * Statement list with four fixed columns. The right-aligned outer columns are 50 and 120 pixels
 * wide; the two middle ones are 180 and 50. Together they total exactly the 400 pixel list width.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	class StatementCategoryListView : StatementListView
	{
		#region Constructors

		public StatementCategoryListView()
			: base()
		{
			Columns.AddRange(new ColumnHeader[]
			{
				new ColumnHeader()
				{
					Width=50,
					TextAlign=HorizontalAlignment.Right
				},
				new ColumnHeader()
				{
					Width=180,
				},
				new ColumnHeader()
				{
					Width=50,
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
