using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI
{
    /// <summary>
    /// Asks for a range of whole days. From is the first day at midnight and To the end of the
    /// last day. The caller places the dialog through Location.
    /// </summary>
    public class DateTimeRangeForm : Form
    {
        private readonly DateTimePicker dtpFrom;
        private readonly DateTimePicker dtpTo;

        public DateTime From => (dtpFrom.Value < dtpTo.Value ? dtpFrom.Value : dtpTo.Value).Date;
        public DateTime To => (dtpFrom.Value < dtpTo.Value ? dtpTo.Value : dtpFrom.Value).Date.AddDays(1).AddTicks(-1);

        /// <summary>
        /// to may be the end of the last day or the midnight after it; both show the last day.
        /// </summary>
        public DateTimeRangeForm(DateTime from, DateTime to)
        {
            var lblFrom = new Label { AutoSize = true, Location = new Point(12, 15), Text = "Od:" };
            dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(45, 12), Width = 110, Value = from.Date };
            var lblTo = new Label { AutoSize = true, Location = new Point(165, 15), Text = "Do:" };
            dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(198, 12), Width = 110, Value = (to > from ? to.AddTicks(-1) : from).Date };
            var btnOk = new Button { DialogResult = DialogResult.OK, Location = new Point(152, 48), Size = new Size(75, 27), Text = "OK" };
            var btnCancel = new Button { DialogResult = DialogResult.Cancel, Location = new Point(233, 48), Size = new Size(75, 27), Text = "&Zrušit" };

            Controls.AddRange(new Control[] { lblFrom, dtpFrom, lblTo, dtpTo, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            BackColor = Color.White;
            ClientSize = new Size(320, 87);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Vlastní období";
        }
    }
}
