using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings
{
	/// <summary>
	/// Base of the small editor dialogs of the administration, laid out like UserForm: labelled
	/// fields stacked in one column, Save and Cancel in the grey bottom panel. Save calls Save(),
	/// which checks the input and stores it; false keeps the dialog open. "Uložit a přidat další"
	/// (when shown) does the same and returns Retry, and the next ShowDialog starts from Clear().
	/// </summary>
	public class EditorForm : Form
	{
		protected readonly Panel pnlBottom;
		protected readonly Button btnSave;
		protected readonly Button btnCancel;
		protected Button btnSaveAndAdd;
		private bool retry;
		private int top = 9;

		public EditorForm(string title, int width = 305)
		{
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.White;
			ClientSize = new Size(width, 47);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = MinimizeBox = ShowIcon = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = title;

			pnlBottom = new Panel { BackColor = Color.FromArgb(245, 246, 247), Dock = DockStyle.Bottom, Size = new Size(width, 47) };
			btnCancel = AddBottomButton("Storno", 75);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnSave = AddBottomButton("Uložit", 75);
			btnSave.Click += (s, e) =>
			{
				if (Save()) DialogResult = DialogResult.OK;
			};
			Controls.Add(pnlBottom);
			AcceptButton = btnSave;
			CancelButton = btnCancel;
		}

		/// <summary>
		/// Adds "Uložit a přidat další" left of Save; it saves and returns Retry.
		/// </summary>
		protected void AllowSaveAndAdd()
		{
			btnSaveAndAdd = AddBottomButton("Uložit a přidat další", 130);
			btnSaveAndAdd.Click += (s, e) =>
			{
				if (Save())
				{
					retry = true;
					DialogResult = DialogResult.Retry;
				}
			};
			AcceptButton = btnSaveAndAdd;
		}

		/// <summary>
		/// Buttons are placed right to left, 6 px apart, each anchored to the bottom right.
		/// </summary>
		private Button AddBottomButton(string text, int width)
		{
			int right = pnlBottom.Controls.Count > 0 ? pnlBottom.Controls[pnlBottom.Controls.Count - 1].Left - 6 : ClientSize.Width - 12;
			var button = new Button
			{
				Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
				Location = new Point(right - width, 12),
				Size = new Size(width, 23),
				Text = text,
				UseVisualStyleBackColor = true
			};
			pnlBottom.Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Adds a field under the previous one, with its label above it when one is given, and
		/// grows the dialog to fit. Check boxes keep their own size; other controls span the width.
		/// </summary>
		protected T Add<T>(string label, T control) where T : Control
		{
			if (label != null)
			{
				Controls.Add(new Label { AutoSize = true, Location = new Point(9, top), Text = label });
				top += 16;
			}

			control.Location = new Point(12, top);
			if (control is CheckBox)
				control.AutoSize = true;
			else
				control.Width = ClientSize.Width - 24;
			Controls.Add(control);
			top += control.Height + 12;
			ClientSize = new Size(ClientSize.Width, top + pnlBottom.Height);
			return control;
		}

		protected NumericUpDown AddNumber(string label, int decimals = 2, decimal maximum = 1000000m, decimal minimum = 0)
		{
			return Add(label, new NumericUpDown { DecimalPlaces = decimals, Maximum = maximum, Minimum = minimum, TextAlign = HorizontalAlignment.Right });
		}

		/// <summary>
		/// Shows the message and focuses the control when the condition fails.
		/// </summary>
		protected static bool Check(bool condition, Control control, string message)
		{
			if (!condition)
			{
				MessageBox.Show(message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				control.Focus();
			}
			return condition;
		}

		protected virtual bool Save()
		{
			return true;
		}

		/// <summary>
		/// Empties the fields for the next entry after "Uložit a přidat další".
		/// </summary>
		protected virtual void Clear()
		{
		}

		protected override void OnShown(EventArgs e)
		{
			if (retry)
			{
				retry = false;
				Clear();
			}
			base.OnShown(e);
			SelectNextControl(pnlBottom, true, true, false, true);
		}
	}
}
