/*
 * Routes print jobs to the configured Printer objects in the static Printers list. Receipts and
 * order tickets go to the first printer flagged for them, while statements and cash drawers go to
 * every matching printer. Each kitchen printer gets only the items of its own categories, and
 * recipes and stock go to the first info printer. Each method's bool tells whether any printer
 * took the job, and PrintQueued connects these methods to the database print queues.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.Services
{
    class PrinterService
    {
        /// <summary>
        /// Null until assigned elsewhere; the members that test for null treat that as having no
        /// printers.
        /// </summary>
        public static List<Printer> Printers;

        /// <summary>
        /// True when at least one printer has a CashDrawer value of zero or more; negative values
        /// are treated as no drawer.
        /// </summary>
        public static bool CashDrawer
        {
            get
            {
                if (Printers != null)
                {
                    foreach (var printer in Printers)
                    {
                        if (printer.CashDrawer >= 0)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// On every printer with a drawer, opens the drawer and then prints a line recording it.
        /// </summary>
        public static void OpenCashDrawers()
        {
            if (Printers != null)
            {
                foreach (var printer in Printers)
                {
                    if (printer.CashDrawer >= 0)
                    {
                        printer.OpenCashDrawer();
                        printer.Print("Otevření pokladní zásuvky");
                    }
                }
            }
        }

        /// <summary>
        /// Prints the statement on every info printer and returns true if at least one printed it.
        /// </summary>
        public static bool PrintStatement(int id)
        {
            var result = false;

            if (Printers != null)
            {
                foreach (var printer in Printers)
                {
                    if (printer.PrintInfo)
                    {
                        printer.PrintStatement(id);
                        result = true;
                    }
                }
            }

            return result;
        }

        public static bool PrintStatement(GroupedStatements statements)
        {
            var result = false;

            if (Printers != null)
            {
                foreach (var printer in Printers)
                {
                    if (printer.PrintInfo)
                    {
                        printer.PrintStatement(statements);
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sends the order to the first order printer that matches it. An order with a PrinterId
        /// goes only to that printer, and portable printers are skipped when
        /// printOnPortablePrinters is false. The method returns after the first print, so at most
        /// one printer gets the ticket.
        /// </summary>
        public static bool PrintOrder(Order order, bool printOnPortablePrinters = true)
        {
            if (order != null)
            {
                foreach (var printer in Printers)
                {
                    if (printer.PrintOrders)
                    {
                        if (order.PrinterId.HasValue && order.PrinterId != printer.Id)
                        {
                            continue;
                        }

                        if (printOnPortablePrinters || !printer.Portable)
                        {
                            Logger.Log(String.Format("Tisk lístku objednávky {0}/{1} @ {2}", order.Id, order.Number, printer.Name));

                            printer.PrintOrder(order);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Each kitchen printer gets a copy of the order holding only its items. Items without a
        /// product go to every kitchen printer; items with a product go only where their category
        /// id is in CategoryIds; products without a category print nowhere. With a drink in
        /// category 2, a meal in 5, and printers for {5} and {2,5}, the first prints the meal and
        /// the second prints both.
        /// </summary>
        public static bool PrintKitchen(Order order)
        {
            var result = false;

            if (order != null)
            {
                foreach (var printer in Printers)
                {
                    if (printer.PrintKitchen)
                    {
                        var items = order.Items.Where(x => x.Product == null || (x.Product.Category != null && printer.CategoryIds.Contains(x.Product.Category.Id))).ToList();
                        
                        if (items.Count > 0)
                        {
                            Logger.Log(String.Format("Tisk objednávky {0}/{1} do kuchyně @ {2}", order.Id, order.Number, printer.Name));

                            // A new Order is built instead of changing order.Items, so the
                            // caller's order keeps all its items for the next printer's filter and
                            // for marking it printed.
                            printer.PrintToKitchen(new Order {
                                Id = order.Id,
                                Number = order.Number,
                                DateTime = order.DateTime,
                                Canceled = order.Canceled,
                                TableId = order.TableId,
                                TableName = order.TableName,
                                VirtualTable = order.VirtualTable,
                                Printed = order.Printed,
                                PrinterId = order.PrinterId,
                                Items = items,
                            });

                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only the first receipt printer prints; repeatedly changes nothing but the log text.
        /// </summary>
        public static bool PrintReceipt(Receipt receipt, bool repeatedly = false)
        {
            if (receipt != null)
            {
                foreach (var printer in Printers)
                {
                    if (printer.PrintReceipts)
                    {
                        Logger.Log((repeatedly ? "Opakovaný tisk" : "Tisk") + String.Format(" účtenky {0}/{1} @ {2}", receipt.Id, receipt.Number, printer.Name));
                        
                        printer.PrintReceipt(receipt);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Passes on the chosen printer's own result rather than simply true.
        /// </summary>
        public static bool PrintRecipe(String name, List<RecipeItem> recipe)
        {
            foreach (var printer in Printers)
            {
                if (printer.PrintInfo)
                {
                    return printer.PrintRecipe(name, recipe);
                }
            }

            return false;
        }

        public static bool PrintStock()
        {
            foreach (var printer in Printers)
            {
                if (printer.PrintInfo)
                {
                    return printer.PrintStock(DateTime.Now, Database.GetStockItems());
                }
            }

            return false;
        }

        /// <summary>
        /// Prints what the database's print queues hold: one new receipt (on the printer it names,
        /// if that one is here), one unprinted order ticket and this station's kitchen share of one
        /// order, each marked printed after. This is how receipts and orders made through the HTTP
        /// server or at another station come out; the main window's timer calls it.
        /// </summary>
        public static void PrintQueued()
        {
            if (Printers == null)
            {
                return;
            }

            var receipt = Database.GetReceiptToPrint();
            if (receipt != null)
            {
                // A receipt naming a printer that is not in this list falls back to the first
                // receipt printer.
                var printer = Printers.FirstOrDefault(x => x.Id == receipt.PrinterId);
                if (printer != null)
                {
                    printer.PrintReceipt(receipt);
                }
                else
                {
                    PrintReceipt(receipt);
                }
                // Marked printed even when no printer took it, so the next call does not fetch the
                // same receipt again.
                Database.SetReceiptPrinted(receipt.Id);
            }

            var order = Database.GetOrderToPrint();
            if (order != null)
            {
                PrintOrder(order);
                Database.SetOrderPrinted(order);
            }

            order = Database.GetOrderToPrintKitchen();
            if (order != null)
            {
                PrintKitchen(order);
                Database.SetOrderPrintedKitchen(order);
            }
        }

        /// <summary>
        /// Returns the names of installed printers whose settings report valid, or, after a logged
        /// exception, the names collected before it.
        /// </summary>
        public static List<String> GetInstalledPrinters()
        {
            var printers = new List<String>();

            try
            {
                foreach (string printerName in PrinterSettings.InstalledPrinters)
                {
                    if (new PrinterSettings { PrinterName = printerName }.IsValid)
                    {
                        printers.Add(printerName);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log(exception);
            }

            return printers;
        }
    }
}
