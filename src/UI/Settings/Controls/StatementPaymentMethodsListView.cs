/*
 * Payment methods statement list with three columns of 50, 230 and 120 pixels. They total the 400
 * pixel list width, and the outer two are right-aligned.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	class StatementPaymentMethodsListView : StatementListView
	{
		#region Constructors

		public StatementPaymentMethodsListView()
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
					Width=230,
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
