/*
 * Event handlers for an administration window: a CSV export of stock movements, editing of
 * terminal positions, adding, editing and deleting of suppliers and tables, the login setting, and
 * spreadsheet import and export of products and stock. The list views share one pattern: a column
 * click sorts through SortListView with that list's own sorter, a selection change toggles the
 * action buttons, key down stores the key in the shared pressedKey field, key up fires a button
 * only for that same key, and a double click on an item runs edit. Each editor is a modal dialog,
 * and its result is saved through a repository or Database before the list item changes. Changes
 * to tables also make the parent window reload its tables.
 */
namespace SyroFen.CytaVik.UI.Settings
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Windows.Forms;
	using SyroFen.CytaVik.Data;
	using SyroFen.CytaVik.Repositories;
	using SyroFen.CytaVik.Services;
	using SyroFen.CytaVik.UI.Dialogs;
	using SyroFen.CytaVik.UI.Settings.Controls;

	public partial class AdministrationForm : Form
	{
		#region Stock movements

		private void btnStockMovementsExport_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "CSV soubor|*.csv";
				dlg.Title = "Exportovat pohyb skladu";

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// The header row uses semicolons as field separators, and each data row below
					// follows the same column order: date and time, item, amount, receipts.
					string content = "\uFEFFDatum a čas;Položka;Množství;Účtenka\r\n";
					// Combo indexes 0 and 1 pass through unchanged, while index 2 or higher is
					// negated (index 2 becomes -2) before it goes to the query.
					int direction = this.cmbStockMovementsDirection.SelectedIndex;
					if (direction > 1)
						direction *= -1;

					// The upper bound is midnight after the To date, so the whole To day falls
					// within the range; for example, From the 5th and To the 7th gives 5th 00:00
					// to 8th 00:00.
					var movements = Database.GetStockMovements(this.dtpStockMovementsFrom.Value.Date, this.dtpStockMovementsTo.Value.Date.AddDays(1), this.txtStockMovementSearch.Text, direction, this.chkStockMovementsIncludeOrders.Checked);
					foreach (var movement in movements)
					{
						// Receipt numbers are joined with ", " (numbers 12 and 15 give "12, 15"),
						// and a null Receipts collection leaves the field empty.
						string receipt = string.Empty;
						if (movement.Receipts != null)
						{
							foreach (Receipt r in movement.Receipts)
							{
								if (receipt != string.Empty)
									receipt += ", ";
								receipt += r.Number;
							}
						}

						// A non-empty receipt field is written as the quoted CSV value "=""12,
						// 15""", which unquotes to the formula ="12, 15", so a spreadsheet shows
						// the numbers as text rather than parsing them. The whole file is built in
						// memory before anything is written.
						content += movement.DateTime.ToString("yyyy-MM-dd HH:mm") + ";" + movement.Item.Name.EscapeCSV(";") + ";" + movement.Amount.ToString() + ";" + (receipt != string.Empty ? "\"=\"\"" + receipt + "\"\"\"" : "") + "\r\n";
					}

					// Only the file write is inside this try block; an exception from the query
					// above leaves the handler without a message box.
					try
					{
						File.WriteAllText(dlg.FileName, content, System.Text.Encoding.UTF8);
						MessageBox.Show("Export úspěšně proveden.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception ex)
					{
						// The exception is logged first, then its message is shown to the user, so
						// the handler returns normally.
						Logger.Log(ex);
						MessageBox.Show("Při exportu došlo k následující chybě:\n\n" + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		#endregion

		#region Crs terminal positions

		private void lstCrsTerminalPositions_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// The column sorter is stored per list, so each list remembers its own sort column and
			// order across clicks.
			SortListView(this.lstCrsTerminalPositions, e.Column, this.lstCrsTerminalPositionsColumnSorter);
		}

		private void lstCrsTerminalPositions_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			this.btnEditCrsTerminalPosition.Visible = (this.lstCrsTerminalPositions.SelectedItems.Count > 0);
		}

		private void lstCrsTerminalPositions_KeyDown(object sender, KeyEventArgs e)
		{
			// pressedKey is shared by all the lists in this form, and each KeyUp resets it to
			// None. A key release whose press this list never saw, such as the Enter that closed
			// an editor dialog, therefore finds no match and is ignored.
			this.pressedKey = e.KeyCode;
		}

		private void lstCrsTerminalPositions_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.pressedKey == e.KeyCode && e.KeyCode == Keys.Return)
				this.btnEditCrsTerminalPosition.PerformClick();

			this.pressedKey = Keys.None;
		}

		private void lstCrsTerminalPositions_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// HitTest keeps a double click on empty space in the list from opening the editor for
			// an item that is still selected.
			if (this.lstCrsTerminalPositions.HitTest(e.Location).Item != null)
				this.btnEditCrsTerminalPosition.PerformClick();
		}

		private void btnEditCrsTerminalPosition_Click(object sender, EventArgs e)
		{
			if (this.lstCrsTerminalPositions.SelectedItems.Count > 0)
			{
				ListViewItem item = this.lstCrsTerminalPositions.SelectedItems[0];
				// Items are grouped by terminal, so every item must sit in a group whose Tag is a
				// CrsTerminal; otherwise this cast or the Group access throws.
				CrsTerminal terminal = (CrsTerminal)item.Group.Tag;
				using (CrsTerminalPositionForm editor = new CrsTerminalPositionForm(item.Tag as CrsTerminalPosition))
				{
					if (editor.ShowDialog() == DialogResult.OK)
					{
						CrsTerminalPosition position = editor.Position;
						// The database row is updated under the owning terminal's Id before the
						// list item changes; no result from the update is checked.
						CrsTerminalPositionRepository.Update(terminal.Id, position);

						this.lstCrsTerminalPositions.BeginUpdate();
						// The Tag is replaced with the edited position so the next edit starts
						// from it; the product column becomes null when no product is set.
						item.Tag = position;
						item.SubItems[0].Text = position.Position.ToString();
						item.SubItems[1].Text = position.Product?.Name;
						this.lstCrsTerminalPositions.EndUpdate();

						// Sorting again after EndUpdate moves the edited row to its place under
						// the current sort column.
						this.lstCrsTerminalPositions.Sort();
					}
				}
			}
		}

		#endregion

		#region Stock suppliers

		private void lstStockSuppliers_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			SortListView(this.lstStockSuppliers, e.Column, this.lstStockSuppliersColumnSorter);
		}

		private void lstStockSuppliers_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			bool selected = (this.lstStockSuppliers.SelectedItems.Count > 0);
			// The edit and delete buttons are shown and hidden together, only while an item is
			// selected.
			this.btnEditStockSupplier.Visible = this.btnDeleteStockSupplier.Visible = selected;
		}

		private void lstStockSuppliers_KeyDown(object sender, KeyEventArgs e)
		{
			this.pressedKey = e.KeyCode;
		}

		private void lstStockSuppliers_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.pressedKey == e.KeyCode)
			{
				// Enter triggers edit and Delete triggers delete, but only through PerformClick,
				// so the same selection check in the button handlers applies.
				if (e.KeyCode == Keys.Enter)
					this.btnEditStockSupplier.PerformClick();
				else if (e.KeyCode == Keys.Delete)
					this.btnDeleteStockSupplier.PerformClick();
			}

			this.pressedKey = Keys.None;
		}

		private void lstStockSuppliers_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.lstStockSuppliers.HitTest(e.Location).Item != null)
				this.btnEditStockSupplier.PerformClick();
		}

		private void btnAddStockSupplier_Click(object sender, EventArgs e)
		{
			using (StockSupplierForm editor = new StockSupplierForm(null))
			{
				// The same editor instance is shown again for as long as it returns Retry, which
				// allows several suppliers to be added in a row. Both OK and Retry save the
				// current entry; any other result ends the loop without saving.
				DialogResult result = DialogResult.Retry;
				while (result == DialogResult.Retry)
				{
					result = editor.ShowDialog();
					if (result == DialogResult.OK || result == DialogResult.Retry)
					{
						StockSupplier stockSupplier = editor.StockSupplier;
						// A list item is added only when Insert reports success, so a failed
						// insert leaves the list unchanged while the loop still continues on
						// Retry.
						bool inserted = StockSupplierRepository.Insert(stockSupplier);

						if (inserted)
						{
							this.AddItemToStockSuppliersList(stockSupplier);
							this.lstStockSuppliers.Sort();
						}
					}
				}
			}
		}

		private void btnEditStockSupplier_Click(object sender, EventArgs e)
		{
			if (this.lstStockSuppliers.SelectedItems.Count > 0)
			{
				ListViewItem item = this.lstStockSuppliers.SelectedItems[0];
				using (StockSupplierForm editor = new StockSupplierForm(item.Tag as StockSupplier))
				{
					if (editor.ShowDialog() == DialogResult.OK)
					{
						StockSupplier stockSupplier = editor.StockSupplier;
						bool updated = StockSupplierRepository.Update(stockSupplier);

						if (updated)
						{
							// Each non-empty part is prefixed with ", ", and Substring(2) later
							// drops the first separator. For example, Address "Main 1", no City
							// and Zip "11000" give ", Main 1, 11000", which becomes "Main 1,
							// 11000". A null part is skipped because ?.Length yields null, which
							// is not greater than 0.
							string address = string.Empty;
							if (stockSupplier.Address?.Length > 0)
								address += ", " + stockSupplier.Address;
							if (stockSupplier.City?.Length > 0)
								address += ", " + stockSupplier.City;
							if (stockSupplier.Zip?.Length > 0)
								address += ", " + stockSupplier.Zip;
							if (stockSupplier.Country?.Length > 0)
								address += ", " + stockSupplier.Country;

							// Contact details are built the same way: person, email, cellphone,
							// phone.
							string contact = string.Empty;
							if (stockSupplier.ContactPerson?.Length > 0)
								contact += ", " + stockSupplier.ContactPerson;
							if (stockSupplier.Email?.Length > 0)
								contact += ", " + stockSupplier.Email;
							if (stockSupplier.Cellphone?.Length > 0)
								contact += ", " + stockSupplier.Cellphone;
							if (stockSupplier.Phone?.Length > 0)
								contact += ", " + stockSupplier.Phone;

							this.lstStockSuppliers.BeginUpdate();
							item.SubItems[0].Text = stockSupplier.Name;
							item.SubItems[1].Text = (address.Length > 0 ? address.Substring(2) : address);
							item.SubItems[2].Text = (contact.Length > 0 ? contact.Substring(2) : contact);
							item.SubItems[3].Text = stockSupplier.Note;
							this.lstStockSuppliers.EndUpdate();

							this.lstStockSuppliers.Sort();
						}
					}
				}
			}
		}

		private void btnDeleteStockSupplier_Click(object sender, EventArgs e)
		{
			if (this.lstStockSuppliers.SelectedItems.Count > 0)
			{
				ListViewItem item = this.lstStockSuppliers.SelectedItems[0];
				StockSupplier stockSupplier = item.Tag as StockSupplier;

				// Button2 makes No the default, so pressing Enter on the prompt does not delete.
				DialogResult result = MessageBox.Show(string.Format("Opravdu si přejete dodavatele '{0}' odebrat?", stockSupplier.ToString()), "Odebrat dodavatele", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.Yes)
				{
					// The row is removed from the list only when the repository confirms the
					// delete.
					bool deleted = StockSupplierRepository.Delete(stockSupplier.Id);
					if (deleted)
						item.Remove();
				}
			}
		}

		#endregion

		#region Tables

		private void lstTables_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			SortListView(this.lstTables, e.Column, this.lstTablesColumnSorter);
		}

		private void lstTables_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			bool selected = (this.lstTables.SelectedItems.Count > 0);
			this.btnEditTable.Visible = this.btnDeleteTable.Visible = selected;
		}

		private void lstTables_KeyDown(object sender, KeyEventArgs e)
		{
			this.pressedKey = e.KeyCode;
		}

		private void lstTables_KeyUp(object sender, KeyEventArgs e)
		{
			if (this.pressedKey == e.KeyCode)
			{
				if (e.KeyCode == Keys.Enter)
					this.btnEditTable.PerformClick();
				else if (e.KeyCode == Keys.Delete)
					this.btnDeleteTable.PerformClick();
			}

			this.pressedKey = Keys.None;
		}

		private void lstTables_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.lstTables.HitTest(e.Location).Item != null)
				this.btnEditTable.PerformClick();
		}

		private void btnAddTable_Click(object sender, EventArgs e)
		{
			using (TableForm editor = new TableForm(null))
			{
				// This loop works like the supplier loop, except that InsertTable returns the new
				// id; an id of 0 is treated as a failed insert and adds nothing.
				DialogResult result = DialogResult.Retry;
				while (result == DialogResult.Retry)
				{
					result = editor.ShowDialog();
					if (result == DialogResult.OK || result == DialogResult.Retry)
					{
						Table table = editor.Table;
						table.Id = Database.InsertTable(table);

						if (table.Id != 0)
						{
							this.AddItemToTablesList(table);
							// The parent window reloads its tables after every successful add,
							// edit or delete, so its view of tables stays in step with this list.
							this.parent.ReloadTables(false);
						}
					}
				}
			}
		}

		private void btnEditTable_Click(object sender, EventArgs e)
		{
			if (this.lstTables.SelectedItems.Count > 0)
			{
				ListViewItem item = this.lstTables.SelectedItems[0];
				using (TableForm editor = new TableForm(item.Tag as Table))
				{
					if (editor.ShowDialog() == DialogResult.OK)
					{
						Table table = editor.Table;
						// The list is updated after this call without checking a result from
						// UpdateTable.
						Database.UpdateTable(table);

						this.lstTables.BeginUpdate();
						item.Tag = table;
						item.SubItems[0].Text = table.Name;
						// The group column is null when the table has no group.
						item.SubItems[1].Text = table.Group?.Name;
						this.lstTables.EndUpdate();

						this.lstTables.Sort();
						this.parent.ReloadTables(false);
					}
				}
			}
		}

		private void btnDeleteTable_Click(object sender, EventArgs e)
		{
			if (this.lstTables.SelectedItems.Count > 0)
			{
				ListViewItem item = this.lstTables.SelectedItems[0];
				Table table = item.Tag as Table;

				DialogResult result = MessageBox.Show(string.Format("Opravdu si přejete stůl '{0}' odebrat?", table.Name), "Odebrat stůl", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.Yes)
				{
					// A table is removed from the list and the parent reloads only when the delete
					// reports success.
					bool deleted = Database.DeleteTable(table.Id);
					if (deleted)
					{
						item.Remove();
						this.parent.ReloadTables(false);
					}
				}
			}
		}

		#endregion

		#region User-management

		private void btnSaveUserSettings_Click(object sender, EventArgs e)
		{
			// The setting is applied to the in-memory config and also stored under the key
			// "requireLogin" as "1" or "0".
			Program.Config.RequireLogin = this.chkRequireLogin.Checked;
			Database.UpdateConfig("requireLogin", Program.Config.RequireLogin ? "1" : "0");

			this.lblUserSettingsSaved.Show();
		}

		#endregion

		#region Products-export

		private void btnExportProducts_Click(object sender, EventArgs e)
		{
			// The dialog starts from the sidebar's selected category. After the user picks the
			// categories and the integer price option, a file is chosen and the products of those
			// categories are written to it.
			using (ExportProducts editor = new ExportProducts(this.pnlSidebar.SelectedCategory))
			{
				if (editor.ShowDialog() == DialogResult.OK)
				{
					using (SaveFileDialog dlg = new SaveFileDialog())
					{
						dlg.Filter = "Microsoft Excel 2007 a novější (.xlsx)|*.xlsx";
						dlg.Title = "Exportovat produkty";

						if (dlg.ShowDialog() == DialogResult.OK)
						{
							try
							{
								ExportService.ExportProducts(Database.GetProducts(editor.Categories), dlg.FileName, editor.IntegerPrices);
								MessageBox.Show("Export úspěšně proveden.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
							catch (Exception ex)
							{
								Logger.Log(ex);
								MessageBox.Show("Při exportu došlo k následující chybě:\n\n" + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Stock: Print + Import / Export

		private void btnPrintStock_Click(object sender, EventArgs e)
		{
			// A false result is reported to the user as a missing printer setup.
			bool done = PrinterService.PrintStock();
			if (!done)
				MessageBox.Show("Stav skladu nelze vytisknout, protože není nastavena tiskárna. Prosím, povolte alespoň u jedné tiskárny tisk informačních lístků.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void btnImportProducts__Norlevan_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = "Microsoft Excel 2007 a novější (.xlsx)|*.xlsx";
				dlg.Title = "Import zásob";

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// RunWorkerAsync is started before ShowDialog, because ShowDialog blocks until
					// the form closes. Its message loop then delivers ProgressChanged and
					// RunWorkerCompleted, which are posted back to this UI thread. Even a very
					// fast import completes only once that loop runs, and disposing the form there
					// closes the dialog.
					ImportProgressForm progressForm = new ImportProgressForm(dlg.FileName);

					BackgroundWorker bw = new BackgroundWorker { WorkerReportsProgress = true };
					bw.DoWork += delegate {
						try
						{
							ImportService.ImportProducts__Norlevan(dlg.FileName, (counter, count) => {
								// The percentage guards against a zero count, for example 25 of
								// 200 gives 12. The raw counter and count travel in UserState for
								// the progress form.
								bw.ReportProgress(count != 0 ? counter * 100 / count : 0, new int[] { counter, count });
							});
							// Exceptions are caught inside DoWork, so the worker always completes
							// normally and the progress form is always disposed.
							MessageBox.Show("Import úspěšně proveden.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						catch (Exception ex)
						{
							Logger.Log(ex);
							MessageBox.Show("Při importu došlo k následující chybě:\n\n" + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					};
					bw.ProgressChanged += (_, ev) => {
						// Value, Progress-max
						int[] numbers = (int[])ev.UserState;
						progressForm.UpdateProgress(numbers[0], numbers[1]);
					};
					bw.RunWorkerCompleted += (_, ev) => {
						progressForm.Dispose();
					};
					bw.RunWorkerAsync();

					progressForm.ShowDialog();
				}
			}
		}

		private void btnExportProducts__Norlevan_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "Microsoft Excel 2007 a novější (.xlsx)|*.xlsx";
				dlg.Title = "Export zásob";

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// The export service builds the workbook itself; this handler only picks
						// the path and reports success or the logged error.
						ExportService.ExportProducts__Norlevan(dlg.FileName);
						MessageBox.Show("Export úspěšně proveden.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception ex)
					{
						Logger.Log(ex);
						MessageBox.Show("Při exportu došlo k následující chybě:\n\n" + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void btnExportStock_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog dlg = new SaveFileDialog())
			{
				dlg.Filter = "Microsoft Excel 2007 a novější (.xlsx)|*.xlsx";
				dlg.Title = "Export zásob";

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// ExportStock follows the same pattern of path choice, export, then a
						// success or error message.
						ExportService.ExportStock(dlg.FileName);
						MessageBox.Show("Export úspěšně proveden.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					catch (Exception ex)
					{
						Logger.Log(ex);
						MessageBox.Show("Při exportu došlo k následující chybě:\n\n" + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		#endregion

		protected override void Dispose(Boolean disposing)
		{
			// Unsubscribing removes the scale service's reference to this form through the event,
			// and it runs only on an explicit Dispose, not during finalization.
			if (disposing)
				weightingScaleService.AutodetectCompleted -= WeightingScaleService_AutodetectCompleted;
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
