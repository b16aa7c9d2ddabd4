/*
 * Splits an order's items between two lists so that only some of them are paid at a time. The left
 * list holds what is still unpaid and the right list holds what has been picked for the next
 * payment. Mouse clicks and the two bulk buttons all go through MoveItem, which shifts quantity
 * between paired rows and recomputes both totals. Paying sends the right-hand items to the
 * database as a receipt and empties that list, and closing the form first moves any unpaid
 * selections back to the left. The form works either on a stored Order or on a plain list of
 * SimpleOrderItem, and the order field being null or not picks the path in several methods.
 */
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.UI.Generic;



namespace SyroFen.CytaVik.UI
{
    public class SplitPaymentForm : Form
    {
        /// <summary>
        /// Null when the form was built from a plain item list. It decides how payment is recorded
        /// and whether right-clicking a selected row opens the discount dialog.
        /// </summary>
        private Order order;

        private IContainer components;

        private DoubleBufferedListView lstItems;

        private DoubleBufferedListView lstSelectedItems;

        private Button btnPaySelectedItems;

        private Button btnAddAll;

        private Button btnRemoveAll;

        private Button btnClose;

        private Label lblPriceLeft;

        private Label lblPriceRight;

        private Label label1;

        private Label lblHintsLeft;

        private Label lblHintsRight;

        private Label lblItems;

        /// <summary>
        /// Reads the Tag of each row still in the left list. Closing the form moves selected rows
        /// back to the left first, so reading this after the form closes also counts items that
        /// were picked but not paid.
        /// </summary>
        public List<SimpleOrderItem> Items
        {
            get
            {
                List<SimpleOrderItem> lst = new List<SimpleOrderItem>();
                foreach (ListViewItem listViewItem in this.lstItems.Items)
                {
                    lst.Add((SimpleOrderItem)listViewItem.Tag);
                }
                return lst;
            }
        }

        /// <summary>
        /// Setup shared by both public constructors. It builds the two columns (name with quantity,
        /// and a right-aligned price) on each list.
        /// </summary>
        protected SplitPaymentForm()
        {
            this.InitializeComponent();
            // An image list 1 pixel wide and 27 pixels tall is attached only so that ListView rows
            // come out 27 pixels high; no images are ever drawn.
            ImageList imgList = new ImageList()
            {
                ImageSize = new Size(1, 27)
            };
            this.lstItems.SmallImageList = imgList;
            this.lstSelectedItems.StateImageList = imgList;
            this.lstItems.Columns.AddRange(new ColumnHeader[] { new ColumnHeader()
            {
                Width = 210
            }, new ColumnHeader()
            {
                TextAlign = HorizontalAlignment.Right,
                Width = 85
            } });
            this.lstSelectedItems.Columns.AddRange(new ColumnHeader[] { new ColumnHeader()
            {
                Width = 210
            }, new ColumnHeader()
            {
                TextAlign = HorizontalAlignment.Right,
                Width = 85
            } });
            // Applies the Win32 "explorer" visual theme to each list through its native handle.
            NativeMethods.SetWindowTheme(this.lstItems.Handle, "explorer", null);
            NativeMethods.SetWindowTheme(this.lstSelectedItems.Handle, "explorer", null);
        }

        public SplitPaymentForm(List<SimpleOrderItem> items) : this()
        {
            int i = 0;
            this.lstItems.BeginUpdate();
            // Rows alternate between the two background colours by index, so with three items the
            // colours go 0, 1, 0.
            foreach (SimpleOrderItem item in items)
            {
                ListViewItem it = new DoubleListViewItem(item)
                {
                    BackColor = Colors.ListBackgroundColors[i++ % 2]
                };
                this.lstItems.Items.Add(it);
            }
            this.lstItems.EndUpdate();
            this.lblPriceLeft.Text = string.Concat(items.Sum((SimpleOrderItem x) => x.Quantity * x.Price).ToString("C", Program.Config.Locale), "");
        }

        public SplitPaymentForm(Order order) : this()
        {
            this.order = order;
            int i = 0;
            this.lstItems.BeginUpdate();
            foreach (OrderItem item in order.Items)
            {
                // Items with nothing left to pay are not listed at all. For example, Quantity 2
                // with PaidQuantity 2 gives 0 and the item is skipped.
                if (item.Quantity - item.PaidQuantity <= 0m)
                {
                    continue;
                }
                ListViewItem it = new DoubleListViewItem(item)
                {
                    BackColor = Colors.ListBackgroundColors[i++ % 2]
                };
                this.lstItems.Items.Add(it);
            }
            this.lstItems.EndUpdate();
            this.lblPriceLeft.Text = string.Concat(order.Items.Sum((OrderItem x) => (x.Quantity - x.PaidQuantity) * x.Price).ToString("C", Program.Config.Locale), "");
        }

