/*
 * Fills and maintains the list views of the administration form. Each reload or tab switch clears
 * a list inside BeginUpdate/EndUpdate, fetches rows from Database or a repository, and passes each
 * record to an AddItemTo... helper. That helper turns the record into column strings and stores
 * the record in the row's Tag. The printer select, test, edit and delete handlers read the Tag of
 * the first selected row, so they act on that object. pnlContent_Selected is the entry point:
 * switching tabs resets button visibility, copies config values into controls and rebuilds that
 * tab's list. Printer changes are written to the database and then PrinterService.Printers is
 * reloaded from the enabled printers; the keyboard handlers share the pressedKey field, and the
 * product check handlers share disableChecking.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Settings.Controls;

namespace SyroFen.CytaVik.UI.Settings {
    public partial class AdministrationForm : Form {
        /// <summary>
        /// Shows at most 1000 stock items, and a separate count query tells the user that more
        /// matched. A category filter index of 0 passes null, so the first combo entry means no
        /// category restriction.
        /// </summary>
        private void ReloadStockList() {
            string searchString = txtStockSearch.Text;

            int count = Database.GetStockItemsCount(searchString, cmbStockCategoryFilter.SelectedIndex > 0 ? cmbStockCategoryFilter.Text : null);
            List<StockItem> items = Database.GetStockItems(searchString, cmbStockCategoryFilter.SelectedIndex > 0 ? cmbStockCategoryFilter.Text : null, 0, 1000);
            
            // Example: 1500 matching items load only the first 1000 rows and show this warning,
            // while exactly 1000 leaves it hidden.
            lblTooManyStockItems.Visible = count > 1000;

            // BeginUpdate stops redrawing while the list is cleared and refilled row by row;
            // EndUpdate follows even when nothing was found.
            lstStock.BeginUpdate();
            lstStock.Items.Clear();

            foreach (StockItem item in items) {
                AddItemToStockList(item);
            }

            lstStock.EndUpdate();
        }

        private void ReloadStockMovementsList() {
            int direction = cmbStockMovementsDirection.SelectedIndex;
            
            // The combo index is passed on as the direction: indexes 0 and 1 go through unchanged,
            // and any higher index is negated, so index 2 becomes -2.
            if (direction > 1) {
                direction *= -1;
            }

            lstStockMovements.BeginUpdate();
            lstStockMovements.Items.Clear();

            DateTime from = dtpStockMovementsFrom.Value.Date;
            // The end bound is moved to midnight of the following day. Choosing the same day in
            // both pickers gives a 24-hour window from that midnight to the next, so movements
            // late on the end day still fall below the bound.
            DateTime to = dtpStockMovementsTo.Value.Date.AddDays(1);
            // Search text, direction and the include-orders checkbox all go to the query; this
            // method does no filtering of its own.
            List<StockMovement> items = Database.GetStockMovements(from, to, txtStockMovementSearch.Text, direction, chkStockMovementsIncludeOrders.Checked);

            foreach (StockMovement item in items) {
                AddItemToStockMovementsList(item);
            }

            lstStockMovements.EndUpdate();
        }
        
        /// <summary>
        /// Suppliers are not paged or searched: every supplier the repository returns is listed.
        /// </summary>
        private void ReloadStockSuppliersList() {
            lstStockSuppliers.BeginUpdate();
            lstStockSuppliers.Items.Clear();
            
            List<StockSupplier> stockSuppliers = StockSupplierRepository.GetAll();

            foreach (StockSupplier stockSupplier in stockSuppliers) {
                AddItemToStockSuppliersList(stockSupplier);
            }

            lstStockSuppliers.EndUpdate();
        }
        
        /// <summary>
        /// The column order here must match the printer list's columns, because
        /// btnEditPrinter_Click later rewrites sub-items 1 to 3 by index.
        /// </summary>
        private void AddItemToPrintersList(Printer printer) {
            string[] values = {
                                  printer.Name,
                                  printer.Enabled ? "Povolena" : "Zakázána",
                                  printer.PrintReceipts ? "Ano" : "Ne",
                                  printer.PrintInfo ? "Ano" : "Ne"
                              };

            lstPrinters.Items.Add(new ListViewItem(values) { Tag = printer, ImageIndex = 0 });
        }

        /// <summary>
        /// The tax column exists only for VAT payers, so the array has 7 slots instead of 6. The
        /// running index i keeps the later columns in their slots in both layouts.
        /// </summary>
        private void AddItemToProductsList(Product product) {
            string[] values;
            
            if (Program.Config.CompanyIsVatPayer) {
                values = new string[7];
            } else {
                values = new string[6];
            }

            int i = 0;
            values[i++] = product.Name;
            // A number of 0 is shown as an empty cell rather than "0".
            values[i++] = product.Number != 0 ? product.Number.ToString() : "";
            values[i++] = product.BarCodes != null ? String.Join(", ", product.BarCodes) : "";
            values[i++] = product.Category != null ? product.Category.Name : "";
            values[i++] = product.Price.ToString("C", Program.Config.Locale);
            
            if (Program.Config.CompanyIsVatPayer) {
                values[i++] = product.Tax.ToString(Program.Config.Locale) + " %";
            }
            
            // A product that is not Valid shows the hide label. A valid one shows its
            // Availability, or the always label when Availability is null.
            values[i++] = product.Valid ? (product.Availability != null ? product.Availability.ToString() : "Vždy") : "Nezobrazovat";

            lstProducts.Items.Add(new ListViewItem(values) { Tag = product, ImageIndex = 0 });
        }

        /// <summary>
        /// Builds a stock row with 9 columns for VAT payers and 8 otherwise; the extra column is
        /// the product price including tax.
        /// </summary>
        private void AddItemToStockList(StockItem item) {
            string[] values;
            
            if (Program.Config.CompanyIsVatPayer) {
                values = new string[9];
            } else {
                values = new string[8];
            }

            int i = 0;
            values[i++] = item.Name;
            values[i++] = item.Category;
            // "0.###" prints up to three decimal places and drops trailing zeros, so 2.500 shows
            // as "2.5" and 3 shows as "3".
            values[i++] = item.Quantity.ToString("0.###");
            values[i++] = item.Unit;
            // A zero purchase price shows as blank, and so does a missing product price on the
            // next line.
            values[i++] = item.Price != 0 ? item.Price.ToString("C", Program.Config.Locale) : "";
            values[i++] = item.ProductPrice != null ? item.ProductPrice.Value.ToString("C", Program.Config.Locale) : "";
            
            if (Program.Config.CompanyIsVatPayer) {
                // The gross price is ProductPrice multiplied by 1 plus ProductTax divided by 100.
                // It stays blank unless both values are present.
                values[i++] = item.ProductPrice != null && item.ProductTax != null ? (item.ProductPrice.Value * (1 + item.ProductTax.Value / 100)).ToString("C", Program.Config.Locale) : "";
            }
            
            values[i++] = item.Alarm.ToString("0.###");
            values[i++] = item.LastUpdate != null ? item.LastUpdate.Value.ToString(Program.Config.Locale) : "Nikdy";

            ListViewItem listItem = new ListViewItem(values) { Tag = item, ImageIndex = 0 };
            
            // Items whose quantity has dropped below the alarm level get the highlight background.
            // A quantity equal to the alarm is not highlighted.
            if (item.Quantity < item.Alarm) {
                listItem.BackColor = Colors.HighlightedListItemBackColor;
            }
            
            lstStock.Items.Add(listItem);
        }

        private void AddItemToStockMovementsList(StockMovement movement) {
            // Receipt numbers are joined with ", ". The separator is added only once the string is
            // non-empty, so one receipt gives just its number, and a null or empty list gives an
            // empty cell.
            string receiptNumbers = String.Empty;

            if (movement.Receipts != null) {
                foreach (Receipt receipt in movement.Receipts) {
                    if (receiptNumbers != String.Empty) {
                        receiptNumbers += ", ";
                    }

                    receiptNumbers += receipt.Number;
                }
            }

            // The amount column appends the item's unit after the formatted quantity, for example
            // "2.5 kg".
            string[] values = {
                                  movement.DateTime.ToString(Program.Config.Locale),
                                  movement.Item.Name,
                                  movement.Amount.ToString("0.###") + " " + movement.Item.Unit,
                                  receiptNumbers,
                                  movement.Supplier != null ? movement.Supplier.Name : ""
                              };

            lstStockMovements.Items.Add(new ListViewItem(values) { Tag = movement, ImageIndex = 0 });
        }
        
        /// <summary>
        /// Address and contact parts are each appended with a leading ", " only when non-empty; a
        /// null part makes the ?.Length comparison false and is skipped. Substring(2) then strips
        /// the first separator: with only City "A" and Zip "B" the string is ", A, B" and the cell
        /// shows "A, B".
        /// </summary>
        private void AddItemToStockSuppliersList(StockSupplier stockSupplier) {
            string address = string.Empty;
            
            if (stockSupplier.Address?.Length > 0) {
                address += ", " + stockSupplier.Address;
            }
            
            if (stockSupplier.City?.Length > 0) {
                address += ", " + stockSupplier.City;
            }
            
            if (stockSupplier.Zip?.Length > 0) {
                address += ", " + stockSupplier.Zip;
            }
            
            if (stockSupplier.Country?.Length > 0) {
                address += ", " + stockSupplier.Country;
            }

            string contact = string.Empty;
            
            if (stockSupplier.ContactPerson?.Length > 0) {
                contact += ", " + stockSupplier.ContactPerson;
            }
            
            if (stockSupplier.Email?.Length > 0) {
                contact += ", " + stockSupplier.Email;
            }
            
            if (stockSupplier.Cellphone?.Length > 0) {
                contact += ", " + stockSupplier.Cellphone;
            }
            
            if (stockSupplier.Phone?.Length > 0) {
                contact += ", " + stockSupplier.Phone;
            }

            // Empty strings are kept as they are because Substring(2) on an empty string would
            // throw.
            string[] values = {
                                  stockSupplier.Name,
                                  address.Length > 0 ? address.Substring(2) : address,
                                  contact.Length > 0 ? contact.Substring(2) : contact,
                                  stockSupplier.Note
                              };

            lstStockSuppliers.Items.Add(new ListViewItem(values) { Tag = stockSupplier, ImageIndex = 0 });
        }

        /// <summary>
        /// A customer number of 0 shows as blank, the same rule as for products, and the discount
        /// gets a " %" suffix.
        /// </summary>
        private void AddItemToCustomersList(Customer customer) {
            string[] values = {
                                  customer.Number != 0 ? customer.Number.ToString() : "",
                                  customer.Name, 
                                  customer.Address, 
                                  customer.IC,
                                  customer.DIC,
                                  customer.Discount.ToString() + " %",
                                  customer.Category
                              };

            lstCustomers.Items.Add(new ListViewItem(values) { Tag = customer, ImageIndex = 0 });
        }
        
        /// <summary>
        /// Admin users show every view permission as allowed, whatever their individual View flags
        /// hold.
        /// </summary>
        private void AddItemToUsersList(User user) {
            string[] values = {
                                  user.Username,
                                  user.RestrictionString,
                                  user.Admin || user.ViewCashRegister ? "Povoleno" : "Zakázáno",
                                  user.Admin || user.ViewStock ? "Povoleno" : "Zakázáno",
                                  user.Admin || user.ViewStatistics ? "Povoleno" : "Zakázáno",
                                  user.Admin || user.ViewStatements ? "Povoleno" : "Zakázáno"
                              };

            lstUsers.Items.Add(new ListViewItem(values) { Tag = user, ImageIndex = 0 });
        }

        /// <summary>
        /// A table without a group yields null from Group?.Name, which leaves the second cell
        /// empty.
        /// </summary>
        private void AddItemToTablesList(Table table) {
            string[] values = {
                                  table.Name,
                                  table.Group?.Name
                              };

            lstTables.Items.Add(new ListViewItem(values) { Tag = table, ImageIndex = 0 });
        }

        /// <summary>
        /// Each position row goes into the ListViewGroup of its terminal, which pnlContent_Selected
        /// creates for each terminal.
        /// </summary>
        private void AddItemToCrsTerminalPositionsList(ListViewGroup group, CrsTerminalPosition position) {
            string[] values = {
                                  position.Position.ToString(),
                                  position?.Product?.Name
                              };

            lstCrsTerminalPositions.Items.Add(new ListViewItem(values) { Group = group, Tag = position, ImageIndex = 0});
        }

        /// <summary>
        /// Runs when a tab is selected. AcceptButton is cleared first and only the company tab
        /// assigns one again, so Enter submits the company form only while that tab is shown.
        /// </summary>
        private void pnlContent_Selected(object sender, TabControlEventArgs e) {
            AcceptButton = null;

            // The sidebar's subcategory buttons are hidden on every tab except the category tab.
            // SuspendLayout and ResumeLayout(true) batch these changes into one layout pass.
            if (e.TabPage.Name != "tabCategory") {
                pnlSidebar.SuspendLayout();
                
                foreach (Control ctrl in pnlSidebar.Controls) {
                    if (ctrl is SubcategoryButton) {
                        ctrl.Visible = false;
                    }
                }

                pnlSidebar.ResumeLayout(true);
            }

            switch (e.TabPage.Name) {
                case "tabCategory":
                    break;

                case "tabPrinters":
                    // The list is about to be rebuilt with no selection, so the buttons that act
                    // on a selected printer are hidden, along with the saved label.
                    lblPrinterSettingsSaved.Visible = btnTestPrinter.Visible = btnEditPrinter.Visible = btnDeletePrinter.Visible = false;
                    chkPrintLogo.Checked = Program.Config.PrintLogo;
                    chkPrintTaxDate.Checked = Program.Config.PrintTaxDate;
                    chkPrintTicketLogo.Checked = Program.Config.PrintTicketLogo;
                    txtReceiptText.Text = Program.Config.ReceiptText;

                    string logoFile = Printer.LogoFilename;

                    // The preview is set only when the logo file exists; otherwise picLogo keeps
                    // whatever it showed before.
                    if (File.Exists(logoFile)) {
                        picLogo.ImageLocation = logoFile;
                    }

                    lstPrinters.BeginUpdate();
                    lstPrinters.Items.Clear();

                    foreach (Printer printer in Database.GetAllPrinters()) {
                        AddItemToPrintersList(printer);
                    }

                    lstPrinters.EndUpdate();
                    break;

                case "tabStock":
                    btnEditStockItem.Visible = btnDeleteStockItem.Visible = false;
                    // The Norlevan import/export buttons show only when that config value is
                    // exactly "1".
                    btnExportProducts__Norlevan.Visible = btnImportProducts__Norlevan.Visible = Database.GetConfigValue("Norlevan") == "1";
                    // This reads the visibility assigned on the line above, so these two lines
                    // must stay in this order. Stock export and the Norlevan buttons are never
                    // shown together.
                    btnExportStock.Visible = !btnExportProducts__Norlevan.Visible;
            
                    // The category filter is reloaded before the list because ReloadStockList
                    // reads the filter combo's selection.
                    ReloadStockCategoryFilter();
                    ReloadStockList();
                    break;
                
                case "tabStockMovements":
                    ReloadStockMovementsList();
                    break;
                
                case "tabStockSuppliers":
                    ReloadStockSuppliersList();
                    break;

                case "tabCustomers":
                    // The edit and delete buttons stay hidden until a customer is selected again.
                    btnEditCustomer.Visible = btnDeleteCustomer.Visible = false;
            
                    lstCustomers.BeginUpdate();
                    lstCustomers.Items.Clear();

                    foreach (Customer customer in Database.GetCustomers(null)) {
                        AddItemToCustomersList(customer);
                    }

                    lstCustomers.EndUpdate();
                    break;

                case "tabUsers":
                    btnEditUser.Visible = btnDeleteUser.Visible = false;
                    // Config values are copied into the controls each time the tab opens, so
                    // unsaved edits from an earlier visit are replaced.
                    chkRequireLogin.Checked = Program.Config.RequireLogin;
                    lblUserSettingsSaved.Visible = false;
                    
                    lstUsers.BeginUpdate();
                    lstUsers.Items.Clear();

                    foreach (User user in Database.GetUsers()) {
                        AddItemToUsersList(user);
                    }

                    lstUsers.EndUpdate();
                    break;

                case "tabCompany":
                    chkIsVatPayer.Checked = Program.Config.CompanyIsVatPayer;
                    txtName.Text = Program.Config.Name;
                    txtCompanyName.Text = Program.Config.CompanyName;
                    txtCompanyCity.Text = Program.Config.CompanyCity;
                    txtCompanyAddress.Text = Program.Config.CompanyAddress;
                    txtCompanyZIP.Text = Program.Config.CompanyZIP;
                    txtCompanyIC.Text = Program.Config.CompanyIC;
                    txtCompanyDIC.Text = Program.Config.CompanyDIC;
                    txtContactEmail.Text = Program.Config.ContactEmail;
                    txtContactPhone.Text = Program.Config.ContactPhone;
                    txtCompanyRecord.Text = Program.Config.CompanyRecord;
                    lblCompanySaved.Visible = false;
                    // Enter on this tab presses the company save button; the next tab switch
                    // clears it again.
                    AcceptButton = btnSaveCompany;
                    break;

                case "tabWeightingScale":
                    // The scale and port lists are filled only on the first visit. Without the
                    // Count checks, every visit would append the same entries again.
                    if (cmbWeightingScale.Items.Count == 0) {
                        cmbWeightingScale.BeginUpdate();
                        cmbWeightingScale.Items.AddRange(new object[] { "", "TScale QHW" });
                        cmbWeightingScale.EndUpdate();
                    }
                    
                    if (cmbWeightingScalePortName.Items.Count == 0) {
                        cmbWeightingScalePortName.BeginUpdate();
                        
                        // Port names run from COM1 up to COM plus MaxSerialPorts; for example, a
                        // maximum of 4 gives COM1 to COM4.
                        for (int i = 1; i <= WeightingScaleService.MaxSerialPorts; i++) {
                            cmbWeightingScalePortName.Items.Add("COM" + i);
                        }
                        
                        cmbWeightingScalePortName.EndUpdate();
                    }

                    // Setting Text selects the matching entry when the saved value is in the list.
                    cmbWeightingScale.Text = Program.Config.WeightingScale;
                    cmbWeightingScalePortName.Text = Program.Config.WeightingScalePortName;
                    cmbWeightingScaleBaudRate.Text = Program.Config.WeightingScaleBaudRate.ToString();
                    lblWeightingScaleSaved.Visible = false;
                    break;
                
                case "tabMapEditor":
                    mapEditor.UpdateTables(Database.GetMapTables());
                    break;
                
                case "tabTables":
                    btnEditTable.Visible = btnDeleteTable.Visible = false;
            
                    lstTables.BeginUpdate();
                    lstTables.Items.Clear();

                    foreach (Table table in TableRepository.GetAll()) {
                        AddItemToTablesList(table);
                    }

                    lstTables.EndUpdate();
                    break;
                
                case "tabCrsTerminal":
                    btnEditCrsTerminalPosition.Visible = false;
                    
                    lstCrsTerminalPositions.BeginUpdate();
                    lstCrsTerminalPositions.Items.Clear();
                    
                    foreach (CrsTerminal terminal in CrsTerminalRepository.GetAll()) {
                        ListViewGroup group = new ListViewGroup(terminal.Name) { Tag = terminal };
                        lstCrsTerminalPositions.Groups.Add(group);
                        List<CrsTerminalPosition> terminalPositions = CrsTerminalPositionRepository.GetAll(terminal.Id);

                        // Every slot from 1 to terminal.Positions gets a row. The stored position
                        // with that number is used if there is one; otherwise a new
                        // CrsTerminalPosition(i) is listed in its place. With 3 slots and stored
                        // positions only for 1 and 3, slot 2 gets a new object. Stored positions
                        // numbered above Positions are not listed.
                        for (int i = 1; i <= terminal.Positions; i++) {
                            CrsTerminalPosition selectedTerminalPosition = null;
                            
                            foreach (CrsTerminalPosition terminalPosition in terminalPositions) {
                                if (terminalPosition.Position == i) {
                                    selectedTerminalPosition = terminalPosition;
                                    break;
                                }
                            }
                            
                            AddItemToCrsTerminalPositionsList(group, selectedTerminalPosition ?? new CrsTerminalPosition(i));
                        }
                    }

                    lstCrsTerminalPositions.EndUpdate();
                    break;
            }
        }

        /// <summary>
        /// Any change to a printer setting hides the saved label, so the label shows only while the
        /// controls match what was last saved.
        /// </summary>
        private void chkPrintLogo_CheckedChanged(object sender, EventArgs e) {
            lblPrinterSettingsSaved.Visible = false;
        }

        private void chkPrintTicketLogo_CheckedChanged(object sender, EventArgs e) {
            lblPrinterSettingsSaved.Visible = false;
        }
        
        private void chkGroupTicketItems_CheckedChanged(object sender, EventArgs e) {
            lblPrinterSettingsSaved.Visible = false;
        }

        /// <summary>
        /// Test, edit and delete appear only while at least one printer is selected.
        /// </summary>
        private void lstPrinters_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            btnTestPrinter.Visible = btnDeletePrinter.Visible = btnEditPrinter.Visible = lstPrinters.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Remembers which key went down while the printer list had focus; KeyUp compares against
        /// it.
        /// </summary>
        private void lstPrinters_KeyDown(object sender, KeyEventArgs e) {
            pressedKey = e.KeyCode;
        }
        
        /// <summary>
        /// Acts only when the released key also went down in this list, so a key pressed elsewhere
        /// and released here does nothing. Enter edits and Delete deletes the selected printer, and
        /// pressedKey is reset after every release.
        /// </summary>
        private void lstPrinters_KeyUp(object sender, KeyEventArgs e) {
            if (pressedKey == e.KeyCode) {
                if (e.KeyCode == Keys.Return) {
                    btnEditPrinter.PerformClick();
                } else if (e.KeyCode == Keys.Delete) {
                    btnDeletePrinter.PerformClick();
                }
            }

            pressedKey = Keys.None;
        }

        private void lstPrinters_MouseDoubleClick(object sender, MouseEventArgs e) {
            // HitTest ignores double-clicks on empty space below the rows.
            if (lstPrinters.HitTest(e.Location).Item != null) {
                btnEditPrinter.PerformClick();
            }
        }

        private void lstPrinters_ColumnClick(object sender, ColumnClickEventArgs e) {
            SortListView(lstPrinters, e.Column, lstPrintersColumnSorter);
        }

        /// <summary>
        /// Sends a one-item test receipt with a fixed price of 99 and the default category tax to
        /// every enabled printer that prints receipts.
        /// </summary>
        private void btnPrintReceiptTest_Click(object sender, EventArgs e) {
            Receipt receipt = new Receipt();
            receipt.DateTime = DateTime.Now;
            receipt.Number = "TEST";
            receipt.Price = 99.0M;
            receipt.Items = new List<ReceiptItem>(new[] {
                                                            new ReceiptItem {
                                                                                Name = "Testovací položka",
                                                                                Price = 99.0M,
                                                                                Tax = Database.GetDefaultCategoryTax(),
                                                                                Quantity = 1.0M,
                                                                                Unit = "ks"
                                                                            }
                                                        });

            // The text box value is put into the config only while printing, so the test shows the
            // unsaved receipt text. The previous value is restored afterwards, leaving the stored
            // setting unchanged.
            string oldReceiptText = Program.Config.ReceiptText;
            Program.Config.ReceiptText = txtReceiptText.Text;

            foreach (Printer printer in PrinterService.Printers) {
                if (printer.Enabled && printer.PrintReceipts) {
                    printer.PrintReceipt(receipt);
                }
            }

            Program.Config.ReceiptText = oldReceiptText;
            MessageBox.Show("Testovací účtenka byla odeslána na všechny účtenkové tiskárny.", "Potvrzení tisku", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Picking a file only previews it and keeps its path in picLogo.Tag; the copy into place
        /// happens in btnSavePrinterSettings_Click.
        /// </summary>
        private void btnUploadLogo_Click(object sender, EventArgs e) {
            using (OpenFileDialog ofd = new OpenFileDialog()) {
                ofd.Multiselect = false;
                ofd.Filter = "Windows Bitmap|*.bmp";

                if (ofd.ShowDialog() == DialogResult.OK) {
                    picLogo.Tag = ofd.FileName;
                    picLogo.ImageLocation = ofd.FileName;
                }
            }
        }

        /// <summary>
        /// Settings go both into Program.Config, which the rest of the program reads, and into the
        /// database, with booleans stored as "1" or "0".
        /// </summary>
        private void btnSavePrinterSettings_Click(object sender, EventArgs e) {
            Program.Config.PrintLogo = chkPrintLogo.Checked;
            Program.Config.PrintTaxDate = chkPrintTaxDate.Checked;
            Program.Config.PrintTicketLogo = chkPrintTicketLogo.Checked;
            Program.Config.ReceiptText = txtReceiptText.Text;

            Database.UpdateConfig("printLogo", Program.Config.PrintLogo ? "1" : "0");
            Database.UpdateConfig("printTaxDate", Program.Config.PrintTaxDate ? "1" : "0");
            Database.UpdateConfig("printTicketLogo", Program.Config.PrintTicketLogo ? "1" : "0");
            Database.UpdateConfig("receiptText", Program.Config.ReceiptText);

            // A non-null Tag means a new logo was chosen since the last save. It is copied over
            // Printer.LogoFilename and each loaded printer registers it. The Tag is then cleared
            // so a later save does not copy it again.
            if (picLogo.Tag != null) {
                string path = (string) picLogo.Tag;

                try {
                    File.Copy(path, Printer.LogoFilename, true);
                } catch (Exception ex) {
                    Logger.Log(ex);
                    MessageBox.Show("Soubor s logem se nepodařilo nahrát.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                foreach (Printer printer in PrinterService.Printers) {
                    printer.RegisterLogo(Printer.LogoFilename);
                }

                picLogo.Tag = null;
            }

            lblPrinterSettingsSaved.Visible = true;
        }

        /// <summary>
        /// The insert returns the new Id, and 0 is treated as failure, in which case nothing else
        /// happens. On success the categories are saved, the row is added and the enabled printers
        /// are reloaded. The parent form's cash drawer button is then shown or hidden from
        /// PrinterService.CashDrawer.
        /// </summary>
        private void btnAddPrinter_Click(object sender, EventArgs e) {
            using (PrinterForm form = new PrinterForm()) {
                if (form.ShowDialog() == DialogResult.OK) {
                    Printer printer = form.Printer;
                    printer.Id = Database.InsertPrinter(printer);

                    if (printer.Id != 0) {
                        Database.UpdatePrinterCategories(printer.Id, printer.CategoryIds);
                        AddItemToPrintersList(printer);
                        PrinterService.Printers = Database.GetEnabledPrinters();
                        parent.CashDrawerButton.Visible = PrinterService.CashDrawer;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the printer stored in the Tag of the first selected row.
        /// </summary>
        private void btnTestPrinter_Click(object sender, EventArgs e) {
            if (lstPrinters.SelectedItems.Count > 0) {
                Printer printer = lstPrinters.SelectedItems[0].Tag as Printer;
                printer.PrintTest();
                MessageBox.Show("Na tiskárnu " + printer.Name +  " byl odeslán zkušební lístek.", "Tisknout zkušební lístek", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnEditPrinter_Click(object sender, EventArgs e) {
            if (lstPrinters.SelectedItems.Count > 0) {
                ListViewItem listItem = lstPrinters.SelectedItems[0];
                // The cash drawer value is read before the dialog so it can be compared with the
                // edited printer afterwards.
                sbyte cashDrawer = ((Printer) listItem.Tag).CashDrawer;

                using (PrinterForm form = new PrinterForm((Printer) listItem.Tag)) {
                    if (form.ShowDialog() == DialogResult.OK) {
                        Printer printer = form.Printer;

                        // Edit printer in the DB
                        Database.UpdatePrinter(printer);
                        Database.UpdatePrinterCategories(printer.Id, printer.CategoryIds);

                        // Edit printer label
                        lstPrinters.BeginUpdate();
                        // The Tag is swapped to the edited object so later actions use it. Only
                        // sub-items 1 to 3 are rewritten, by index, matching the column order in
                        // AddItemToPrintersList.
                        listItem.Tag = printer;
                        listItem.SubItems[1].Text = printer.Enabled ? "Povolena" : "Zakázána";
                        listItem.SubItems[2].Text = printer.PrintReceipts ? "Ano" : "Ne";
                        listItem.SubItems[3].Text = printer.PrintInfo ? "Ano" : "Ne";
                        lstPrinters.EndUpdate();
                        // Sort reapplies the current sorter because the changed cells may change
                        // the row order.
                        lstPrinters.Sort();

                        PrinterService.Printers = Database.GetEnabledPrinters();

                        // The parent's cash drawer button is recalculated only when this printer's
                        // cash drawer setting changed.
                        if (cashDrawer != printer.CashDrawer) {
                            parent.CashDrawerButton.Visible = PrinterService.CashDrawer;
                        }
                    }
                }
            }
        }

        private void btnDeletePrinter_Click(object sender, EventArgs e) {
            if (lstPrinters.SelectedItems.Count > 0) {
                ListViewItem listItem = lstPrinters.SelectedItems[0];
                Printer printer = listItem.Tag as Printer;

                // The confirmation defaults to the second button, so pressing Enter does not
                // delete. The row is removed and the printers reloaded only when DeletePrinter
                // reports success.
                if (MessageBox.Show(String.Format("Opravdu si přejete tiskárnu '{0}' odebrat?", printer.Name), "Odebrat tiskárnu", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    if (Database.DeletePrinter(printer.Id)) {
                        listItem.Remove();
                        PrinterService.Printers = Database.GetEnabledPrinters();
                    }
                }
            }
        }

        private void lstProducts_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            // Delete is shown and enabled only when a product is selected and the user's
            // EditProducts permission is Allowed.
            btnDeleteProduct.Visible = btnDeleteProduct.Enabled = lstProducts.SelectedItems.Count > 0 && User.EditProducts == User.EditProductsPermission.Allowed;
        }
        private void lstProducts_KeyDown(object sender, KeyEventArgs e) {
            pressedKey = e.KeyCode;
        }
        
        private void lstProducts_KeyUp(object sender, KeyEventArgs e) {
            if (pressedKey == e.KeyCode) {
                if (e.KeyCode == Keys.Return) {
                    btnEditProduct.PerformClick();
                } else if (e.KeyCode == Keys.Delete) {
                    btnDeleteProduct.PerformClick();
                }
            }

            pressedKey = Keys.None;
        }
        
        private void lstProducts_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (lstProducts.HitTest(e.Location).Item != null) {
                // doubleClick is true only during this PerformClick, so the edit handler can tell
                // a double-click from a button press; it is reset straight after.
                doubleClick = true;
                btnEditProduct.PerformClick();
                doubleClick = false;
            }
        }

        private void lstProducts_ColumnClick(object sender, ColumnClickEventArgs e) {
            SortListView(lstProducts, e.Column, lstProductsColumnSorter);
        }
        
        /// <summary>
        /// Keeps the product buttons and the select-all checkbox in line with the checked rows.
        /// With any rows checked, the buttons switch to their checked-rows captions, and checked
        /// rows get the selected background.
        /// </summary>
        private void lstProducts_ItemChecked(object sender, ItemCheckedEventArgs e) {
            int checkedCount = lstProducts.CheckedItems.Count;
            btnEditProduct.Text = checkedCount > 0 ? "Upravit zaškrtnuté" : "Upravit položku";
            btnDeleteProduct.Text = checkedCount > 0 ? "Odstranit zaškrtnuté" : "Odstranit položku";
            btnDeleteProduct.Visible = btnDeleteProduct.Enabled = checkedCount > 0 && User.EditProducts == User.EditProductsPermission.Allowed;
            e.Item.BackColor = e.Item.Checked ? ExtendedListView.SelectedBackground : Color.White;

            // disableChecking stops chkAllProducts_CheckedChanged from pushing the new state back
            // to every item. Example: with all 10 rows checked, unchecking one clears the
            // select-all box while the other 9 stay checked; checking the last unchecked row ticks
            // the box without touching the others.
            if (e.Item.Checked && lstProducts.Items.Count == checkedCount) {
                disableChecking = true;
                chkAllProducts.Checked = true;
                disableChecking = false;
            } else if (!e.Item.Checked && chkAllProducts.Checked) {
                disableChecking = true;
                chkAllProducts.Checked = false;
                disableChecking = false;
            }
        }
        
        /// <summary>
        /// Select-all applies its state to every row, unless the change came from
        /// lstProducts_ItemChecked.
        /// </summary>
        private void chkAllProducts_CheckedChanged(object sender, EventArgs e) {
            if (!disableChecking) {
                foreach (ListViewItem item in lstProducts.Items) {
                    item.Checked = chkAllProducts.Checked;
                }
            }
        }

        /// <summary>
        /// While the search box has focus, Enter triggers the search button; leaving the box clears
        /// AcceptButton.
        /// </summary>
        private void txtProductSearch_Enter(object sender, EventArgs e) {
            AcceptButton = btnSearchProduct;
        }

        private void txtProductSearch_Leave(object sender, EventArgs e) {
            AcceptButton = null;
        }

        private void txtProductSearch_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                btnSearchProduct.PerformClick();
            }
        }
        
        /// <summary>
        /// Lists at most 250 products matching the search text. The count query shows the too-many
        /// label when more matched, for example 300 matches show 250 rows and the label.
        /// </summary>
        private void btnSearchProduct_Click(object sender, EventArgs e) {
            Category selectedCategory = pnlSidebar.SelectedCategory;
            int count = Database.GetProductsCount(0, txtProductSearch.Text);
            List<Product> products = Database.GetProducts(0, txtProductSearch.Text, 0, 250);
            lblTooManyProducts.Visible = count > 250;
            lstProducts.BeginUpdate();
            // The sorter is detached while rows are added, so the list is not re-sorted on each
            // insert, and it is attached again before EndUpdate.
            lstProducts.ListViewItemSorter = null;
            lstProducts.Items.Clear();

            foreach (Product product in products) {
                AddItemToProductsList(product);
            }

            // Column 3 is the category column in AddItemToProductsList's order. It is hidden with
            // width 0 when a SubcategoryButton triggered the search and is 160 pixels wide
            // otherwise.
            lstProducts.Columns[3].Width = sender is SubcategoryButton ? 0 : 160;
            lstProducts.ListViewItemSorter = lstProductsColumnSorter;
            lstProducts.EndUpdate();
        }
    }
}
