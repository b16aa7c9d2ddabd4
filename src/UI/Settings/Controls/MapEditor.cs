using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Properties;

namespace SyroFen.CytaVik.UI.Settings.Controls
{
	/// <summary>
	/// Editor of the map of tables: the tables on a CanvasPanel (move, resize, rotate, remove,
	/// double-click to rename), a bar to add a table with one of the map pictures, and Save, which
	/// stores the floor picture together with the tables (Database.UpdateMap).
	/// </summary>
	[DesignerCategory("Code")]
	public class MapEditor : UserControl
	{
		private readonly CanvasPanel canvas;
		private readonly TextBox txtName;
		private readonly ComboBox cmbImage;
		private readonly Label lblSaved;

		public MapEditor()
		{
			var pnlTools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(0, 4, 0, 0) };
			txtName = new TextBox { Width = 120 };
			cmbImage = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 180 };
			var btnAdd = new Button { AutoSize = true, Text = "Přidat stůl", UseVisualStyleBackColor = true };
			var chkGrid = new CheckBox { AutoSize = true, Checked = true, Margin = new Padding(12, 6, 3, 3), Text = "Zarovnat do mřížky" };
			var btnSave = new Button { AutoSize = true, Margin = new Padding(12, 3, 3, 3), Text = "Uložit mapku", UseVisualStyleBackColor = true };
			lblSaved = new Label { AutoSize = true, ForeColor = Color.Green, Margin = new Padding(3, 8, 3, 3), Text = "Mapka byla uložena.", Visible = false };
			pnlTools.Controls.AddRange(new Control[] { new Label { AutoSize = true, Margin = new Padding(3, 8, 3, 3), Text = "Název stolu:" }, txtName, cmbImage, btnAdd, chkGrid, btnSave, lblSaved });

			canvas = new CanvasPanel { Dock = DockStyle.Fill };
			Controls.Add(canvas);
			Controls.Add(pnlTools);

			// The pictures are the images of the map resources, by key.
			ResourceSet images = MapResources.ResourceManager.GetResourceSet(CultureInfo.CurrentUICulture, true, true);
			cmbImage.Items.AddRange(images.Cast<DictionaryEntry>().Where(x => x.Value is Image).Select(x => (object)x.Key).OrderBy(x => x).ToArray());
			if (cmbImage.Items.Count > 0)
				cmbImage.SelectedIndex = 0;

			btnAdd.Click += (s, e) => AddTable();
			btnSave.Click += (s, e) => Save();
			chkGrid.CheckedChanged += (s, e) => canvas.SnapToGrid = canvas.ShowGrid = chkGrid.Checked;
			canvas.TableDoubleClick += (s, table) =>
			{
				using (var form = new TableNameForm(table.Name))
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
						table.Name = form.TableName;
						Changed();
					}
				}
			};
			canvas.MouseUp += (s, e) => Changed();
		}

		public void UpdateTables(List<MapTable> tables)
		{
			canvas.Tables = tables.Select(x => new MapTableControl(x)).ToList();
			Changed();
		}

		/// <summary>
		/// Places a new table with the chosen picture at the top left; without a name it is called
		/// after its number.
		/// </summary>
		public void AddTable()
		{
			if (cmbImage.SelectedItem == null)
				return;

			string key = (string)cmbImage.SelectedItem;
			string name = txtName.Text.Trim().Length > 0 ? txtName.Text.Trim() : "Stůl " + (canvas.Tables.Count + 1);
			// A copy, because turning a table turns its picture, and the resource picture is shared.
			canvas.Tables.Add(new MapTableControl(name, key, new Bitmap((Image)MapResources.ResourceManager.GetObject(key)), new Point(16, 16)));
			txtName.Text = "";
			Changed();
		}

		/// <summary>
		/// Stores the floor picture (the canvas without grid, names and buttons) and the tables,
		/// then reads the tables back so new ones carry their ids, and lets the main window reload.
		/// </summary>
		public bool Save()
		{
			using (var bitmap = new Bitmap(Math.Max(canvas.Width, 1), Math.Max(canvas.Height, 1)))
			{
				canvas.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
				if (!Database.UpdateMap(bitmap, canvas.Tables.Cast<MapTable>().ToList()))
				{
					MessageBox.Show("Mapku se nepodařilo uložit.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			UpdateTables(Database.GetMapTables());
			lblSaved.Visible = true;
			(FindForm() as AdministrationForm)?.MainForm?.ReloadTables(false);
			return true;
		}

		private void Changed()
		{
			lblSaved.Visible = false;
			canvas.Invalidate();
		}

		/// <summary>
		/// Asks for a table's new name.
		/// </summary>
		private class TableNameForm : EditorForm
		{
			private readonly TextBox txtTableName;

			public string TableName { get { return txtTableName.Text.Trim(); } }

			public TableNameForm(string name)
				: base("Název stolu")
			{
				txtTableName = Add("Název", new TextBox { Text = name });
			}

			protected override bool Save()
			{
				return Check(TableName.Length > 0, txtTableName, "Zadejte prosím název stolu.");
			}
		}
	}
}