        /// <summary>
        /// Redraws one row from its Tag, or removes the row once its remaining quantity reaches
        /// zero. For an OrderItem the remaining quantity is Quantity minus PaidQuantity, and for a
        /// plain item it is Quantity.
        /// </summary>
        private void RefreshItem(ListViewItem listItem)
        {
            if (listItem.Tag is OrderItem)
            {
                OrderItem item = listItem.Tag as OrderItem;
                if (item.Quantity - item.PaidQuantity <= 0m)
                {
                    ListView lstView = listItem.ListView;
                    // Removing a row shifts the indexes of every row below it, so the whole list
                    // is restriped to keep the alternating colours.
                    listItem.Remove();
                    for (int i = 0; i < lstView.Items.Count; i++)
                    {
                        lstView.Items[i].BackColor = Colors.ListBackgroundColors[i % 2];
                    }
                }
                else
                {
                    // Casting the decimal to double shows the count without the decimal's stored
                    // trailing zeros, so 2.00 prints as "2".
                    listItem.SubItems[0].Text = string.Format("{0}× {1}", (double)(item.Quantity - item.PaidQuantity), item.Name);
                    listItem.SubItems[1].Text = ((item.Quantity - item.PaidQuantity) * item.Price).ToString("C", Program.Config.Locale);
                }
            }
            else
            {
                SimpleOrderItem item = listItem.Tag as SimpleOrderItem;
                if (item.Quantity <= 0m)
                {
                    ListView lstView = listItem.ListView;
                    listItem.Remove();
                    for (int i = 0; i < lstView.Items.Count; i++)
                    {
                        lstView.Items[i].BackColor = Colors.ListBackgroundColors[i % 2];
                    }
                }
                else
                {
                    listItem.SubItems[0].Text = string.Format("{0}× {1}", (double)item.Quantity, item.Name);
                    listItem.SubItems[1].Text = (item.Quantity * item.Price).ToString("C", Program.Config.Locale);
                }
            }
        }

