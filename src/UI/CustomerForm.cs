/*
 * Dialog for picking a customer, with an optional row of category buttons that filter the list.
 * The constructor builds those buttons from the database's category list and fills the list
 * through LoadCustomers. A category click updates the static selectedCategory and calls
 * LoadCustomers again. The Customer property reads the Tag of the selected row, so the first row,
 * which has no Tag, yields null. OK is enabled only while a row is selected, and double-clicking a
 * row presses it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI {
    public partial class CustomerForm: Form {
        /// <summary>
        /// Static, so the last chosen category carries over to later instances of the form; null
        /// means no filter.
        /// </summary>
        private static string selectedCategory;
        /// <summary>
        /// Customer to preselect on each load; null preselects the no-customer row.
        /// </summary>
        private Customer customer;

        public Customer Customer {
            get { return lstCustomers.SelectedItems.Count > 0 ? lstCustomers.SelectedItems[0].Tag as Customer : null; }
        }

        public CustomerForm(Customer customer = null) {
            InitializeComponent();

            // A 1x31 image list only sets the row height to 31 pixels; no images are assigned to
            // items.
            lstCustomers.SmallImageList = new ImageList() { ImageSize = new Size(1, 31) };

            this.customer = customer;

            List<string> categories = Database.GetCustomerCategories();
            if (categories.Count == 0) {
                pnlCategories.Visible = false;
                // The list moves up to the hidden panel's place and grows so its bottom stays put:
                // the top goes from 62 to 28, and the height grows by 31 + 0 + 3 = 34.
                lstCustomers.Top = pnlCategories.Top;
                lstCustomers.Height += pnlCategories.Height + pnlCategories.Margin.Bottom + lstCustomers.Margin.Top;
            } else {
                // This button has no Tag, so clicking it sets selectedCategory to null. It is bold
                // when no category is chosen.
                var btnAll = new Button() {
                    Font = selectedCategory == null ? new Font(Font, FontStyle.Bold) : new Font(Font, FontStyle.Regular),
                    Height = 31,
                    Margin = new Padding(0, 0, 3, 0),
                    Text = "Všichni",
                    UseVisualStyleBackColor = true,
                    Width = 100
                };
                btnAll.Click += btnCategory_Click;
                pnlCategories.Controls.Add(btnAll);
                foreach (String category in categories) {
                    var btnCategory = new Button {
                        Font = selectedCategory == category ? new Font(Font, FontStyle.Bold) : new Font(Font, FontStyle.Regular),
                        Height = 31,
                        Margin = new Padding(0, 0, 3, 0),
                        Tag = category,
                        Text = category,
                        UseVisualStyleBackColor = true,
                        Width = 100
                    };
                    btnCategory.Click += btnCategory_Click;
                    pnlCategories.Controls.Add(btnCategory);
                }
            }

            LoadCustomers();
        } // CustomerForm

        /// <summary>
        /// Counter i runs over the fixed first row and every customer, so the two background colors
        /// alternate; the first customer gets index 1.
        /// </summary>
        private void LoadCustomers() {
            int i = 0;
            var items = new List<ListViewItem>();
            // Row standing for no customer; it has no Tag, so selecting it makes Customer null.
            items.Add(new ListViewItem("bez zákazníka") {
                BackColor = Colors.ListBackgroundColors[i++ % 2],
                Selected = customer == null
            });
            // The loop variable shadows the field, hence this.customer in the == comparison that
            // preselects the matching row.
            foreach(Customer customer in Database.GetCustomers(selectedCategory))
                items.Add(new ListViewItem(customer.ToString()) {
                    BackColor = Colors.ListBackgroundColors[i++ % 2],
                    Selected = this.customer == customer,
                    Tag = customer
                });

            // Rows are built first and swapped in as one batch between BeginUpdate and EndUpdate.
            lstCustomers.BeginUpdate();
            lstCustomers.Items.Clear();
            lstCustomers.Items.AddRange(items.ToArray());
            lstCustomers.EndUpdate();
        }

        private void btnCategory_Click(object sender, EventArgs e) {
            // All panel buttons are reset to regular weight, and then the clicked one is bolded.
            foreach(var control in pnlCategories.Controls) {
                ((Button)control).Font = new Font(Font, FontStyle.Regular);
            }
            (sender as Button).Font = new Font(Font, FontStyle.Bold);
            // The all button has no Tag, so this clears the filter.
            selectedCategory = (sender as Button).Tag as string;
            LoadCustomers();
        }

        private void lstCustomers_SelectedIndexChanged(object sender, EventArgs e) {
            btnOk.Enabled = lstCustomers.SelectedItems.Count > 0;
        }

        private void lstCustomers_MouseDoubleClick(object sender, MouseEventArgs e) {
            // Only a double-click that hits a row accepts. PerformClick goes through btnOk, whose
            // DialogResult is OK and which is enabled once a row is selected.
            if(lstCustomers.HitTest(e.Location).Item != null)
                btnOk.PerformClick();
        }
    }
}
