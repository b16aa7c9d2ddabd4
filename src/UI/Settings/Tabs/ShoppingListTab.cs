/*
 * Lists the stock items returned by StockItemRepository.GetAllBelowMinimum with their remaining
 * quantity and alert level, and switches between that list with its print button and a label shown
 * when nothing is returned. Clicking print sends a dated shopping list to every printer whose
 * PrintInfo is set. Printing reads each row's Tag back from the list view, so it prints whatever
 * Reload last loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
    [System.ComponentModel.DesignerCategory("Designer")]
    public partial class ShoppingListTab : BaseTab
    {
        public ShoppingListTab(AdministrationForm form)
            : base(form)
        {
            InitializeComponent();
            Reload();
        }

        protected void Reload()
        {
            StockItemsListView.BeginUpdate();
            // Removing the sorter keeps the rows in the order the repository returned them.
            StockItemsListView.ListViewItemSorter = null;
            StockItemsListView.Items.Clear();

            List<Data.StockItem> items = StockItemRepository.GetAllBelowMinimum();
            if (items.Count > 0)
            {
                int index = 0;
                ListViewItem[] itemArray = new ListViewItem[items.Count];
                foreach (Data.StockItem item in items)
                {
                    // The "0.###" format drops trailing zeros and keeps at most three decimals, so
                    // 2.5 shows as "2.5" and 3.0 as "3". Tag keeps the item so PrintList can read
                    // it back.
                    itemArray[index++] = new ListViewItem(new[] { item.Name, "zbývá " + item.Quantity.ToString("0.###") + " " + item.Unit, "upozornit při " + item.Alarm.ToString("0.###") + " " + item.Unit })
                    {
                        Tag = item
                    };
                }
                StockItemsListView.Items.AddRange(itemArray);
            }
            StockItemsListView.EndUpdate();
            // The label and the list with its button are never visible together.
            NoItemsLabel.Visible = items.Count == 0;
            PrintButton.Visible = items.Count > 0;
            StockItemsListView.Visible = items.Count > 0;
        }

        private void PrintButton_Click(object sender, EventArgs e)
        {
            foreach (Printer printer in PrinterService.Printers)
            {
                if (printer.PrintInfo)
                {
                    PrintList(printer);
                }
            }
        }

        private void PrintList(Printer printer)
        {
            string text = "Nákupní seznam " + DateTime.Now.ToString("d. M. yyyy HH:mm", Program.Config.Locale);
            printer.WriteLine(
                printer.Center, printer.Bold, text, printer.EndBold, "\n",
                printer.Left);

            foreach (ListViewItem item in StockItemsListView.Items)
            {
                // Every row gets its Tag in Reload, so the cast finds a stock item.
                Data.StockItem stockItem = item.Tag as Data.StockItem;
                printer.Write("  " + stockItem.Name);
                printer.WriteLineRight(stockItem.Quantity.ToString("0.###") + " " + stockItem.Unit + "  ", 1);
            }
            printer.WriteLine();
            // The same heading text is passed on to PrintAndCut.
            printer.PrintAndCut(text);
        }
    }
}