        /// <summary>
        /// Moves a quantity from a row to the opposite list, which is chosen by which ListView the
        /// row is in. If the row has a partner in the other list, that partner's quantity is
        /// raised. Otherwise a new row is added holding a copy of the item that starts at zero, and
        /// it is then raised by the same amount.
        /// </summary>
        private void MoveItem(DoubleListViewItem srcListItem, decimal quantity = 1m)
        {
            ListView dstCollection = srcListItem.ListView == lstItems ? lstSelectedItems : lstItems;
            SimpleOrderItem srcItem = srcListItem.Tag as SimpleOrderItem;
            // An exhausted source row is only refreshed, and that refresh removes it.
            if (srcItem.Quantity <= 0m)
            {
                this.RefreshItem(srcListItem);
                this.btnPaySelectedItems.Enabled = this.lstSelectedItems.Items.Count != 0;
                return;
            }
            DoubleListViewItem dstListItem;
            // While two rows are linked, repeated clicks build up in one destination row instead
            // of adding a new row for each unit.
            if (srcListItem.LinkedItem != null)
            {
                dstListItem = srcListItem.LinkedItem;
            }
            else
            {
                dstListItem = new DoubleListViewItem(new string[] {
                    string.Format("{0}× {1}", (double)quantity, srcItem.Name),
                    (quantity * srcItem.Price).ToString("C", Program.Config.Locale)
                }) {
                    BackColor = Colors.ListBackgroundColors[dstCollection.Items.Count % 2]
                };
                SimpleOrderItem newItem;
                if (srcListItem.Tag is OrderItem)
                {
                    OrderItem srcOrderItem = (OrderItem)srcListItem.Tag;
                    // The copy keeps the Id and product data, so the selected OrderItem can later
                    // be paid as part of the same stored order.
                    newItem = new OrderItem()
                    {
                        Id = srcOrderItem.Id,
                        Name = srcOrderItem.Name,
                        Price = srcOrderItem.Price,
                        ProductId = srcOrderItem.ProductId,
                        Quantity = 0m,
                        Tax = srcOrderItem.Tax,
                        Unit = srcOrderItem.Unit
                    };
                }
                else
                {
                    newItem = new SimpleOrderItem()
                    {
                        Name = srcItem.Name,
                        Price = srcItem.Price,
                        ProductId = srcItem.ProductId,
                        Quantity = 0m,
                        Tax = srcItem.Tax,
                        Unit = srcItem.Unit
                    };
                }
                dstListItem.Tag = newItem;
                dstCollection.Items.Add(dstListItem);
            }
            SimpleOrderItem dstItem = dstListItem.Tag as SimpleOrderItem;
            // Example: a source with 3 units and a left click (quantity 1) leaves 2 on the source
            // and 1 on the destination. A right click on the 3 units leaves 0 on the source, which
            // removes its row.
            dstItem.Quantity += quantity;
            srcItem.Quantity -= quantity;
            this.RefreshItem(srcListItem);
            this.RefreshItem(dstListItem);

            decimal srcLinkableQuantity = (srcListItem.Tag is OrderItem ? (srcListItem.Tag as OrderItem).Quantity - (srcListItem.Tag as OrderItem).PaidQuantity : srcItem.Quantity);
            decimal dstLinkableQuantity = (dstListItem.Tag is OrderItem ? (dstListItem.Tag as OrderItem).Quantity - (dstListItem.Tag as OrderItem).PaidQuantity : dstItem.Quantity);

            // The pair stays linked only while both sides still have something to move. Once one
            // side's row is gone, the link is cleared so that a later move creates a fresh row.
            if (srcLinkableQuantity > 0m && dstLinkableQuantity > 0m)
            {
                srcListItem.LinkedItem = dstListItem;
                dstListItem.LinkedItem = srcListItem;
            }
            else
            {
                srcListItem.LinkedItem = null;
                dstListItem.LinkedItem = null;
            }
            // Both totals are recomputed from every row rather than adjusted by the moved amount,
            // so they stay correct after rows are removed or a discount is applied.
            decimal num = 0;
            foreach (ListViewItem listViewItem in this.lstItems.Items)
            {
                if (listViewItem.Tag is OrderItem)
                {
                    OrderItem item = listViewItem.Tag as OrderItem;
                    num = num + (item.Quantity - item.PaidQuantity) * item.Price;
                }
                else
                {
                    SimpleOrderItem item = listViewItem.Tag as SimpleOrderItem;
                    num = num + item.Quantity * item.Price;
                }
            }
            this.lblPriceLeft.Text = string.Concat(num.ToString("C", Program.Config.Locale), "");
            num = new decimal();
            foreach (ListViewItem listViewItem in this.lstSelectedItems.Items)
            {
                SimpleOrderItem item = listViewItem.Tag as SimpleOrderItem;
                num = num + item.Quantity * item.Price;
            }
            this.lblPriceRight.Text = string.Concat(num.ToString("C", Program.Config.Locale), "");
            this.btnPaySelectedItems.Enabled = this.lstSelectedItems.Items.Count != 0;
        }

        /// <summary>
        /// Called after a successful payment. The selected rows are dropped rather than moved back,
        /// so the quantities paid for are no longer anywhere in the form. Links on the left rows
        /// are cleared because their partners no longer exist.
        /// </summary>
        private void RemoveSelectedItems()
        {
            this.lstSelectedItems.Items.Clear();
            foreach (DoubleListViewItem listViewItem in this.lstItems.Items)
            {
                listViewItem.LinkedItem = null;
            }
            this.lblPriceRight.Text = string.Concat(0.ToString("C", Program.Config.Locale), "");
            this.btnPaySelectedItems.Enabled = false;
        }

