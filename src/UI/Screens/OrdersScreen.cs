/*
 * Shows the orders within a chosen date range, optionally filtered by a number search, and lets
 * the user print, cancel or pay the selected one. The date-range handler sets filterFrom and
 * filterTo. Reload reads the matching orders and rebuilds the list. Selecting a row runs the
 * selection handler, which re-reads that order from Database, fills the items list, shows the
 * buttons its state allows and invalidates the screen so Screen_Paint draws its number and date.
 * Reload runs on construction, each time the screen becomes visible, and from the filter button.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

using System.Runtime.CompilerServices;
using global::System;
using global::System.Diagnostics;
using global::System.ComponentModel;
using global::System.Drawing;
using global::System.Windows.Forms;
using global::SyroFen.CytaVik.Data;
using global::SyroFen.CytaVik.Extensions;
using global::SyroFen.CytaVik.Services;
using global::SyroFen.CytaVik.UI.Controls;

namespace SyroFen.CytaVik.UI.Screens
{
    [DesignerCategory("Designer")]
    public class OrdersScreen : BaseScreen, IScreen
    {
        /// <summary>
        /// Format for the list's date column, chosen by Reload from the years of the loaded orders.
        /// </summary>
        private string dateFormat;
        /// <summary>
        /// Range passed to Database.GetOrders, set only by the date-range handler; the constructor
        /// runs that handler once, by selecting index 0, before the first Reload.
        /// </summary>
        private DateTime filterFrom;
        private DateTime filterTo;

        public OrdersScreen()
        {
            this.InitializeComponent();

            // In details view an image list's image height sets the row height, so rows are 20
            // pixels tall while the image column takes only one pixel.
            OrdersListView.SmallImageList = new ImageList() { ImageSize = new Size(1, 20) };

            // Each list is widened by the vertical scroll bar's width, so its columns keep their
            // room when the bar appears.
            OrdersListView.Width += SystemInformation.VerticalScrollBarWidth;
            OrderItemsListView.Width += SystemInformation.VerticalScrollBarWidth;

            // The print button and the items list start at the orders list's right edge plus its
            // right margin (24 in the designer); cancel and pay follow in a row, offset by the
            // margins between neighbours.
            PrintOrderTicketButton.Left =
                OrderItemsListView.Left =
                OrdersListView.Right + OrdersListView.Margin.Right;

            CancelOrderButton.Left = PrintOrderTicketButton.Right + PrintOrderTicketButton.Margin.Right +
                CancelOrderButton.Margin.Left;

            PayOrderButton.Left = CancelOrderButton.Right + CancelOrderButton.Margin.Right +
                PayOrderButton.Margin.Left;

            // The date-range handler switches on these indexes, so their order matters; index 7 is
            // left for the custom-range text that handler adds.
            DateRangeComboBox.Items.AddRange(new object[] {
                "Dnes", "Včera", "Tento týden", "Minulý týden", "Tento měsíc", "Minulý měsíc", "Zadat vlastní období"
            });
            // Subscribing before setting the index makes the handler run now, setting today's
            // range and storing 0 in the combo box Tag, which the custom-range branch later casts
            // back to int.
            DateRangeComboBox.SelectedIndexChanged += DateRangeComboBox_SelectedIndexChanged;
            DateRangeComboBox.SelectedIndex = 0;

            OrderNumberText.SetPlaceholder("Hledat objednávku číslo…");

            Title = "Objednávky";
            Description = "Přehled objednávek.";

            Paint += Screen_Paint;

            // Reloads every time the screen is shown; the direct call below covers the first load.
            VisibleChanged += (s, e) => { if (Visible) this.Reload(); };
            Reload();
        }

        public OrdersScreen(EventHandler onClose)
            : this()
        {
            Close += onClose;
        }

        /// <summary>
        /// Re-reads the selected row's order by Id, so its Canceled and Paid flags are current
        /// rather than those from the last Reload. Null when nothing is selected or the row's Tag
        /// is not an Order; each access queries the database again.
        /// </summary>
        protected Order SelectedOrder
        {
            get
            {
                if (OrdersListView.SelectedItems.Count == 0) return null;
                var listOrder = OrdersListView.SelectedItems[0].Tag as Order;
                if (listOrder == null) return null;
                return Database.GetOrder(listOrder.Id);
            }
        }

        /// <summary>
        /// Rebuilds the list in one BeginUpdate/EndUpdate batch and hides it when empty, in which
        /// case Screen_Paint draws the no-orders message instead.
        /// </summary>
        protected void Reload()
        {
            var orders = Database.GetOrders(OrderNumberText.Text, filterFrom, filterTo);
            // The year is left out only when the list is non-empty and its first and last orders
            // both fall in the current year.
            this.dateFormat = (orders.Count > 0
                && DateTime.Now.Year == orders[0].DateTime.Year
                && orders[0].DateTime.Year == orders[orders.Count - 1].DateTime.Year)
                ? "ddd, d. MMMM HH:mm" : (Program.Config.PricesWithoutVat? "ddd, d. M. yyyy HH:mm" : "ddd, d. MMMM yy HH:mm");

            int i = 0;
            var items = new ListViewItem[orders.Count];
            // Cells follow the designer's column order: number, date, status, price. Status is new
            // when the order is neither canceled nor paid; otherwise paid wins over canceled.
            // Because i++ runs before the BackColor initializer, the first row takes color index
            // 1, the second index 0, and so on.
            foreach (var order in orders)
                items[i++] = new ListViewItem(new[] {
                    order.Number,
                    order.DateTime.ToString(this.dateFormat),
                    !order.Canceled && !order.Paid ? "Nová"
                        : (order.Paid ? "Zaplaceno" : "Stornováno"),
                    order.Price.ToString("C", Program.Config.Locale)
                }) { BackColor = Colors.PanelListBackgroundColors[i % 2], Tag = order };

            OrdersListView.BeginUpdate();
            // With no sorter, rows stay in the order GetOrders returned them.
            OrdersListView.ListViewItemSorter = null;

            OrdersListView.Items.Clear();
            OrdersListView.Items.AddRange(items);
            // Width -2 makes WinForms stretch the last column to fill the rest of the list.
            OrdersListView.Columns[OrdersListView.Columns.Count - 1].Width = -2;
            OrdersListView.Visible = OrdersListView.Items.Count > 0;

            OrdersListView.EndUpdate();

            // Items.Clear dropped the old selection, so the first row is selected whenever rows
            // exist, which raises the selection handler that fills the items pane.
            if (OrdersListView.Visible && OrdersListView.SelectedItems.Count == 0)
                OrdersListView.Items[0].Selected = true;

            OrderItemsListView.Refresh();
        }

        #region Events

        /// <summary>
        /// Acts only on a loaded order that is not yet canceled and passes stock: true to the
        /// database. The buttons are hidden directly, and Canceled is set on the freshly read copy,
        /// so the list's status text changes on the next Reload.
        /// </summary>
        private void CancelOrderButton_Click(object sender, EventArgs e)
        {
            var order = SelectedOrder;
            if (order == null || order.Canceled) return;
            Database.CancelOrder(order.Id, stock: true);
            CancelOrderButton.Visible = PayOrderButton.Visible = false;
            order.Canceled = true;
        }

        /// <summary>
        /// Each preset starts at midnight and ends at the start of the following period; on the
        /// 15th of a month, for example, this month runs from the 1st to the 1st of the next month.
        /// Afterwards the custom item is removed when another entry is active, and the current
        /// index goes into Tag, the value restored when the custom dialog is cancelled.
        /// </summary>
        private void DateRangeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (DateRangeComboBox.SelectedIndex)
            {
                case 1: // Včera
                    filterTo = DateTime.Today;
                    filterFrom = filterTo.AddDays(-1);
                    break;
                case 2: // Tento týden
                    filterFrom = DateTime.Today.StartOfWeek(DayOfWeek.Monday);
                    filterTo = filterFrom.AddDays(7);
                    break;
                case 3: // Minulý týden
                    filterTo = DateTime.Today.StartOfWeek(DayOfWeek.Monday);
                    filterFrom = filterTo.AddDays(-7);
                    break;
                case 4: // Tento měsíc
                    filterFrom = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    filterTo = filterFrom.AddMonths(1);
                    break;
                case 5: // Minulý měsíc
                    filterTo = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    filterFrom = filterTo.AddMonths(-1);
                    break;
                case 6: // Vlastní datum
                    // Places the dialog just below the combo box, converting this screen's
                    // location to screen coordinates through its parent.
                    var location = this.Parent.PointToScreen(this.Location);
                    using (var dialog = new DateTimeRangeForm(filterFrom, filterTo) { Location = new Point(
                        location.X + this.DateRangeComboBox.Left - 3,
                        location.Y + this.DateRangeComboBox.Bottom + 12
                    ) })
                    {
                        // Detached while the dialog is open so that setting SelectedIndex to 7, or
                        // back to Tag, does not re-enter this handler; it is re-attached in both
                        // outcomes.
                        DateRangeComboBox.SelectedIndexChanged -= DateRangeComboBox_SelectedIndexChanged;
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            filterFrom = dialog.From;
                            filterTo = dialog.To;
                            // The custom range is shown as whole days, from 00:00 on the start day
                            // to 23:59 on the end day; an existing item 7 is overwritten rather
                            // than a second one added.
                            string filterDateTime = filterFrom.ToString("d. M. yyyy 00:00") + " - " + filterTo.ToString("d. M. yyyy 23:59");
                            if (DateRangeComboBox.Items.Count > 7)
                            {
                                DateRangeComboBox.Items[7] = filterDateTime;
                            }
                            else DateRangeComboBox.Items.Add(filterDateTime);
                            DateRangeComboBox.SelectedIndex = 7;
                        }
                        else DateRangeComboBox.SelectedIndex = (int)DateRangeComboBox.Tag;
                        DateRangeComboBox.SelectedIndexChanged += DateRangeComboBox_SelectedIndexChanged;
                    }
                    break;
                default: // Dnes
                    filterFrom = DateTime.Today;
                    filterTo = filterFrom.AddDays(1);
                    break;
            }

            if (DateRangeComboBox.SelectedIndex != 7 && DateRangeComboBox.Items.Count > 7)
                DateRangeComboBox.Items.RemoveAt(7);

            DateRangeComboBox.Tag = DateRangeComboBox.SelectedIndex;
        }

        /// <summary>
        /// The direct call matters when the reloaded list is empty: then no row is selected and no
        /// selection event fires, so without it the previous order's items and buttons would stay
        /// on screen.
        /// </summary>
        private void FilterButton_Click(object sender, EventArgs e)
        {
            Reload();
            OrdersListView_SelectedIndexChanged(null, EventArgs.Empty);
        }

        private void PrintOrderTicketButton_Click(object sender, EventArgs e)
        {
            PrinterService.PrintOrder(SelectedOrder, printOnPortablePrinters: true);
        }

        /// <summary>
        /// PerformPayment returning true means the dialog completed. Its outputs become a receipt
        /// for this order, with the note stored as paymentData. As with cancelling, the buttons are
        /// hidden directly and the list status changes on the next Reload.
        /// </summary>
        private void PayOrderButton_Click(object sender, EventArgs e)
        {
            Order order = SelectedOrder;
            if (order == null) return;

            if (PaymentForm.PerformPayment(order.Price,
                out PaymentMethod paymentMethod, out decimal receivedAmount, out Currency receivedCurrency,
                out Customer customer, out bool read, out string note
            ))
            {
                Database.InsertReceipt(order,
                    paymentMethod, receivedAmount, receivedCurrency,
                    customer, read, paymentData: note
                );

                CancelOrderButton.Visible = PayOrderButton.Visible = false;
                order.Paid = true;
            }
        }

        private void OrdersListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            OrderItemsListView.BeginUpdate();
            OrderItemsListView.ListViewItemSorter = null;
            OrderItemsListView.Items.Clear();

            Order order = SelectedOrder;
            if (order != null)
            {
                int i = 0;
                var items = new ListViewItem[order.Items.Count];
                foreach (var item in order.Items)
                {
                    // Line total is quantity times unit price; with PricesWithoutVat it is divided
                    // by one plus the tax rate as a fraction to strip the VAT.
                    decimal price = item.Quantity * item.Price;
                    if (Program.Config.PricesWithoutVat)
                        price /= 1 + item.Tax / 100;
                    // Quantity keeps up to three decimals without trailing zeros and is followed
                    // by × for piece units or by the unit name otherwise.
                    items[i++] = new ListViewItem(new[] {
                        item.Quantity.ToString("0.###") + (item.IsPieceUnit ? "×" : item.Unit),
                        item.Name,
                        item.Tax.ToString("0.##") + " %",
                        price.ToString("C", Program.Config.Locale)
                    }) { BackColor = Colors.PanelListBackgroundColors[i % 2], Tag = order };
                }

                OrderItemsListView.Items.AddRange(items);
            }

            OrderItemsListView.Columns[OrderItemsListView.Columns.Count - 1].Width = -2;
            OrderItemsListView.Visible = OrderItemsListView.Items.Count > 0;
            OrderItemsListView.EndUpdate();

            // Cancel and pay are offered only for orders neither canceled nor paid; print needs
            // just a selection.
            CancelOrderButton.Visible = order != null && !order.Canceled && !order.Paid;
            PrintOrderTicketButton.Visible = order != null;
            PayOrderButton.Visible = order != null && !order.Canceled && !order.Paid;

            // Triggers Screen_Paint so the header shows the newly selected order.
            Invalidate(false);
        }

        /// <summary>
        /// With no rows it draws the empty-range message where the list would be. Otherwise it
        /// draws the selected order's number, with its full date and seconds 24 pixels below, at
        /// the left of the area beside the list. ClearType is set for this drawing and the system
        /// default restored at the end.
        /// </summary>
        private void Screen_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            if (OrdersListView.Items.Count == 0)
            {
                g.DrawString("Ve zvoleném časovém období nebyly vytvořeny žádné objednávky", Font, Brushes.Text
                    , new PointF(this.Padding.Left + 2, OrdersListView.Top));
            }
            else
            {
                Order order = SelectedOrder;
                if (order != null)
                {
                    int x = OrdersListView.Right + OrdersListView.Margin.Right,
                        y = Padding.Top;
                    g.DrawString(order.Number, numberFont, Brushes.White, x, y);
                    g.DrawString(order.DateTime.ToString("d. MMMM yyyy HH:mm:ss", Program.Config.Locale)
                        , Font, Brushes.Text, x, y + 24);
                }
            }
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The orders list columns are number, date, status and price, and the items list columns
        /// are quantity, name, tax and price, matching the order in which Reload and the selection
        /// handler fill sub-items. The items list and the three action buttons start hidden until
        /// an order is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.OrdersListView = new SyroFen.CytaVik.UI.Controls.SimpleListView();
            this.StatusColumn = new System.Windows.Forms.ColumnHeader();
            this.CancelOrderButton = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.OrderItemsListView = new SyroFen.CytaVik.UI.Controls.SimpleListView();
            this.PrintOrderTicketButton = new SyroFen.CytaVik.UI.Controls.SuccessButton();
            this.FilterButton = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.OrderNumberText = new SyroFen.CytaVik.UI.Controls.FlatTextBox();
            this.DateRangeComboBox = new System.Windows.Forms.ComboBox();
            this.PayOrderButton = new SyroFen.CytaVik.UI.Controls.DangerButton();
            System.Windows.Forms.ColumnHeader DateTimeColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader NumberColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader PriceColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader QuantityColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader ItemNameColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader TaxColumn = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader ItemPriceColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // DateTimeColumn
            // 
            DateTimeColumn.Text = "Datum a čas vytvoření";
            DateTimeColumn.Width = 145;
            // 
            // NumberColumn
            // 
            NumberColumn.Text = "Číslo objednávky";
            NumberColumn.Width = 120;
            // 
            // PriceColumn
            // 
            PriceColumn.Text = "Cena";
            PriceColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            PriceColumn.Width = 120;
            // 
            // QuantityColumn
            // 
            QuantityColumn.Text = "";
            QuantityColumn.Width = 50;
            // 
            // ItemNameColumn
            // 
            ItemNameColumn.Text = "Položka";
            ItemNameColumn.Width = 180;
            // 
            // TaxColumn
            // 
            TaxColumn.Text = "DPH";
            TaxColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            TaxColumn.Width = 120;
            // 
            // ItemPriceColumn
            // 
            ItemPriceColumn.Text = "Cena";
            ItemPriceColumn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ItemPriceColumn.Width = 120;
            // 
            // OrdersListView
            // 
            this.OrdersListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.OrdersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            NumberColumn,
            DateTimeColumn,
            this.StatusColumn,
            PriceColumn});
            this.OrdersListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.OrdersListView.Location = new System.Drawing.Point(-5, 141);
            this.OrdersListView.Margin = new System.Windows.Forms.Padding(0, 24, 24, 0);
            this.OrdersListView.Name = "OrdersListView";
            this.OrdersListView.OwnerDraw = true;
            this.OrdersListView.Selectable = true;
            this.OrdersListView.ShowGroups = false;
            this.OrdersListView.Size = new System.Drawing.Size(495, 339);
            this.OrdersListView.TabIndex = 63;
            this.OrdersListView.UseCompatibleStateImageBehavior = false;
            this.OrdersListView.View = System.Windows.Forms.View.Details;
            this.OrdersListView.SelectedIndexChanged += new System.EventHandler(this.OrdersListView_SelectedIndexChanged);
            // 
            // StatusColumn
            // 
            this.StatusColumn.Text = "Stav";
            this.StatusColumn.Width = 100;
            // 
            // CancelOrderButton
            // 
            this.CancelOrderButton.FlatAppearance.BorderSize = 0;
            this.CancelOrderButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelOrderButton.Location = new System.Drawing.Point(678, 153);
            this.CancelOrderButton.Name = "CancelOrderButton";
            this.CancelOrderButton.Size = new System.Drawing.Size(170, 29);
            this.CancelOrderButton.TabIndex = 65;
            this.CancelOrderButton.Text = "Stornovat objednávku";
            this.CancelOrderButton.UseVisualStyleBackColor = true;
            this.CancelOrderButton.Visible = false;
            this.CancelOrderButton.Click += new System.EventHandler(this.CancelOrderButton_Click);
            // 
            // OrderItemsListView
            // 
            this.OrderItemsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.OrderItemsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            QuantityColumn,
            ItemNameColumn,
            TaxColumn,
            ItemPriceColumn});
            this.OrderItemsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.OrderItemsListView.HideSelection = false;
            this.OrderItemsListView.Location = new System.Drawing.Point(497, 256);
            this.OrderItemsListView.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.OrderItemsListView.Name = "OrderItemsListView";
            this.OrderItemsListView.OwnerDraw = true;
            this.OrderItemsListView.Selectable = false;
            this.OrderItemsListView.ShowGroups = false;
            this.OrderItemsListView.Size = new System.Drawing.Size(400, 224);
            this.OrderItemsListView.TabIndex = 67;
            this.OrderItemsListView.UseCompatibleStateImageBehavior = false;
            this.OrderItemsListView.View = System.Windows.Forms.View.Details;
            this.OrderItemsListView.Visible = false;
            // 
            // PrintOrderTicketButton
            // 
            this.PrintOrderTicketButton.FlatAppearance.BorderSize = 0;
            this.PrintOrderTicketButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintOrderTicketButton.Location = new System.Drawing.Point(502, 153);
            this.PrintOrderTicketButton.Name = "PrintOrderTicketButton";
            this.PrintOrderTicketButton.Size = new System.Drawing.Size(170, 29);
            this.PrintOrderTicketButton.TabIndex = 68;
            this.PrintOrderTicketButton.Text = "Tisknout lístek objednávky";
            this.PrintOrderTicketButton.UseVisualStyleBackColor = true;
            this.PrintOrderTicketButton.Visible = false;
            this.PrintOrderTicketButton.Click += new System.EventHandler(this.PrintOrderTicketButton_Click);
            // 
            // FilterButton
            // 
            this.FilterButton.FlatAppearance.BorderSize = 0;
            this.FilterButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FilterButton.Location = new System.Drawing.Point(362, 93);
            this.FilterButton.Name = "FilterButton";
            this.FilterButton.Size = new System.Drawing.Size(90, 23);
            this.FilterButton.TabIndex = 72;
            this.FilterButton.Text = "Filtrovat";
            this.FilterButton.UseVisualStyleBackColor = true;
            this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
            // 
            // OrderNumberText
            // 
            this.OrderNumberText.BackColor = System.Drawing.Color.White;
            this.OrderNumberText.Location = new System.Drawing.Point(0, 93);
            this.OrderNumberText.Name = "OrderNumberText";
            this.OrderNumberText.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.OrderNumberText.ReadOnly = false;
            this.OrderNumberText.Size = new System.Drawing.Size(160, 23);
            this.OrderNumberText.TabIndex = 70;
            this.OrderNumberText.UseSystemPasswordChar = false;
            // 
            // DateRangeComboBox
            // 
            this.DateRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DateRangeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DateRangeComboBox.FormattingEnabled = true;
            this.DateRangeComboBox.Location = new System.Drawing.Point(166, 93);
            this.DateRangeComboBox.Name = "DateRangeComboBox";
            this.DateRangeComboBox.Size = new System.Drawing.Size(190, 21);
            this.DateRangeComboBox.TabIndex = 74;
            // 
            // PayOrderButton
            // 
            this.PayOrderButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.PayOrderButton.FlatAppearance.BorderSize = 0;
            this.PayOrderButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PayOrderButton.Location = new System.Drawing.Point(854, 153);
            this.PayOrderButton.Name = "PayOrderButton";
            this.PayOrderButton.Size = new System.Drawing.Size(170, 29);
            this.PayOrderButton.TabIndex = 75;
            this.PayOrderButton.Text = "Zapatit objednávku";
            this.PayOrderButton.UseVisualStyleBackColor = true;
            this.PayOrderButton.Visible = false;
            this.PayOrderButton.Click += new System.EventHandler(this.PayOrderButton_Click);
            // 
            // OrdersScreen
            // 
            this.Controls.Add(this.PayOrderButton);
            this.Controls.Add(this.DateRangeComboBox);
            this.Controls.Add(this.FilterButton);
            this.Controls.Add(this.OrderNumberText);
            this.Controls.Add(this.PrintOrderTicketButton);
            this.Controls.Add(this.OrderItemsListView);
            this.Controls.Add(this.CancelOrderButton);
            this.Controls.Add(this.OrdersListView);
            this.Name = "OrdersScreen";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Left positions of the lists and buttons set here are recomputed in the constructor from
        /// the orders list's width.
        /// </summary>
        private SyroFen.CytaVik.UI.Controls.SimpleListView OrdersListView;
        private SyroFen.CytaVik.UI.Controls.DefaultButton CancelOrderButton;
        private SyroFen.CytaVik.UI.Controls.SimpleListView OrderItemsListView;
        private SyroFen.CytaVik.UI.Controls.SuccessButton PrintOrderTicketButton;
        private SyroFen.CytaVik.UI.Controls.DefaultButton FilterButton;
        private SyroFen.CytaVik.UI.Controls.FlatTextBox OrderNumberText;
        private System.Windows.Forms.ComboBox DateRangeComboBox;
        private SyroFen.CytaVik.UI.Controls.DangerButton PayOrderButton;
        private System.Windows.Forms.ColumnHeader StatusColumn;

        #endregion
    }
}
