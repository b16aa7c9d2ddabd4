/*
 * Event handlers for the administration form's product, company, user, stock, weighing scale and
 * customer tabs. Most of them open a modal editor, write the result through Database, and then
 * update the matching ListViewItem in place by subitem index instead of reloading the whole list,
 * re-sorting afterwards. Product changes also refresh the selected sidebar button's remove state
 * and call parent's ReloadProducts. The list key handlers share the pressedKey field: KeyDown
 * records the key, and KeyUp acts only on that same key before clearing it. Product column
 * positions depend on CompanyIsVatPayer, and btnSaveCompany_Click inserts or removes column 5 to
 * match it.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Settings.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyroFen.CytaVik.UI.Settings
{
    public partial class AdministrationForm : Form
    {
        /// <summary>
        /// Adds new products to the category selected in the sidebar. If the dialog returns Retry,
        /// the product is saved and the same form is shown again. If it returns OK, the product is
        /// saved and the loop ends. Any other result ends the loop without saving.
        /// </summary>
        private void btnAddProduct_Click(object sender, EventArgs e)
        {
            // The button and category are read once, before any dialog opens, so every product
            // saved in the loop is compared against the selection as it was at the click.
            CategoryButton button = pnlSidebar.SelectedButton as CategoryButton;
            Category category = pnlSidebar.SelectedCategory;
            using (ProductForm form = new ProductForm(User, null, category))
            {
                // Starting at Retry makes the loop body run at least once.
                DialogResult result = DialogResult.Retry;
                while (result == DialogResult.Retry)
                {
                    result = form.ShowDialog();
                    if (result == DialogResult.OK || result == DialogResult.Retry)
                    {
                        Product product = form.Product;
                        // InsertProduct returns the new id, and 0 is treated as a failed insert.
                        // In that case the availability and recipe writes, the list update and the
                        // parent reload are all skipped. Availability and recipe are written
                        // afterwards because they are keyed by that id.
                        product.Id = Database.InsertProduct(form.Product);
                        if (product.Id != 0)
                        {
                            Database.UpdateProductAvailability(product.Id, product.Availability);
                            Database.UpdateProductRecipe(product.Id, product.Recipe);
                            // The product's category is reloaded after the insert so that the
                            // category object reflects the new product.
                            if (product.Category != null) product.Category.Load();
                            // The selected category now holds at least one product, so its remove
                            // button is hidden.
                            if (button != null) button.ShowRemoveButton = false;
                            // A row is added only when the product belongs to the selected
                            // category or to one of its subcategories. If nothing is selected and
                            // the product has no category, both are null, the equality holds, and
                            // the row is added.
                            if (category == product.Category || (category != null && category.HasSubcategory(product.Category))) AddItemToProductsList(product);
                            parent?.ReloadProducts();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has two modes. If items are checked and the doubleClick field is not set, all checked
        /// products are edited together. Otherwise only the first selected product is edited in the
        /// single-product form.
        /// </summary>
        private void btnEditProduct_Click(object sender, EventArgs e)
        {
            if (lstProducts.CheckedItems.Count > 0 && !doubleClick)
            {
                // The checked products are gathered into one MultipleProducts. The form marks
                // which fields to change: Category, Price, Tax, Valid and Availability are applied
                // below only when they are non-null or have a value.
                MultipleProducts products = new MultipleProducts();
                foreach (ListViewItem item in lstProducts.CheckedItems)
                {
                    products.Add(item.Tag as Product);
                }
                using (MultipleProductsForm form = new MultipleProductsForm(products, User))
                {
                    // The list is only touched when the dialog returns OK and UpdateProducts
                    // reports success. The && makes sure the database write happens only after OK.
                    if (form.ShowDialog() == DialogResult.OK && Database.UpdateProducts(products))
                    {
                        Category category = pnlSidebar.SelectedCategory;
                        CategoryButton button = pnlSidebar.SelectedButton as CategoryButton;
                        if (products.Category != null) products.Category.Load();
                        // removed is true when a category is selected and the new category is
                        // neither that category nor under it. Rows are dropped because of it only
                        // when a new category was actually chosen.
                        bool removed = (category != null && category != products.Category && !category.HasSubcategory(products.Category));
                        lstProducts.BeginUpdate();
                        foreach (ListViewItem item in lstProducts.CheckedItems)
                        {
                            Product product = item.Tag as Product;
                            if (products.Category != null)
                            {
                                if (removed)
                                {
                                    item.Remove();
                                    continue;
                                }
                                product.Category = products.Category;
                                // Product row layout: 0 name, 1 number, 2 bar codes, 3 category, 4
                                // price, then 5 tax for VAT payers, then validity.
                                item.SubItems[3].Text = product.Category.Name;
                            }
                            if (products.Price.HasValue)
                            {
                                product.Price = products.Price.Value;
                                item.SubItems[4].Text = product.Price.ToString("C", Program.Config.Locale);
                            }
                            // Tax is applied only for VAT payers, because the tax column exists
                            // only for them.
                            if (products.Tax.HasValue && Program.Config.CompanyIsVatPayer)
                            {
                                product.Tax = products.Tax.Value;
                                item.SubItems[5].Text = product.Tax.ToString(Program.Config.Locale) + " %";
                            }
                            if (products.Valid.HasValue)
                            {
                                product.Valid = products.Valid.Value;
                                // Availability is copied only together with Valid. A change to
                                // availability alone refreshes the validity text but leaves
                                // product.Availability unchanged.
                                product.Availability = products.Availability;
                            }
                            if (products.Valid.HasValue || products.Availability != null)
                            {
                                // The validity column is at index 6 when the tax column exists and
                                // at 5 otherwise. It shows "Vždy" for a valid product with no
                                // availability, the availability text when one is set, and
                                // "Nezobrazovat" when the product is not valid.
                                item.SubItems[Program.Config.CompanyIsVatPayer ? 6 : 5].Text = product.Valid ? (product.Availability != null ? product.Availability.ToString() : "Vždy") : "Nezobrazovat";
                            }
                        }
                        // Sorting runs inside the update block because changed prices or
                        // categories can move rows under the current column sorter.
                        lstProducts.Sort();
                        lstProducts.EndUpdate();
                        if (removed)
                        {
                            // The removed rows were the checked ones, so the buttons switch back
                            // to their single-item labels.
                            btnEditProduct.Text = "Upravit položku";
                            btnDeleteProduct.Text = "Odstranit položku";
                        }
                        // Groups are skipped. For an ordinary category, the category is reloaded
                        // and its remove button is shown only when Count is 0 afterwards.
                        if (button != null && category != null && !category.Group)
                        {
                            category.Load();
                            button.ShowRemoveButton = category.Count == 0;
                        }
                        parent?.ReloadProducts();
                    }
                }
            }
            else if (lstProducts.SelectedItems.Count > 0)
            {
                ListViewItem item = lstProducts.SelectedItems[0];
                // Passing the existing product and a null category opens the form in edit mode for
                // that product.
                using (ProductForm form = new ProductForm(User, item.Tag as Product, null))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Product product = form.Product;
                        // The product row, its availability and its recipe are written in three
                        // separate calls, and none of their results are checked here.
                        Database.UpdateProduct(product);
                        Database.UpdateProductAvailability(product.Id, product.Availability);
                        Database.UpdateProductRecipe(product.Id, product.Recipe);
                        if (product.Category != null) product.Category.Load();
                        Category category = pnlSidebar.SelectedCategory;
                        CategoryButton button = pnlSidebar.SelectedButton as CategoryButton;
                        // Uses the same membership test as adding. If the product no longer
                        // belongs to the selected category tree, its row is removed instead of
                        // updated.
                        if (category == product.Category || (category != null && category.HasSubcategory(product.Category)))
                        {
                            // The running index puts the validity text at 5 or 6, depending on
                            // whether the tax column was filled.
                            int subItemIndex = 0;
                            lstProducts.BeginUpdate();
                            item.Tag = product;
                            item.SubItems[subItemIndex++].Text = product.Name;
                            item.SubItems[subItemIndex++].Text = product.Number != 0 ? product.Number.ToString() : "";
                            item.SubItems[subItemIndex++].Text = product.BarCodes != null ? string.Join(", ", product.BarCodes) : "";
                            item.SubItems[subItemIndex++].Text = product.Category != null ? product.Category.Name : "";
                            item.SubItems[subItemIndex++].Text = product.Price.ToString("C", Program.Config.Locale);
                            if (Program.Config.CompanyIsVatPayer)
                            {
                                item.SubItems[subItemIndex++].Text = product.Tax.ToString(Program.Config.Locale) + " %";
                            }
                            item.SubItems[subItemIndex++].Text = product.Valid ? (product.Availability != null ? product.Availability.ToString() : "Vždy") : "Nezobrazovat";
                            lstProducts.EndUpdate();
                            lstProducts.Sort();
                        }
                        else item.Remove();
                        // Editing may have moved the last product out of the selected category, so
                        // the count is refreshed to decide whether its remove button shows.
                        if (button != null && category != null && !category.Group)
                        {
                            category.Load();
                            button.ShowRemoveButton = category.Count == 0;
                        }
                        parent?.ReloadProducts();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every checked product when any are checked, otherwise the first selected one.
        /// Both confirmations default to the No button.
        /// </summary>
        private void btnDeleteProduct_Click(object sender, EventArgs e)
        {
            Category category = pnlSidebar.SelectedCategory;
            CategoryButton button = pnlSidebar.SelectedButton as CategoryButton;
            if (lstProducts.CheckedItems.Count > 0)
            {
                if (MessageBox.Show(string.Format("Opravdu si přejete zaškrtnuté položky (celkem {0}) odebrat?", lstProducts.CheckedItems.Count), "Odebrat zaškrtnuté položky", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // All ids go to one DeleteProducts call, and the rows are removed only when
                    // that call returns true.
                    List<Int32> ids = new List<int>();
                    foreach (ListViewItem item in lstProducts.CheckedItems)
                    {
                        ids.Add((item.Tag as Product).Id);
                    }
                    if (Database.DeleteProducts(ids.ToArray()))
                    {
                        lstProducts.BeginUpdate();
                        foreach (ListViewItem item in lstProducts.CheckedItems)
                        {
                            item.Remove();
                        }
                        lstProducts.EndUpdate();
                        // After deleting, the selected non-group category may be empty, which lets
                        // it be removed.
                        if (button != null && category != null && !category.Group)
                        {
                            category.Load();
                            button.ShowRemoveButton = category.Count == 0;
                        }
                        parent?.ReloadProducts();
                    }
                }
            }
            else if (lstProducts.SelectedItems.Count > 0)
            {
                ListViewItem item = lstProducts.SelectedItems[0];
                Product product = item.Tag as Product;
                // Because of short-circuiting, DeleteProduct runs only after the user answers Yes.
                // The row is removed only if the delete succeeds.
                if (MessageBox.Show(string.Format("Opravdu si přejete položku '{0}' odebrat?", product.Name), "Odebrat položku", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes && Database.DeleteProduct(product.Id))
                {
                    item.Remove();
                    if (button != null && category != null && !category.Group)
                    {
                        category.Load();
                        button.ShowRemoveButton = category.Count == 0;
                    }
                    parent?.ReloadProducts();
                }
            }
        }

        /// <summary>
        /// The checkbox is compared with the stored flag before the flag is overwritten below. This
        /// is how the tax column gets added or removed only when the setting actually changes.
        /// Index 5 is the slot right after the price column.
        /// </summary>
        private void btnSaveCompany_Click(object sender, EventArgs e)
        {
            if (chkIsVatPayer.Checked != Program.Config.CompanyIsVatPayer)
            {
                if (chkIsVatPayer.Checked)
                {
                    lstProducts.Columns.Insert(5, new VatColumnHeader());
                }
                else
                {
                    lstProducts.Columns.RemoveAt(5);
                }
            }
            // The in-memory configuration is updated first, and each value is then saved under its
            // key as a string. The VAT flag is stored as "1" or "0".
            Program.Config.Name = txtName.Text;
            Program.Config.CompanyName = txtCompanyName.Text;
            Program.Config.CompanyCity = txtCompanyCity.Text;
            Program.Config.CompanyAddress = txtCompanyAddress.Text;
            Program.Config.CompanyZIP = txtCompanyZIP.Text;
            Program.Config.CompanyIC = txtCompanyIC.Text;
            Program.Config.CompanyDIC = txtCompanyDIC.Text;
            Program.Config.CompanyIsVatPayer = chkIsVatPayer.Checked;
            Program.Config.CompanyRecord = txtCompanyRecord.Text;
            Program.Config.ContactEmail = txtContactEmail.Text;
            Program.Config.ContactPhone = txtContactPhone.Text;
            Database.UpdateConfig("name", Program.Config.Name);
            Database.UpdateConfig("companyName", Program.Config.CompanyName);
            Database.UpdateConfig("companyCity", Program.Config.CompanyCity);
            Database.UpdateConfig("companyAddress", Program.Config.CompanyAddress);
            Database.UpdateConfig("companyZIP", Program.Config.CompanyZIP);
            Database.UpdateConfig("companyIC", Program.Config.CompanyIC);
            Database.UpdateConfig("companyDIC", Program.Config.CompanyDIC);
            Database.UpdateConfig("companyIsVatPayer", Program.Config.CompanyIsVatPayer ? "1" : "0");
            Database.UpdateConfig("companyRecord", Program.Config.CompanyRecord);
            Database.UpdateConfig("contactEmail", Program.Config.ContactEmail);
            Database.UpdateConfig("contactPhone", Program.Config.ContactPhone);
            // The saved label confirms the save. No result from UpdateConfig is checked.
            lblCompanySaved.Visible = true;
        }

        private void lstUsers_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Each list has its own sorter, so the sort column and direction are kept per list.
            SortListView(lstUsers, e.Column, lstUsersColumnSorter);
        }

        private void lstUsers_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (lstUsers.SelectedItems.Count > 0)
            {
                User user = lstUsers.SelectedItems[0].Tag as User;
                // The user with ID 1 can't be deleted: its delete button is hidden here, and
                // btnDeleteUser_Click checks the same id again.
                btnDeleteUser.Visible = user != null && user.ID != 1;
                btnEditUser.Visible = true;
            }
            else
            {
                btnDeleteUser.Visible = false;
                btnEditUser.Visible = false;
            }
        }

        private void lstUsers_KeyDown(object sender, KeyEventArgs e)
        {
            // pressedKey is shared by the users, stock and customers lists. It is reset to None
            // after each KeyUp.
            pressedKey = e.KeyCode;
        }

        private void lstUsers_KeyUp(object sender, KeyEventArgs e)
        {
            // A KeyUp counts only when a KeyDown of the same key reached one of these handlers
            // first. So a release whose press went elsewhere, such as to a dialog that has just
            // closed, does not open the editor or ask to delete.
            if (pressedKey == e.KeyCode)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        btnEditUser.PerformClick();
                        break;
                    case Keys.Delete:
                        btnDeleteUser.PerformClick();
                        break;
                }
            }
            // Clearing the field means the next KeyUp needs a fresh KeyDown.
            pressedKey = Keys.None;
        }

        private void lstUsers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // HitTest makes a double-click on empty space in the list do nothing.
            if (lstUsers.HitTest(e.Location).Item != null)
            {
                btnEditUser.PerformClick();
            }
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            using (UserForm form = new UserForm(null))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    User user = form.User;
                    // InsertUser returns the new id. With 0, no row is added and the failure is
                    // not reported.
                    user.ID = Database.InsertUser(form.User);
                    if (user.ID != 0)
                    {
                        AddItemToUsersList(user);
                    }
                }
            }
        }

        private void btnEditUser_Click(object sender, EventArgs e)
        {
            if (lstUsers.SelectedItems.Count > 0)
            {
                ListViewItem item = lstUsers.SelectedItems[0];
                using (UserForm form = new UserForm(item.Tag as User))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        User user = form.User;
                        Database.UpdateUser(user);
                        lstUsers.BeginUpdate();
                        item.Tag = user;
                        item.SubItems[0].Text = user.Username;
                        item.SubItems[1].Text = user.RestrictionString;
                        // Admin accounts show "Povoleno" in every permission column, whatever
                        // their individual view flags are.
                        item.SubItems[2].Text = user.Admin || user.ViewCashRegister ? "Povoleno" : "Zakázáno";
                        item.SubItems[3].Text = user.Admin || user.ViewStock ? "Povoleno" : "Zakázáno";
                        item.SubItems[4].Text = user.Admin || user.ViewStatistics ? "Povoleno" : "Zakázáno";
                        item.SubItems[5].Text = user.Admin || user.ViewStatements ? "Povoleno" : "Zakázáno";
                        lstUsers.EndUpdate();
                        lstUsers.Sort();
                    }
                }
            }
        }

        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            if (lstUsers.SelectedItems.Count > 0)
            {
                ListViewItem item = lstUsers.SelectedItems[0];
                User user = item.Tag as User;
                // The ID 1 guard blocks deleting that account even when this handler is reached
                // directly. The database delete runs only after Yes, and the row is removed only
                // if it succeeds.
                if (user.ID != 1 && MessageBox.Show(string.Format("Opravdu si přejete uživatelský účet '{0}' odebrat?", user.Username), "Odebrat uživatele", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes && Database.DeleteUser(user.ID))
                {
                    item.Remove();
                }
            }
        }

        private void lstStock_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortListView(lstStock, e.Column, lstStockColumnSorter);
        }

        private void lstStock_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Edit and delete are offered only while a stock item is selected.
            btnDeleteStockItem.Visible = btnEditStockItem.Visible = lstStock.SelectedItems.Count > 0;
        }

        private void lstStock_KeyDown(object sender, KeyEventArgs e)
        {
            pressedKey = e.KeyCode;
        }

        private void lstStock_KeyUp(object sender, KeyEventArgs e)
        {
            if (pressedKey == e.KeyCode)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        btnEditStockItem.PerformClick();
                        break;
                    case Keys.Delete:
                        btnDeleteStockItem.PerformClick();
                        break;
                }
            }
            pressedKey = Keys.None;
        }

        private void lstStock_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lstStock.HitTest(e.Location).Item != null)
            {
                btnEditStockItem.PerformClick();
            }
        }

        /// <summary>
        /// Changing the category filter rebuilds the stock list from the current filter and search
        /// text.
        /// </summary>
        private void cmbStockCategoryFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReloadStockList();
        }

        private void txtStockSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Return in the search box runs the search.
            if (e.KeyCode == Keys.Return) btnStockSearch.PerformClick();
        }
        
        private void txtStockSearch_Enter(object sender, EventArgs e)
        {
            // While the search box has focus, the form's AcceptButton is the search button. It is
            // cleared on Leave so that Return elsewhere on the form does not search.
            AcceptButton = btnStockSearch;
        }

        private void txtStockSearch_Leave(object sender, EventArgs e)
        {
            AcceptButton = null;
        }

        private void btnStockSearch_Click(object sender, EventArgs e)
        {
            ReloadStockList();
        }

        private void btnStock_Click(object sender, EventArgs e)
        {
            using (StockForm form = new StockForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // With no supplier chosen, the null-conditional passes a null supplier id. The
                    // stock list is reloaded after both success and failure.
                    if (Database.InsertStockInvoice(form.StockMovements, form.StockSupplier?.Id))
                    {
                        MessageBox.Show("Naskladnění položek úspěšně provedeno.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Při naskladňování položek se vyskytla chyba.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ReloadStockList();
                }
            }
        }

        private void btnAddStockItem_Click(object sender, EventArgs e)
        {
            using (StockItemForm form = new StockItemForm(null))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    StockItem stockItem = form.StockItem;
                    stockItem.Id = Database.InsertStockItem(stockItem);
                    if (stockItem.Id != 0)
                    {
                        // Filter index 0 is the entry for all categories. Otherwise the new item
                        // is shown only if its category string equals the selected filter text
                        // exactly.
                        if (cmbStockCategoryFilter.SelectedIndex == 0 || (string)cmbStockCategoryFilter.SelectedItem == stockItem.Category)
                        {
                            AddItemToStockList(stockItem);
                        }
                    }
                    // A new category name has to appear in the filter. This reload runs even when
                    // the insert returned 0.
                    if (stockItem.HasCategory) ReloadStockCategoryFilter();
                }
            }
        }

        private void btnEditStockItem_Click(object sender, EventArgs e)
        {
            if (lstStock.SelectedItems.Count > 0)
            {
                ListViewItem item = lstStock.SelectedItems[0];
                // The category is captured before editing so a later change of category can be
                // detected.
                string category = (item.Tag as StockItem).Category;
                using (StockItemForm form = new StockItemForm(item.Tag as StockItem))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        StockItem stockItem = form.StockItem;
                        // UpdateStockItem's result is not checked. The row is updated from the
                        // form's values either way.
                        Database.UpdateStockItem(stockItem);
                        if (cmbStockCategoryFilter.SelectedIndex == 0 || (string)cmbStockCategoryFilter.SelectedItem == stockItem.Category)
                        {
                            lstStock.BeginUpdate();
                            item.Tag = stockItem;
                            item.SubItems[0].Text = stockItem.Name;
                            item.SubItems[1].Text = stockItem.Category;
                            // Subitems 2 and 5 are left unchanged here.
                            item.SubItems[3].Text = stockItem.Unit;
                            // A price of zero is shown as an empty cell rather than as a formatted
                            // zero.
                            item.SubItems[4].Text = stockItem.Price != decimal.Zero ? stockItem.Price.ToString("C", Program.Config.Locale) : "";
                            // "0.###" keeps up to three decimals and drops trailing zeros. For
                            // example, 2.50 shows as 2.5 and 1.23456 shows as 1.235.
                            item.SubItems[6].Text = stockItem.Alarm.ToString("0.###");
                            lstStock.EndUpdate();
                            lstStock.Sort();
                            // The filter list is rebuilt only when the category text changed.
                            if (stockItem.Category != category) ReloadStockCategoryFilter();
                        }
                        else
                        {
                            // The item left the filtered category, so its row goes. The filter is
                            // rebuilt first. If that leaves the all-categories entry selected, the
                            // whole list is reloaded.
                            item.Remove();
                            ReloadStockCategoryFilter();
                            if (cmbStockCategoryFilter.SelectedIndex == 0) ReloadStockList();
                        }
                    }
                }
            }
        }

        private void btnDeleteStockItem_Click(object sender, EventArgs e)
        {
            if (lstStock.SelectedItems.Count > 0)
            {
                ListViewItem item = lstStock.SelectedItems[0];
                StockItem stockItem = item.Tag as StockItem;
                if (MessageBox.Show(string.Format("Opravdu si přejete skladovou položku '{0}' odebrat?", stockItem.Name), "Odebrat skladovou položku", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes && Database.DeleteStockItem(stockItem.Id))
                {
                    item.Remove();
                    // With no filter, the deleted item may have been the last one in its category,
                    // so the filter list is rebuilt. With a filter that is now empty, both the
                    // filter and the list are rebuilt.
                    if (cmbStockCategoryFilter.SelectedIndex == 0)
                    {
                        ReloadStockCategoryFilter();
                    }
                    else if (lstStock.Items.Count == 0)
                    {
                        ReloadStockCategoryFilter();
                        ReloadStockList();
                    }
                }
            }
        }

        private void btnResetStock_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Opravdu si přejete vynulovat sklad?", "Potvrzení", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // ResetStock's result is not checked. The list is reloaded, and success is
                // reported right after the call.
                Database.ResetStock();
                ReloadStockList();
                MessageBox.Show("Sklad byl úspěšně vynulován.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnSaveWeightingScale_Click(object sender, EventArgs e)
        {
            Program.Config.WeightingScale = cmbWeightingScale.Text;
            Program.Config.WeightingScalePortName = cmbWeightingScalePortName.Text;
            // If the text is not a number, TryParse sets the baud rate to 0, and that 0 is then
            // saved.
            int.TryParse(cmbWeightingScaleBaudRate.Text, out Program.Config.WeightingScaleBaudRate);
            Database.UpdateConfig("weightingScale", Program.Config.WeightingScale);
            Database.UpdateConfig("weightingScalePortName", Program.Config.WeightingScalePortName);
            Database.UpdateConfig("weightingScaleBaudRate", Program.Config.WeightingScaleBaudRate.ToString());
            lblWeightingScaleSaved.Show();
            // The scale service is restarted after the settings are saved, so it runs with the new
            // port and baud rate.
            parent.RestartWeightingScaleService();
        }

        private void btnAutodetectWeightingScaleCommunication_Click(object sender, EventArgs e)
        {
            string name = cmbWeightingScale.Text;
            // With no scale chosen there is nothing to detect.
            if (name.Length == 0) return;
            // These controls stay disabled while AutodetectAsync runs, and
            // WeightingScaleService_AutodetectCompleted enables them again. This stops a second
            // detection or a save from starting in the meantime.
            btnAutodetectWeightingScaleCommunication.Enabled = btnSaveWeightingScale.Enabled = cmbWeightingScale.Enabled = cmbWeightingScalePortName.Enabled = cmbWeightingScaleBaudRate.Enabled = false;
            btnAutodetectWeightingScaleCommunication.Text = "Pracuji ...";
            weightingScaleService.AutodetectAsync(name);
        }

        private void WeightingScaleService_AutodetectCompleted(object sender, WeightingScaleAutodetectArgs e)
        {
            // All control updates are marshalled onto the UI thread through Invoke on the tab.
            tabWeightingScale.Invoke(new MethodInvoker(() =>
            {
                if (e.IsDetected)
                {
                    // Detected values are only placed in the combo boxes. They are stored only
                    // when the user saves.
                    cmbWeightingScaleBaudRate.Text = e.BaudRate.ToString();
                    cmbWeightingScalePortName.Text = e.PortName;
                }
                else
                {
                    MessageBox.Show(string.Format("Váhu {0} se nepodařilo detekovat. Zkontrolujte prosím, že:\n\n- váha je zapnuta\n- váha je nakonfigurována tak, aby nepřetržitě posílala data (nastavení P Count)\n- je správně k počítači připojena (při použití redukce z RS232 na USB je potřeba použít propojovací datový kabel RS232)\n- na počítači již neběží jiný program, který by s váhou po sériovém portu komunikoval", cmbWeightingScale.Text), "Autodetekce váhy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Whatever the outcome, the controls and the button text are restored.
                btnAutodetectWeightingScaleCommunication.Enabled = btnSaveWeightingScale.Enabled = cmbWeightingScale.Enabled = cmbWeightingScalePortName.Enabled = cmbWeightingScaleBaudRate.Enabled = true;
                btnAutodetectWeightingScaleCommunication.Text = "Autodetekce";
            }));
        }

        private void cmbWeightingScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Autodetection is possible only when a scale name is present.
            btnAutodetectWeightingScaleCommunication.Enabled = ((ComboBox)sender).Text.Length > 0;
        }

        private void btnDeleteAllCategoriesAndProducts_Click(object sender, EventArgs e)
        {
            using (DeleteAllCategoriesAndProductsConfirmForm form = new DeleteAllCategoriesAndProductsConfirmForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // After everything is deleted, LoadMenu(true) rebuilds the sidebar, and the
                    // parent reloads its categories and products.
                    Database.DeleteAllProductsAndCategories();
                    LoadMenu(true);
                    parent?.ReloadCategories();
                    parent?.ReloadProducts();
                }
            }
        }

        private void lstCustomers_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortListView(lstCustomers, e.Column, lstCustomersColumnSorter);
        }

        private void lstCustomers_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Edit and delete are offered only while a customer is selected.
            btnEditCustomer.Visible = btnDeleteCustomer.Visible = lstCustomers.SelectedItems.Count > 0;
        }

        private void lstCustomers_KeyDown(object sender, KeyEventArgs e)
        {
            pressedKey = e.KeyCode;
        }

        private void lstCustomers_KeyUp(object sender, KeyEventArgs e)
        {
            if (pressedKey == e.KeyCode)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        btnEditCustomer.PerformClick();
                        break;
                    case Keys.Delete:
                        btnDeleteCustomer.PerformClick();
                        break;
                }
            }
            pressedKey = Keys.None;
        }

        private void lstCustomers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (lstCustomers.HitTest(e.Location).Item != null)
            {
                btnEditCustomer.PerformClick();
            }
        }

        private void btnAddCustomer_Click(object sender, EventArgs e)
        {
            using (CustomerForm form = new CustomerForm(null))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Customer customer = form.Customer;
                    // InsertCustomer returns the new id. With 0, no row is added.
                    customer.Id = Database.InsertCustomer(customer);
                    if (customer.Id != 0)
                    {
                        AddItemToCustomersList(customer);
                    }
                }
            }
        }

        private void btnEditCustomer_Click(object sender, EventArgs e)
        {
            if (lstCustomers.SelectedItems.Count > 0)
            {
                ListViewItem item = lstCustomers.SelectedItems[0];
                using (CustomerForm form = new CustomerForm(item.Tag as Customer))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        Customer customer = form.Customer;
                        Database.UpdateCustomer(customer);
                        lstCustomers.BeginUpdate();
                        item.Tag = customer;
                        // A customer number of 0 is shown as an empty cell.
                        item.SubItems[0].Text = customer.Number != 0 ? customer.Number.ToString() : "";
                        item.SubItems[1].Text = customer.Name;
                        item.SubItems[2].Text = customer.Address;
                        item.SubItems[3].Text = customer.IC;
                        item.SubItems[4].Text = customer.DIC;
                        // The discount is shown as its plain number followed by " %".
                        item.SubItems[5].Text = customer.Discount.ToString() + " %";
                        item.SubItems[6].Text = customer.Category;
                        lstCustomers.EndUpdate();
                        lstCustomers.Sort();
                    }
                }
            }
        }

        private void btnDeleteCustomer_Click(object sender, EventArgs e)
        {
            if (lstCustomers.SelectedItems.Count > 0)
            {
                ListViewItem item = lstCustomers.SelectedItems[0];
                Customer customer = item.Tag as Customer;
                // The delete runs only after Yes, and the row is removed only when DeleteCustomer
                // returns true.
                if (MessageBox.Show(string.Format("Opravdu si přejete zákazníka '{0}' odebrat?", customer.Name), "Odebrat zákazníka", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes && Database.DeleteCustomer(customer.Id))
                {
                    item.Remove();
                }
            }
        }

        private void btnStockMovementsSearch_Click(object sender, EventArgs e)
        {
            // The movement list is rebuilt from the current search criteria.
            ReloadStockMovementsList();
        }
    }
}