        /// <summary>
        /// The same handler serves both lists. A left click moves one unit and a right click moves
        /// the whole remaining quantity. The exception is a right click on the selected list while
        /// working on an Order, which opens the discount dialog instead.
        /// </summary>
        private void lstItems_MouseClick(object sender, MouseEventArgs e)
        {
            ListView lst = sender as ListView;
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
            {
                DoubleListViewItem item = (DoubleListViewItem)lst.HitTest(e.Location).Item;
                if (item != null)
                {
                    if (e.Button == MouseButtons.Right && lst == this.lstSelectedItems && order != null)
                    {
                        SimpleOrderItem orderItem = item.Tag as SimpleOrderItem;
                        using (ItemForm itemForm = new ItemForm(orderItem.Name, orderItem.Price, orderItem.Quantity, orderItem.Unit, orderItem.Tax))
                        {
                            if (itemForm.ShowDialog() == DialogResult.OK)
                            {
                                // For a percentage discount, a price of 100 with 10 gives 100 ×
                                // 0.9 = 90. For a fixed discount, 100 with 15 gives 85. The
                                // discount is also added to the name so that it shows in the row.
                                decimal discountedPrice = itemForm.PercentageDiscount ? orderItem.Price * (1m - itemForm.Discount / 100m) : orderItem.Price - itemForm.Discount;
                                string name = orderItem.Name;
                                if (!itemForm.PercentageDiscount)
                                {
                                    name = name + " (-" + itemForm.Discount.ToString("C", Program.Config.Locale) + ")";
                                }
                                else
                                {
                                    name = name + string.Format(" (-{0}%)", itemForm.Discount);
                                }
                                orderItem.Price = discountedPrice;
                                orderItem.Name = name;
                                // Breaking the link in both directions means that further units
                                // moved from the left create a new row at the full price, instead
                                // of being added to the discounted row.
                                if (item.LinkedItem != null)
                                {
                                    item.LinkedItem.LinkedItem = null;
                                }
                                item.LinkedItem = null;
                                this.RefreshItem(item);
                                // Only the right total changes, because the discount applies to
                                // units that are already selected.
                                decimal total = new decimal();
                                foreach (ListViewItem listViewItem in this.lstSelectedItems.Items)
                                {
                                    SimpleOrderItem simpleOrderItem = listViewItem.Tag as SimpleOrderItem;
                                    total = total + simpleOrderItem.Quantity * simpleOrderItem.Price;
                                }
                                this.lblPriceRight.Text = string.Concat(total.ToString("C", Program.Config.Locale), "");
                            }
                        }
                    }
                    else
                    {
                        this.MoveItem(item, (e.Button == MouseButtons.Left ? 1m :
                            item.Tag is OrderItem ?
                             (item.Tag as OrderItem).UnpaidQuantity
                           : (item.Tag as SimpleOrderItem).Quantity));
                    }
                }
            }
            // Clearing the selection keeps the clicked row from staying highlighted after a move.
            if (lst.SelectedItems.Count > 0)
            {
                lst.SelectedItems[0].Selected = false;
            }
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            this.lstItems.BeginUpdate();
            this.lstSelectedItems.BeginUpdate();
            // The rows are copied to a list first because MoveItem removes rows from the
            // collection during the loop. BeginUpdate and EndUpdate around the loop hold back
            // repainting until all moves are done.
            foreach (DoubleListViewItem item in this.lstItems.Items.Cast<DoubleListViewItem>().ToList())
            {
                this.MoveItem(item, (item.Tag is OrderItem ? (item.Tag as OrderItem).UnpaidQuantity : (item.Tag as SimpleOrderItem).Quantity));
            }
            this.lstItems.EndUpdate();
            this.lstSelectedItems.EndUpdate();
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            this.lstItems.BeginUpdate();
            this.lstSelectedItems.BeginUpdate();
            // Same pattern as Add All, in the other direction. Each selected row returns its whole
            // quantity to its partner row or to a new row on the left.
            foreach (DoubleListViewItem item in this.lstSelectedItems.Items.Cast<DoubleListViewItem>().ToList())
            {
                this.MoveItem(item, (item.Tag is OrderItem ? (item.Tag as OrderItem).UnpaidQuantity : (item.Tag as SimpleOrderItem).Quantity));
            }
            this.lstItems.EndUpdate();
            this.lstSelectedItems.EndUpdate();
        }

        /// <summary>
        /// Clears any selection in the other list so that only one list shows a highlighted row.
        /// </summary>
        private void lstItems_Enter(object sender, EventArgs e)
        {
            if (this.lstSelectedItems.SelectedItems.Count > 0)
            {
                this.lstSelectedItems.SelectedItems[0].Selected = false;
            }
        }

        private void lstSelectedItems_Enter(object sender, EventArgs e)
        {
            if (this.lstItems.SelectedItems.Count > 0)
            {
                this.lstItems.SelectedItems[0].Selected = false;
            }
        }

