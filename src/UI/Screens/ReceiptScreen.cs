/*
 * Shows one receipt on a screen. The header (number, date, total, payment method and customer) is
 * painted in Screen_Paint, and the item rows are rebuilt by Reload. Reload runs on construction,
 * whenever a different Receipt is assigned, and each time the screen becomes visible. Reload also
 * sets which of the print and cancel buttons are shown. Cancelling runs a chain of dialogs: a
 * password prompt once per screen instance, then payment method, then currency if enabled. It then
 * calls Database.CancelReceipt and marks the loaded receipt as cancelled.
 */
using SyroFen.CytaVik;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Linq;

namespace SyroFen.CytaVik.UI.Screens
{
    [DesignerCategory("Designer")]
    public class ReceiptScreen : BaseScreen, IScreen
    {

        /// <summary>
        /// Receipt being shown; while it is null, Reload hides the list and both buttons and
        /// nothing is painted.
        /// </summary>
        private Receipt receipt;

        public Receipt Receipt
        {
            get { return receipt; }
            set
            {
                // The comparison is taken before assigning, so setting the same receipt again does
                // not call Reload.
                bool reload = receipt != value;
                receipt = value;
                if(reload == true)
                    Reload();
            }
        }

        /// <summary>
        /// Cleared at the first cancel attempt that gets past the password check, so later attempts
        /// on this instance skip the prompt.
        /// </summary>
        private bool cancelReceiptRequirePassword = true;

        private IContainer components;

        private DefaultButton CancelReceiptButton;
        private SimpleListView ReceiptItemsListView;
        private SuccessButton PrintReceiptButton;

        public ReceiptScreen()
        {
            InitializeComponent();

            // Adds room for a vertical scrollbar so it does not cover part of the columns.
            ReceiptItemsListView.Width += SystemInformation.VerticalScrollBarWidth;
            if (Program.Config.PricesWithoutVat == true)
            {
                // Index 3 is the "Cena" price column, which then shows net prices.
                ReceiptItemsListView.Columns[3].Text = "Cena bez DPH";
            }

            Title = "Účtenky";

            Paint += Screen_Paint;
            // Reloading on every show refreshes the rows from the current receipt object.
            VisibleChanged += delegate
            {
                if(Visible == true)
                    Reload();
            };

            Reload();
        }

        /// <summary>
        /// Subscribes the caller to the Close event before any closing can happen.
        /// </summary>
        public ReceiptScreen(EventHandler onClose) : this()
        {
            Close += onClose;
        }

        /// <summary>
        /// Rebuilds the rows inside BeginUpdate/EndUpdate. Clearing the sorter keeps rows in
        /// receipt order.
        /// </summary>
        protected void Reload()
        {
            ReceiptItemsListView.BeginUpdate();
            ReceiptItemsListView.ListViewItemSorter = null;
            ReceiptItemsListView.Items.Clear();

            if (receipt != null)
            {
                int i = 0;
                int length = receipt.Items.Count;

                // Reserves one extra slot for the rounding row. This test must match the one that
                // fills the slot, or the array would hold a null entry.
                if (Program.Config.PricesWithoutVat == false && receipt.Rounding != 0)
                    length++;

                ListViewItem[] viewItems = new ListViewItem[length];
                foreach (ReceiptItem receiptItem in receipt.Items)
                {
                    decimal price = receiptItem.Quantity * receiptItem.Price;
                    if (Program.Config.PricesWithoutVat == true)
                    {
                        // Converts a VAT-inclusive line total to net. For example, 2 × 121 at 21 %
                        // gives 242 / 1.21 = 200.
                        price /= 1 + (receiptItem.Tax / 100);
                    }

                    // The index is incremented before the initializer runs, so the first row takes
                    // colour entry 1, the next entry 0, and so on alternately.
                    viewItems[i++] = new ListViewItem(new string[]
                    {
                        receiptItem.Quantity.ToString("0.###") + (receiptItem.IsPieceUnit ? "×" : receiptItem.Unit),
                        receiptItem.Name,
                        receiptItem.Tax.ToString("0.##") + " %",
                        price.ToString("C", Program.Config.Locale)
                    })
                    {
                        BackColor = Colors.PanelListBackgroundColors[i % 2],
                        Tag = receipt
                    };
                }

                // Rounding appears only for VAT-inclusive display, as its own row without quantity
                // or tax.
                if (Program.Config.PricesWithoutVat == false && receipt.Rounding != 0)
                {
                    viewItems[i++] = new ListViewItem(new string[]
                    {
                        "",
                        "Zaokrouhlení",
                        "",
                        receipt.Rounding.ToString("C", Program.Config.Locale)
                    })
                    {
                        BackColor = Colors.PanelListBackgroundColors[i % 2]
                    };
                }

                ReceiptItemsListView.Items.AddRange(viewItems);

                // A customer block with an IC or a name is painted above the list, so the list
                // moves down 64 px and shrinks by the same amount. The Top check keeps repeated
                // reloads from shifting or resizing it twice.
                if (receipt.Customer != null && 
                    ((receipt.Customer.IC != null && receipt.Customer.IC.Length > 0) || (receipt.Customer.Name != null && receipt.Customer.Name.Length > 0)))
                {
                    if (ReceiptItemsListView.Top != 320)
                    {
                        ReceiptItemsListView.Top = 320;
                        ReceiptItemsListView.Height -= 64;
                    }
                }
                else
                {
                    // Restores the designer position and height (256 and 224) when there is no
                    // customer to show.
                    if (ReceiptItemsListView.Top != 256)
                    {
                        ReceiptItemsListView.Top = 256;
                        ReceiptItemsListView.Height += 64;
                    }
                }
            }

            // A width of -2 makes the last column fill the rest of the list's width.
            ReceiptItemsListView.Columns[ReceiptItemsListView.Columns.Count - 1].Width = -2;
            ReceiptItemsListView.Visible = ReceiptItemsListView.Items.Count > 0;
            ReceiptItemsListView.EndUpdate();

            // A receipt whose items sum to zero or less, such as a storno receipt, counts as cancelled, as on the cash screen.
            CancelReceiptButton.Visible = receipt != null && receipt.Canceled == false && receipt.Items.Sum(x => x.Price * x.Quantity) > 0;
            // Printing is offered for any loaded receipt, cancelled or not.
            PrintReceiptButton.Visible = receipt != null;

            // Repaints the header text drawn in Screen_Paint.
            Invalidate(false);
        }

