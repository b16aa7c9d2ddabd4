using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Properties;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	/// <summary>
	/// Heading of a category group in the sidebar. Like CategoryButton it shows add, edit and
	/// remove icons while the pointer is over it, but it is not a tab and cannot be selected.
	/// </summary>
	[DesignerCategory("Code")]
	public class CategoryGroupLabel : Label
	{
		public event EventHandler AddButtonClicked;
		public event EventHandler EditButtonClicked;
		public event EventHandler RemoveButtonClicked;

		private readonly PictureBox addButton;
		private readonly PictureBox editButton;
		private readonly PictureBox removeButton;

		/// <summary>
		/// A hidden remove icon stays hidden on hover; the edit and add icons move right into its place.
		/// </summary>
		public bool ShowRemoveButton
		{
			get { return removeButton.Enabled; }
			set
			{
				removeButton.Enabled = value;
				editButton.Left = Width - (value ? 41 : 22);
				addButton.Left = editButton.Left - 19;
			}
		}

		public CategoryGroupLabel(string text)
		{
			AutoSize = false;
			Font = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold);
			ForeColor = Color.DimGray;
			Height = 32;
			Margin = new Padding(0, 16, 0, 0);
			Padding = new Padding(12, 0, 0, 0);
			Text = text;
			TextAlign = ContentAlignment.MiddleLeft;

			addButton = CreateButton(60, Resources.add_filled_cross_sign_16x16_7F7F7F, Resources.add_filled_cross_sign_16x16_000000, "Přidat kategorii", (s, e) => AddButtonClicked?.Invoke(this, e));
			editButton = CreateButton(41, Resources.pencil_edit_button_16x16_7F7F7F, Resources.pencil_edit_button_16x16_000000, "Upravit skupinu kategorií", (s, e) => EditButtonClicked?.Invoke(this, e));
			removeButton = CreateButton(22, Resources.rubbish_bin_16x16_7F7F7F, Resources.rubbish_bin_16x16_D80027, "Odstranit skupinu kategorií", (s, e) => RemoveButtonClicked?.Invoke(this, e));
		}

		private PictureBox CreateButton(int right, Image image, Image hoverImage, string toolTip, EventHandler click)
		{
			var button = new PictureBox
			{
				Anchor = AnchorStyles.Right,
				Location = new Point(Width - right, Height / 2 - 8),
				Size = new Size(16, 16),
				Visible = false
			};
			button.Click += (s, e) =>
			{
				HideControls();
				click(s, e);
			};
			button.MouseEnter += (s, e) => button.Image = hoverImage;
			button.MouseLeave += (s, e) => button.Image = image;
			Utils.MenuItemToolTip.SetToolTip(button, toolTip);
			Controls.Add(button);
			return button;
		}

		public void HideControls()
		{
			addButton.Visible = editButton.Visible = removeButton.Visible = false;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			addButton.Image = Resources.add_filled_cross_sign_16x16_7F7F7F;
			editButton.Image = Resources.pencil_edit_button_16x16_7F7F7F;
			removeButton.Image = Resources.rubbish_bin_16x16_7F7F7F;
			addButton.Visible = editButton.Visible = true;
			removeButton.Visible = removeButton.Enabled;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Moving onto one of the icons raises MouseLeave here too; the icons stay while the
			// pointer is inside.
			if (!ClientRectangle.Contains(PointToClient(MousePosition)))
			{
				base.OnMouseLeave(e);
				HideControls();
			}
		}
	}
}