        private void btnPaySelectedItems_Click(object sender, EventArgs e)
        {
            // Without an Order, the selected items are first stored as a new order. That order is
            // read back and the receipt is issued against it.
            if (this.order == null)
            {
                List<SimpleOrderItem> items = new List<SimpleOrderItem>();
                foreach (ListViewItem listViewItem in this.lstSelectedItems.Items)
                {
                    items.Add(listViewItem.Tag as SimpleOrderItem);
                }
                // The amount due is the sum of quantity times price for the selected rows, so any
                // discounts set on them are included.
                if (PaymentForm.PerformPayment(items.Sum((SimpleOrderItem x) => x.Quantity * x.Price), out PaymentMethod paymentMethod, out decimal paidVal, out Currency curr, out Customer cust, out bool printInvoice, out string comment))
                {
                    Database.InsertReceipt(Database.GetOrder(Database.InsertOrder(items, null, (Table)null, true), false), paymentMethod, paidVal, curr, cust, printInvoice, null, comment);
                }
                else
                {
                    // If the payment dialog is cancelled, the method returns early and the
                    // selected items stay in place for another try.
                    return;
                }
            }
            else
            {
                List<OrderItem> items = new List<OrderItem>();
                foreach (ListViewItem listViewItem in this.lstSelectedItems.Items)
                {
                    items.Add((OrderItem)listViewItem.Tag);
                }
                if (PaymentForm.PerformPayment(items.Sum((OrderItem x) => x.Quantity * x.Price), out PaymentMethod paymentMethod, out decimal paidVal, out Currency curr, out Customer cust, out bool printInvoice, out string comment))
                {
                    // With an Order, the receipt is built from a temporary Order that holds only
                    // the selected copies of the items.
                    Database.InsertReceipt(new Order() { Items = items }, paymentMethod, paidVal, curr, cust, printInvoice, null, comment);
                }
                else
                {
                    return;
                }
            }
            this.RemoveSelectedItems();
        }