        /// <summary>
        /// Cancelling any dialog returns before the database is touched.
        /// </summary>
        private void CancelReceiptButton_Click(object sender, EventArgs e)
        {
            if (receipt == null || receipt.Canceled == true)
                return;

            if (cancelReceiptRequirePassword == true)
            {
                using (PasswordForm form = new PasswordForm("Stornování účtenek je chráněné heslem. Prosím zadejte heslo pro přístup."))
                {
                    if (form.ShowDialog() != DialogResult.OK) return;
                }
            }
            cancelReceiptRequirePassword = false;

            PaymentMethod paymentMethod = PaymentMethod.Cash;
            using (ReceiptCancelationForm form = new ReceiptCancelationForm())
            {
                if (form.ShowDialog() != DialogResult.OK) return;
                paymentMethod = form.PaymentMethod;
            }

            Currency currency = null;

            // Without currency support, a null currency is passed to CancelReceipt.
            if (Program.Config.Currencies == true)
            {
                using (CurrencyForm form = new CurrencyForm())
                {
                    if (form.ShowDialog() != DialogResult.OK) return;
                    currency = form.Currency;
                }
            }

            // Returns the id of the newly created cancelling receipt; 0 signals failure.
            int canceledReceiptId = Database.CancelReceipt(receipt.Id, paymentMethod, currency);
            if (canceledReceiptId != 0)
            {
                Receipt canceledReceipt = Database.GetReceipt(canceledReceiptId);
                MessageBox.Show("Účtenka byla úspěšně stornována.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The ?. keeps logging working if the new receipt cannot be loaded.
                Logger.Log("Storno účtenky " + receipt.Id + "/" + receipt.Number + " -> " + canceledReceiptId + "/" + canceledReceipt?.Number);
                // Marks the shown object as cancelled so later reloads keep the cancel button
                // hidden.
                receipt.Canceled = true;
                CancelReceiptButton.Visible = false;
            }
            else
            {
                MessageBox.Show("Chyba při stornování účtenky.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void PrintReceiptButton_Click(object sender, EventArgs e)
        {
            // Prints the currently shown receipt.
            PrinterService.PrintReceipt(Receipt, true);
        }

        /// <summary>
        /// Draws the number and date at the left and the total and payment method 220 px to the
        /// right. The customer is drawn just below the print button.
        /// </summary>
        private void Screen_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            if (Receipt != null)
            {
                int posX = Padding.Left + 2;

                g.DrawString(receipt.Number, numberFont, Brushes.White, posX, Padding.Top);
                g.DrawString(receipt.DateTime.ToString("d. MMMM yyyy HH:mm:ss", Program.Config.Locale), Font, Brushes.Text, posX, Padding.Top + 24);

                if (receipt.Customer != null && 
                    ((receipt.Customer.IC != null && receipt.Customer.IC.Length > 0) || (receipt.Customer.Name != null && receipt.Customer.Name.Length > 0)))
                {
                    Customer customer = receipt.Customer;
                    g.DrawString(string.Format("{0}\n{1}\nIČ: {2}, DIČ: {3}", customer.Name, customer.Address, customer.IC, customer.DIC), Font, Brushes.White, posX, PrintReceiptButton.Bottom + 22);
                }

                posX += 220;

                // Net total is the price minus VAT and rounding. For example, 121.40 − 21.00 −
                // 0.40 = 100.00.
                decimal totalPrice = receipt.Price;
                if (Program.Config.PricesWithoutVat == true)
                {
                    totalPrice -= receipt.TotalVat;
                    totalPrice -= receipt.Rounding;
                }

                g.DrawString(totalPrice.ToString("C", Program.Config.Locale), numberFont, Brushes.White, posX, Padding.Top);
                g.DrawString("Placeno " + Database.PaymentMethodToString(receipt.PaymentMethod).ToLower(), Font, Brushes.Text, posX, Padding.Top + 24);
            }

            // Restores the default hint so other painting on this Graphics is not affected.
            e.Graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
        }

        protected override void Dispose(bool disposing)
        {
            // Only components created into the container are disposed here; the base class handles
            // the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the buttons and the four-column list. The list starts at 256 px with a height of
        /// 224, and all three controls start hidden until Reload shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.CancelReceiptButton = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.ReceiptItemsListView = new SyroFen.CytaVik.UI.Controls.SimpleListView();
            this.PrintReceiptButton = new SyroFen.CytaVik.UI.Controls.SuccessButton();
            ColumnHeader columnHeader = new ColumnHeader();
            ColumnHeader columnHeader2 = new ColumnHeader();
            ColumnHeader columnHeader4 = new ColumnHeader();
            ColumnHeader columnHeader5 = new ColumnHeader();
            this.SuspendLayout();

            columnHeader.Text = "";
            columnHeader.Width = 50;

            columnHeader2.Text = "Položka";
            columnHeader2.Width = 180;

            columnHeader4.Text = "DPH";
            columnHeader4.TextAlign = HorizontalAlignment.Right;
            columnHeader4.Width = 50;

            columnHeader5.Text = "Cena";
            columnHeader5.TextAlign = HorizontalAlignment.Right;
            columnHeader5.Width = 120;

            this.CancelReceiptButton.FlatAppearance.BorderSize = 0;
            this.CancelReceiptButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelReceiptButton.Location = new System.Drawing.Point(176, 153);
            this.CancelReceiptButton.Name = "CancelReceiptButton";
            this.CancelReceiptButton.Size = new System.Drawing.Size(170, 29);
            this.CancelReceiptButton.TabIndex = 65;
            this.CancelReceiptButton.Text = "Stornovat účtenku";
            this.CancelReceiptButton.UseVisualStyleBackColor = true;
            this.CancelReceiptButton.Visible = false;
            this.CancelReceiptButton.Click += new System.EventHandler(this.CancelReceiptButton_Click);

            ReceiptItemsListView.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
            ReceiptItemsListView.Columns.AddRange(new[] {
            columnHeader,
            columnHeader2,
            columnHeader4,
            columnHeader5});
            ReceiptItemsListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            ReceiptItemsListView.HideSelection = false;
            ReceiptItemsListView.Location = new Point(-5, 256);
            ReceiptItemsListView.Margin = new Padding(0, 12, 0, 0);
            ReceiptItemsListView.Name = "ReceiptItemsListView";
            ReceiptItemsListView.OwnerDraw = true;
            ReceiptItemsListView.Selectable = false;
            ReceiptItemsListView.ShowGroups = false;
            ReceiptItemsListView.Size = new Size(400, 224);
            ReceiptItemsListView.TabIndex = 67;
            ReceiptItemsListView.UseCompatibleStateImageBehavior = false;
            ReceiptItemsListView.View = View.Details;
            ReceiptItemsListView.Visible = false;

            this.PrintReceiptButton.FlatAppearance.BorderSize = 0;
            this.PrintReceiptButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintReceiptButton.Location = new System.Drawing.Point(0, 153);
            this.PrintReceiptButton.Name = "PrintReceiptButton";
            this.PrintReceiptButton.Size = new System.Drawing.Size(170, 29);
            this.PrintReceiptButton.TabIndex = 68;
            this.PrintReceiptButton.Text = "Tisknout účtenku";
            this.PrintReceiptButton.UseVisualStyleBackColor = true;
            this.PrintReceiptButton.Visible = false;
            this.PrintReceiptButton.Click += new System.EventHandler(this.PrintReceiptButton_Click);

            this.Controls.Add(this.PrintReceiptButton);
            this.Controls.Add(this.ReceiptItemsListView);
            this.Controls.Add(this.CancelReceiptButton);
            this.Name = "ReceiptScreen";
            this.ResumeLayout(false);
        }
    }
}
