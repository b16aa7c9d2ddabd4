/*
 * Provides a custom date range choice as a radio button with two labeled date pickers. Checking it
 * shows the pickers and grows the control to fit them; unchecking hides them and collapses it to
 * 17 pixels. Checking also unchecks any checked RadioButton among the parent's controls, because
 * those sit in a different container and WinForms does not group them with this one. Picker edits
 * raise DateRangeChanged, check changes raise CheckedChanged, and FromDate and ToDate expose the
 * range with an exclusive end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	[DesignerCategory("Code")]
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(RadioButton))]
	public class DateRangePanel : UserControl
	{
		#region Fields

		private DateTimePicker _fromDateTimePicker;
		private DateTimePicker _toDateTimePicker;

		/// <summary>
		/// Created in the field initializer, before the constructor body, so the pickers can be
		/// positioned from its Bottom.
		/// </summary>
		private RadioButton _radioButton =
			new RadioButton() { AutoSize = true, Margin = Padding.Empty, Text = "Vlastní období" };

		private Label _fromLabel;
		private Label _toLabel;

		#endregion Fields

		#region Constructors

		public DateRangePanel()
		{
			_radioButton.CheckedChanged += RadioButton_CheckedChanged;
			// The pickers read DateTimeFormat only here, after its initializer has run, so they
			// get the default format and a later change to DateTimeFormat does not reach them.
			_fromDateTimePicker = new DateTimePicker()
			{
				CustomFormat = DateTimeFormat,
				Format = DateTimePickerFormat.Custom,
				Location = new Point(40, _radioButton.Bottom),
				MaxDate = DateTime.Today,
				Visible = false
			};
			_fromDateTimePicker.ValueChanged += DateTimePicker_ValueChanged;

			_toDateTimePicker = new DateTimePicker()
			{
				CustomFormat = DateTimeFormat,
				Format = DateTimePickerFormat.Custom,
				Location = new Point(40, _fromDateTimePicker.Bottom + 6),
				MaxDate = DateTime.Today,
				Visible = false
			};
			_toDateTimePicker.ValueChanged += DateTimePicker_ValueChanged;

			_fromLabel = new Label()
			{
				Location = new Point(17, _fromDateTimePicker.Top),
				Size = new Size(20, _fromDateTimePicker.Height - 1),
				Text = "od",
				TextAlign = ContentAlignment.MiddleLeft,
				Visible = false
			};

			_toLabel = new Label()
			{
				Location = new Point(17, _toDateTimePicker.Top),
				Size = new Size(20, _toDateTimePicker.Height - 1),
				Text = "do",
				TextAlign = ContentAlignment.MiddleLeft,
				Visible = false
			};

			Controls.Add(_radioButton);
			Controls.Add(_fromLabel);
			Controls.Add(_fromDateTimePicker);
			Controls.Add(_toLabel);
			Controls.Add(_toDateTimePicker);
			Resize += DateRangePanel_Resize;
		}

		#endregion Constructors

		#region Events

		[Browsable(true)]
		public event EventHandler DateRangeChanged;

		[Browsable(true)]
		public event EventHandler CheckedChanged;

		#endregion Events

		#region Properties

		public DateTime FromDate { get { return _fromDateTimePicker.Value; } }
		/// <summary>
		/// One day is added so the end is exclusive, like the preset ranges; picking the 5th gives
		/// a bound on the 6th at the same time of day.
		/// </summary>
		public DateTime ToDate { get { return _toDateTimePicker.Value.AddDays(1); } }

		public DateTime MaxDate
		{
			get
			{
				return _fromDateTimePicker.MaxDate;
			}
			set
			{
				// Both pickers share one limit, and the getter reads it back from the from-picker.
				_fromDateTimePicker.MaxDate = _toDateTimePicker.MaxDate = value;
			}

		}

		public DateTime MinDate
		{
			get
			{
				return _fromDateTimePicker.MinDate;
			}
			set
			{
				_fromDateTimePicker.MinDate = _toDateTimePicker.MinDate = value;
			}
		}

		public int DaysLimit { get; set; }

		public bool Checked
		{
			get { return _radioButton.Checked; }
			set { _radioButton.Checked = value; }
		}

		public string DateTimeFormat { get; set; } = "d. MMMM yyyy";

		#endregion Properties

		#region Methods

		private void DateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			DateRangeChanged?.Invoke(this, EventArgs.Empty);
		}

		private void DateRangePanel_Resize(object sender, EventArgs e)
		{
			// Pickers stretch from their left offset of 40 to the right edge, so a 300 pixel wide
			// panel gives 260 pixel wide pickers.
			_fromDateTimePicker.Width = Width - _fromDateTimePicker.Left;
			_toDateTimePicker.Width = Width - _toDateTimePicker.Left;
		}

		private void RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			var radioButton = sender as RadioButton;
			SuspendLayout();
			if (radioButton.Checked)
			{
				if (Parent != null)
				{
					// Only direct RadioButton children of the parent are cleared, and
					// DateRangeRadioButton presets count because they derive from RadioButton.
					foreach (var panel in Parent.Controls)
					{
						var radio = panel as RadioButton;
						if (radio != null && radio.Checked)
						{
							radio.Checked = false;
						}
					}
				}

				_fromDateTimePicker.Visible = true;
				_toDateTimePicker.Visible = true;
				_fromLabel.Visible = true;
				_toLabel.Visible = true;
				Height = _toDateTimePicker.Bottom;
			}
			else
			{
				_fromDateTimePicker.Visible = false;
				_toDateTimePicker.Visible = false;
				_fromLabel.Visible = false;
				_toLabel.Visible = false;
				// 17 pixels leaves just the radio button row visible.
				Height = 17;
			}
			ResumeLayout();
			// Raised after the layout change, for unchecking as well as checking.
			CheckedChanged?.Invoke(this, EventArgs.Empty);
		}

		#endregion Methods
	}
}