        /// <summary>
        /// Moves every row still in the selected list back to the left before the form closes, so
        /// that items which were picked but not paid count as unpaid again.
        /// </summary>
        private void SplitPaymentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.lstItems.BeginUpdate();
            this.lstSelectedItems.BeginUpdate();
            foreach (DoubleListViewItem item in this.lstSelectedItems.Items.Cast<DoubleListViewItem>().ToList())
            {
                this.MoveItem(item, (item.Tag as SimpleOrderItem).Quantity);
            }
            this.lstItems.EndUpdate();
            this.lstSelectedItems.EndUpdate();

        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, their layout and their handlers. Both lists are wired to the same
        /// MouseClick handler, and btnClose closes the dialog through its Cancel DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPaySelectedItems = new System.Windows.Forms.Button();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblPriceLeft = new System.Windows.Forms.Label();
            this.lblPriceRight = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHintsLeft = new System.Windows.Forms.Label();
            this.lblHintsRight = new System.Windows.Forms.Label();
            this.lblItems = new System.Windows.Forms.Label();
            this.lstSelectedItems = new SyroFen.CytaVik.UI.Controls.DoubleBufferedListView();
            this.lstItems = new SyroFen.CytaVik.UI.Controls.DoubleBufferedListView();
            this.SuspendLayout();
            // 
            // btnPaySelectedItems
            // 
            this.btnPaySelectedItems.Enabled = false;
            this.btnPaySelectedItems.Location = new System.Drawing.Point(436, 418);
            this.btnPaySelectedItems.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnPaySelectedItems.Name = "btnPaySelectedItems";
            this.btnPaySelectedItems.Size = new System.Drawing.Size(185, 36);
            this.btnPaySelectedItems.TabIndex = 17;
            this.btnPaySelectedItems.Text = "Zaplatit";
            this.btnPaySelectedItems.UseVisualStyleBackColor = true;
            this.btnPaySelectedItems.Click += new System.EventHandler(this.btnPaySelectedItems_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(15, 379);
            this.btnAddAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(112, 36);
            this.btnAddAll.TabIndex = 19;
            this.btnAddAll.Text = "Vybrat vše";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(321, 379);
            this.btnRemoveAll.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(112, 36);
            this.btnRemoveAll.TabIndex = 20;
            this.btnRemoveAll.Text = "Vrátit vše";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(321, 418);
            this.btnClose.Margin = new System.Windows.Forms.Padding(6, 0, 3, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(112, 36);
            this.btnClose.TabIndex = 21;
            this.btnClose.Text = "Zavřít";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // lblPriceLeft
            // 
            this.lblPriceLeft.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPriceLeft.Location = new System.Drawing.Point(153, 379);
            this.lblPriceLeft.Name = "lblPriceLeft";
            this.lblPriceLeft.Size = new System.Drawing.Size(162, 36);
            this.lblPriceLeft.TabIndex = 23;
            this.lblPriceLeft.Text = "0 Kč";
            this.lblPriceLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPriceRight
            // 
            this.lblPriceRight.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPriceRight.Location = new System.Drawing.Point(459, 379);
            this.lblPriceRight.Name = "lblPriceRight";
            this.lblPriceRight.Size = new System.Drawing.Size(162, 36);
            this.lblPriceRight.TabIndex = 24;
            this.lblPriceRight.Text = "0 Kč";
            this.lblPriceRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(316, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 25);
            this.label1.TabIndex = 25;
            this.label1.Text = "Vybrané položky";
            // 
            // lblHintsLeft
            // 
            this.lblHintsLeft.AutoSize = true;
            this.lblHintsLeft.ForeColor = System.Drawing.Color.Gray;
            this.lblHintsLeft.Location = new System.Drawing.Point(12, 463);
            this.lblHintsLeft.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblHintsLeft.Name = "lblHintsLeft";
            this.lblHintsLeft.Size = new System.Drawing.Size(257, 26);
            this.lblHintsLeft.TabIndex = 26;
            this.lblHintsLeft.Text = "Levé tlačítko myši = vybrat 1 ks položky\r\nPravé tlačítko myši = vybrat všechny kusy" +
    " položky";
            // 
            // lblHintsRight
            // 
            this.lblHintsRight.AutoSize = true;
            this.lblHintsRight.ForeColor = System.Drawing.Color.Gray;
            this.lblHintsRight.Location = new System.Drawing.Point(318, 463);
            this.lblHintsRight.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblHintsRight.Name = "lblHintsRight";
            this.lblHintsRight.Size = new System.Drawing.Size(201, 26);
            this.lblHintsRight.TabIndex = 27;
            this.lblHintsRight.Text = "Levé tlačítko myši = vrátit 1 ks položky\r\nPravé tlačítko myši = nastavit slevu";
            // 
            // lblItems
            // 
            this.lblItems.AutoSize = true;
            this.lblItems.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblItems.Location = new System.Drawing.Point(9, 9);
            this.lblItems.Name = "lblItems";
            this.lblItems.Size = new System.Drawing.Size(192, 25);
            this.lblItems.TabIndex = 28;
            this.lblItems.Text = "Položky v objednávce";
            // 
            // lstSelectedItems
            // 
            this.lstSelectedItems.FullRowSelect = true;
            this.lstSelectedItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstSelectedItems.Location = new System.Drawing.Point(321, 43);
            this.lstSelectedItems.Margin = new System.Windows.Forms.Padding(3, 9, 6, 3);
            this.lstSelectedItems.MultiSelect = false;
            this.lstSelectedItems.Name = "lstSelectedItems";
            this.lstSelectedItems.Size = new System.Drawing.Size(300, 333);
            this.lstSelectedItems.TabIndex = 15;
            this.lstSelectedItems.UseCompatibleStateImageBehavior = false;
            this.lstSelectedItems.View = System.Windows.Forms.View.Details;
            this.lstSelectedItems.Enter += new System.EventHandler(this.lstItems_Enter);
            this.lstSelectedItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstItems_MouseClick);
            // 
            // lstItems
            // 
            this.lstItems.FullRowSelect = true;
            this.lstItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstItems.Location = new System.Drawing.Point(15, 43);
            this.lstItems.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.lstItems.MultiSelect = false;
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(300, 333);
            this.lstItems.TabIndex = 1;
            this.lstItems.UseCompatibleStateImageBehavior = false;
            this.lstItems.View = System.Windows.Forms.View.Details;
            this.lstItems.Enter += new System.EventHandler(this.lstItems_Enter);
            this.lstItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstItems_MouseClick);
            // 
            // SplitPaymentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(636, 503);
            this.Controls.Add(this.lblItems);
            this.Controls.Add(this.lblHintsRight);
            this.Controls.Add(this.lblHintsLeft);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblPriceRight);
            this.Controls.Add(this.lblPriceLeft);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.btnPaySelectedItems);
            this.Controls.Add(this.lstSelectedItems);
            this.Controls.Add(this.lstItems);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplitPaymentForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rozepsat platbu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SplitPaymentForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
