/*
 * Builds ESC/POS documents for receipt printers and sends each one to the Windows spooler as a raw
 * job. The document methods write text and control sequences into one in-memory buffer while
 * holding a lock on it, and they track the current column so that amounts can be aligned to the
 * right edge. PrintAndCut or Take empties the buffer, and Send puts the reset, code table and line
 * spacing commands in front of the bytes before passing them to winspool. GetDefaultSettings
 * suggests settings by matching an installed printer's name against the DefaultsSettings table.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using SyroFen.CytaVik.Data.Printing;
using SyroFen.CytaVik.Services;

namespace SyroFen.CytaVik.Data
{
    /// <summary>
    /// A receipt printer that speaks ESC/POS, reached by its name through the spooler. Text is
    /// gathered in a buffer, encoded in Encoding, and every document goes out as one raw job.
    /// </summary>
    public class Printer
    {
        /// <summary>
        /// The logo uploaded in Administration. RegisterLogo stores it in the printers' memory, from
        /// where receipts print it.
        /// </summary>
        public static string LogoFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CytaVik/logo.bmp");

        /// <summary>
        /// Suggested settings per manufacturer and model. The "" key holds the manufacturer's
        /// defaults; a model lists only what differs from them.
        /// </summary>
        public static readonly Dictionary<PrinterManufacturer, Dictionary<string, PrinterDefaultSettings>> DefaultsSettings = new Dictionary<PrinterManufacturer, Dictionary<string, PrinterDefaultSettings>>
        {
            [PrinterManufacturer.Epson] = Models(48, "TM-T20", 48, "TM-T20II", 48, "TM-T88V", 42, "TM-U220", 40, "TM-P20", 32),
            [PrinterManufacturer.Star] = Models(48, "TSP100", 48, "TSP650", 48, "SM-L200", 32),
            [PrinterManufacturer.Bixolon] = Models(42, "SRP-350", 42, "SRP-350III", 42, "SPP-R200", 32),
            [PrinterManufacturer.Citizen] = Models(48, "CT-S310II", 48, "CT-S601", 48),
        };

        public int Id { get; set; }
        public string Name { get; set; }
        public string Model { get; set; } = "";
        public PrinterManufacturer Manufacturer { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Portable { get; set; }
        public bool PrintReceipts { get; set; }
        public bool PrintOrders { get; set; }
        public bool PrintInfo { get; set; }
        public bool PrintBold { get; set; }
        public bool PrintReceiptBarcode { get; set; }
        /// <summary>
        /// PrintReceipt repeats the receipt at least once, even when this is 0 or negative.
        /// </summary>
        public int ReceiptCopies { get; set; } = 1;
        public int[] CategoryIds { get; set; } = new int[0];
        /// <summary>
        /// A negative value means no drawer; 0 and 1 are the drawer pins 2 and 5.
        /// </summary>
        public sbyte CashDrawer { get; set; } = -1;
        /// <summary>
        /// Sent with ESC t at the start of every job; the printer's code table has to hold the
        /// letters that Encoding produces, or accented characters print wrong.
        /// </summary>
        public byte CharacterCodeTable { get; set; } = 18;
        /// <summary>
        /// Sent with ESC 3 at the start of every job.
        /// </summary>
        public byte LineSpacing { get; set; } = 60;
        /// <summary>
        /// Width of a line in characters; separators, right alignment and the VAT table are all
        /// laid out to it.
        /// </summary>
        public int CharsPerLine { get; set; } = 42;
        /// <summary>
        /// Every written string is turned into bytes with this encoding before it goes into the
        /// buffer.
        /// </summary>
        public Encoding Encoding { get; set; } = Encoding.GetEncoding("IBM852");

        /// <summary>
        /// Kitchen printing has no stored flag: a printer with categories prints them.
        /// </summary>
        public bool PrintKitchen => CategoryIds != null && CategoryIds.Length > 0;

        /// <summary>
        /// These codes are kept as strings so they can be mixed into written text; Width skips
        /// them, so they don't affect alignment.
        /// </summary>
        public string Center => "\u001Ba\u0001";
        public string Left => "\u001Ba\u0000";
        public string Bold => "\u001BE\u0001";
        public string EndBold => "\u001BE\u0000";
        /// <summary>
        /// GS ! sets the character size; Normal has to follow Big or Tall, otherwise the size
        /// carries on to the next lines.
        /// </summary>
        private const string Big = "\u001D!\u0011", Tall = "\u001D!\u0001", Normal = "\u001D!\u0000";

        /// <summary>
        /// Holds the bytes of the document being built; it is also the lock object for every
        /// document method.
        /// </summary>
        private readonly MemoryStream buffer = new MemoryStream();
        /// <summary>
        /// Count of printable characters on the current line; WriteLineRight reads it, and Take
        /// resets it to 0.
        /// </summary>
        private int column;

        /// <summary>
        /// Name is the spooler name that Send passes to OpenPrinter.
        /// </summary>
        public Printer(string name)
        {
            Name = name;
        }

        /// <summary>
        /// The arguments after charsPerLine must alternate model name and chars per line, because
        /// the casts throw otherwise. For example, Models(42, "SRP-350", 42, "SPP-R200", 32) gives
        /// "" with 42 chars and the shared code table, spacing and encoding, and it gives
        /// "SPP-R200" with 32 chars.
        /// </summary>
        private static Dictionary<string, PrinterDefaultSettings> Models(int charsPerLine, params object[] models)
        {
            var result = new Dictionary<string, PrinterDefaultSettings>
            {
                [""] = new PrinterDefaultSettings { CharsPerLine = charsPerLine, CharacterCodeTable = 18, LineSpacing = 60, Encoding = Encoding.GetEncoding("IBM852") }
            };
            for (int i = 0; i < models.Length; i += 2)
            {
                // Only CharsPerLine is set, so the other fields stay 0 or null, and
                // GetDefaultSettings fills them from the "" entry.
                result[(string)models[i]] = new PrinterDefaultSettings { CharsPerLine = (int)models[i + 1] };
            }
            return result;
        }

        /// <summary>
        /// Finds the manufacturer and model in an installed printer's name, for example "EPSON
        /// TM-T20II Receipt". Returns null when no manufacturer is found.
        /// </summary>
        public static PrinterDefaultSettings GetDefaultSettings(string name, out PrinterManufacturer manufacturer, out string model)
        {
            // The out values are set first, so a name without any known manufacturer reports
            // Unknown and a null model.
            manufacturer = PrinterManufacturer.Unknown;
            model = null;
            // Upper-casing both sides makes the match case-insensitive; name must not be null.
            name = name.ToUpper();

            foreach (var models in DefaultsSettings)
            {
                // The manufacturer's enum name, upper-cased, must appear somewhere in the printer
                // name.
                if (!name.Contains(models.Key.ToString().ToUpper()))
                {
                    continue;
                }

                manufacturer = models.Key;
                var defaults = models.Value[""];
                // The longest model found wins, so "TM-T20II" is not taken for "TM-T20".
                model = models.Value.Keys.Where(x => x != "" && name.Contains(x.ToUpper())).OrderByDescending(x => x.Length).FirstOrDefault();
                // The manufacturer is known but no model matched, so its defaults are returned and
                // model stays null.
                if (model == null)
                {
                    return defaults;
                }

                // Model fields that are zero or null are taken from the manufacturer's defaults.
                // For example, "EPSON TM-U220 Receipt" gives model TM-U220 with 40 chars, code
                // table 18, spacing 60 and IBM852.
                var settings = models.Value[model];
                return new PrinterDefaultSettings
                {
                    CharsPerLine = settings.CharsPerLine != 0 ? settings.CharsPerLine : defaults.CharsPerLine,
                    CharacterCodeTable = settings.CharacterCodeTable != 0 ? settings.CharacterCodeTable : defaults.CharacterCodeTable,
                    LineSpacing = settings.LineSpacing != 0 ? settings.LineSpacing : defaults.LineSpacing,
                    Encoding = settings.Encoding ?? defaults.Encoding,
                };
            }

            // No manufacturer name was found in the printer name.
            return null;
        }

        #region Text

        /// <summary>
        /// Adds text to the job being built. Escape sequences (ESC or GS and two bytes) take no
        /// column.
        /// </summary>
        public void Write(string text)
        {
            var bytes = Encoding.GetBytes(text);
            buffer.Write(bytes, 0, bytes.Length);
            // Text that contains a newline starts a new column count from what follows its last
            // newline. For example, with column 10, Write("ab\ncd") leaves column 2, while
            // Write("ab") leaves 12.
            column = text.IndexOf('\n') >= 0 ? Width(text.Substring(text.LastIndexOf('\n') + 1)) : column + Width(text);
        }

        /// <summary>
        /// Called with no arguments, it writes only the line break.
        /// </summary>
        public void WriteLine(params string[] texts)
        {
            foreach (var text in texts)
            {
                Write(text);
            }
            Write("\n");
        }

        /// <summary>
        /// Ends the line with text at its right edge, at least gap spaces after what the line
        /// holds; when it doesn't fit, it goes right on the next line.
        /// </summary>
        public void WriteLineRight(string text, int gap)
        {
            // The amount only moves to a new line when the line already holds text. For example,
            // with 42 chars, a 40-wide name and "125,00" give 40+1+6 > 42, so the amount goes to
            // the next line, padded with 36 spaces.
            if (column > 0 && column + gap + Width(text) > CharsPerLine)
            {
                Write("\n");
            }
            // Math.Max keeps the space count from going negative when text is wider than the line,
            // because new string would throw on a negative count.
            WriteLine(new string(' ', Math.Max(CharsPerLine - column - Width(text), 0)) + text);
        }

        /// <summary>
        /// Sends what was written as one job, after which the paper is fed and cut.
        /// </summary>
        public bool PrintAndCut(string document)
        {
            // The lock can be taken again by a thread that already holds it, so the document
            // methods can call this inside their own lock.
            lock (buffer)
            {
                // GS V 66 0: feed to the cutter and cut.
                Raw(0x1D, 0x56, 66, 0);
                // Take empties the buffer before sending, so a job that fails to send is not sent
                // again with the next document.
                return Send(document, Take());
            }
        }

        /// <summary>
        /// Prints one line of text (with anything written before it), without cutting.
        /// </summary>
        public bool Print(string text)
        {
            lock (buffer)
            {
                // Anything written earlier goes out in the same job as this line.
                WriteLine(text);
                return Send(text, Take());
            }
        }

        private static int Width(string text)
        {
            int width = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\u001B' || text[i] == '\u001D') i += 2;
                else if (text[i] >= ' ') width++;
            }
            return width;
        }

        /// <summary>
        /// Binary commands bypass Encoding and leave the column count unchanged.
        /// </summary>
        private void Raw(params byte[] bytes)
        {
            buffer.Write(bytes, 0, bytes.Length);
        }

        private byte[] Take()
        {
            var bytes = buffer.ToArray();
            buffer.SetLength(0);
            column = 0;
            return bytes;
        }

        /// <summary>
        /// A label on the left and a value at the right edge, with at least one space between them.
        /// </summary>
        private void Line(string left, string right)
        {
            Write(left);
            WriteLineRight(right, 1);
        }

        private void Separator()
        {
            WriteLine(new string('-', CharsPerLine));
        }

        /// <summary>
        /// Two decimals with the configured culture's separator; for example, 12.5 becomes "12,50"
        /// under cs-CZ.
        /// </summary>
        private static string Money(decimal value) => value.ToString("0.00", Program.Config.Locale);

        /// <summary>
        /// Up to three decimals. Pieces ("ks") and items without a unit get "x", so 2 ks prints
        /// "2x"; other units follow after a space, so 0.25 kg prints "0,25 kg".
        /// </summary>
        private static string Quantity(decimal value, string unit) => value.ToString("0.###", Program.Config.Locale) + (string.IsNullOrEmpty(unit) || unit == "ks" ? "x" : " " + unit);

        #endregion

        #region Documents

        public void PrintReceipt(Receipt receipt)
        {
            var config = Program.Config;
            // With PrintBold the whole receipt is bold, so headings don't switch it off.
            var endBold = PrintBold ? Bold : EndBold;

            lock (buffer)
            {
                // With PrintBold, bold is switched on before anything else and stays on for the
                // whole receipt.
                Write(PrintBold ? Bold + Center : Center);
                Header(config.PrintLogo);
                // ZIP and city are trimmed so that a missing one leaves no stray space; empty
                // lines are skipped.
                foreach (var line in new[] { config.CompanyName, config.CompanyAddress, (config.CompanyZIP + " " + config.CompanyCity).Trim(), config.CompanyRecord })
                {
                    if (!string.IsNullOrEmpty(line)) WriteLine(line);
                }
                if (!string.IsNullOrEmpty(config.CompanyIC))
                {
                    WriteLine("IČ: " + config.CompanyIC + (string.IsNullOrEmpty(config.CompanyDIC) ? "" : "  DIČ: " + config.CompanyDIC));
                }
                if (!string.IsNullOrEmpty(config.ContactPhone)) WriteLine("Tel.: " + config.ContactPhone);
                if (!string.IsNullOrEmpty(config.ContactEmail)) WriteLine(config.ContactEmail);
                Write(Left);
                Separator();

                // A canceled receipt gets the STORNO heading above its usual content.
                if (receipt.Canceled)
                {
                    WriteLine(Center, Bold, "STORNO", endBold, Left);
                }
                // Paid by invoice, the till issues no document: an informative slip of the items.
                if (receipt.PaymentMethod == PaymentMethod.Invoice)
                {
                    WriteLine(Center, Bold, "INFORMATIVNÍ LÍSTEK", endBold, Left);
                    WriteLine("Není daňovým dokladem, bude vystavena faktura.");
                }
                else Line("Účtenka č.", receipt.Number);
                Line("Datum vystavení", receipt.DateTime.ToString("d. M. yyyy HH:mm", config.Locale));
                if (config.PrintTaxDate)
                {
                    Line("Datum zdan. plnění", receipt.DateTime.ToString("d. M. yyyy", config.Locale));
                }
                // Printed only when the setting is on and the receipt has a custom number.
                if (config.PrintCustomNumber && receipt.CustomNumber.HasValue)
                {
                    WriteLine(Bold, "Objednávka č. " + receipt.CustomNumber, endBold);
                }
                var customer = receipt.Customer;
                // The customer block appears only when the customer has a name.
                if (customer != null && !string.IsNullOrEmpty(customer.Name))
                {
                    WriteLine("Odběratel: " + customer.Name);
                    if (!string.IsNullOrEmpty(customer.Address)) WriteLine(customer.Address);
                    if (!string.IsNullOrEmpty(customer.IC)) WriteLine("IČ: " + customer.IC);
                    if (!string.IsNullOrEmpty(customer.DIC)) WriteLine("DIČ: " + customer.DIC);
                }
                Separator();

                // VAT payers mark each item with its rate's letter: A for the lowest rate, then B...
                var rates = receipt.Items.Select(x => x.Tax).Distinct().OrderBy(x => x).ToList();
                // Each item's rate comes from the rates list, so IndexOf always finds it. For
                // example, rates 12 and 21 give " A" and " B"; non-payers get an empty string.
                Func<decimal, string> letter = tax => config.CompanyIsVatPayer ? " " + (char)('A' + rates.IndexOf(tax)) : "";

                foreach (var item in receipt.Items)
                {
                    Line(item.Name, Money(item.Quantity * item.Price) + letter(item.Tax));
                    // Quantity and unit price get a second line unless the print is minimalistic
                    // or the item is a single piece. For example, 3 ks at 45 prints "3x 45,00",
                    // and 0.5 kg at 200 prints "0,5 kg x 200,00".
                    if (!config.MinimalisticPrint && (item.Quantity != 1 || !item.IsPieceUnit))
                    {
                        WriteLine("  " + Quantity(item.Quantity, item.Unit) + (item.IsPieceUnit ? " " : " x ") + Money(item.Price));
                    }
                }
                Separator();

                if (receipt.Rounding != 0)
                {
                    Line("Zaokrouhlení", Money(receipt.Rounding));
                }
                // Bold goes inside the label because Width ignores it, so the amount still lands
                // on the right edge. The total is receipt.Price, which already includes the
                // rounding line above.
                Line(Bold + "CELKEM", Money(receipt.Price) + " Kč" + endBold);
                Line("Způsob platby", Database.PaymentMethodToString(receipt.PaymentMethod));

                if (config.CompanyIsVatPayer)
                {
                    WriteLine();
                    // Three amount columns of at most 12 characters, with the rest left for the
                    // rate label. With 42 chars that is 12 each and 6 for the label; with 32 chars
                    // it is 8 each and 8 for the label.
                    int width = Math.Min(12, (CharsPerLine - 6) / 3);
                    Func<string, string, string, string, string> row = (a, b, c, d) => a.PadRight(CharsPerLine - 3 * width) + b.PadLeft(width) + c.PadLeft(width) + d.PadLeft(width);
                    WriteLine(row("Sazba", "Základ", "DPH", "Celkem"));
                    foreach (var rate in rates)
                    {
                        var total = receipt.Items.Where(x => x.Tax == rate).Sum(x => x.Quantity * x.Price);
                        // VAT is taken out of the gross total, rounded to cents. For example, 121
                        // at 21 % gives 121 / 1.21 = 100, so the VAT is 21 and the base is 100.
                        var vat = Math.Round(total - total / (1 + rate / 100), 2);
                        WriteLine(row(letter(rate).Trim() + " " + rate.ToString("0.##", config.Locale) + " %", Money(total - vat), Money(vat), Money(total)));
                    }
                }
                else
                {
                    WriteLine("Nejsme plátci DPH.");
                }

                if (!string.IsNullOrEmpty(config.ReceiptText))
                {
                    WriteLine();
                    Write(Center);
                    // Carriage returns are removed so that Windows line endings split cleanly;
                    // each line is printed centered.
                    foreach (var line in config.ReceiptText.Replace("\r", "").Split('\n'))
                    {
                        WriteLine(line);
                    }
                    Write(Left);
                }

                if (PrintReceiptBarcode)
                {
                    // CODE128 of the receipt number, its digits printed below: GS h, GS H, GS k 73.
                    var code = Encoding.ASCII.GetBytes("{B" + receipt.Number);
                    Write(Center);
                    Raw(0x1D, 0x68, 80, 0x1D, 0x48, 2, 0x1D, 0x6B, 73, (byte)code.Length);
                    Raw(code);
                    WriteLine();
                }

                // The cut is the last command of the copy, so each repeated copy is cut off
                // separately.
                Raw(0x1D, 0x56, 66, 0);
                var copy = Take();
                var job = new MemoryStream();
                // The drawer pulse is put once in front of all the copies, so the drawer opens
                // once per receipt.
                if (CashDrawer >= 0)
                {
                    // ESC p: a 50 ms pulse on the drawer's pin.
                    job.Write(new byte[] { 0x1B, 0x70, (byte)CashDrawer, 25, 250 }, 0, 5);
                }
                for (int i = 0; i < Math.Max(ReceiptCopies, 1); i++)
                {
                    job.Write(copy, 0, copy.Length);
                }
                // The receipt and all its copies go out as one spooler job, and Send adds the
                // reset only once at the start.
                Send("Účtenka " + receipt.Number, job.ToArray());
            }
        }

        /// <summary>
        /// The order's ticket with its prices, for the waiter or the guest.
        /// </summary>
        public void PrintOrder(Order order)
        {
            lock (buffer)
            {
                Write(Center);
                // Tickets print the logo only when PrintTicketLogo is on, and never the shop's
                // name.
                Header(Program.Config.PrintTicketLogo, false);
                OrderHeader(order);
                foreach (var item in order.Items)
                {
                    Line(Quantity(item.Quantity, item.Unit) + " " + item.Name, Money(item.Quantity * item.Price));
                    if (!string.IsNullOrEmpty(item.Note)) WriteLine("   " + item.Note);
                }
                Separator();
                // The total is summed from the items, not read from order.Price.
                Line(Bold + "CELKEM", Money(order.Items.Sum(x => x.Quantity * x.Price)) + " Kč" + EndBold);
                PrintAndCut("Objednávka " + order.Number);
            }
        }

        /// <summary>
        /// The kitchen's ticket: items and notes in tall letters, no prices.
        /// </summary>
        public void PrintToKitchen(Order order)
        {
            lock (buffer)
            {
                Write(Center);
                OrderHeader(order);
                foreach (var item in order.Items)
                {
                    // Every line is set tall and reset to Normal at its end, so the next text
                    // starts at normal size.
                    WriteLine(Tall, Quantity(item.Quantity, item.Unit) + " " + item.Name, Normal);
                    if (!string.IsNullOrEmpty(item.Note)) WriteLine(Tall, "   " + item.Note, Normal);
                }
                PrintAndCut("Kuchyně " + order.Number);
            }
        }

        /// <summary>
        /// One closing, read from the database by its id.
        /// </summary>
        public void PrintStatement(int id)
        {
            // The handover line is printed only when both names are non-empty; ?.Length > 0 is
            // false for null.
            var cashier = Database.GetStatementUsername(id);
            var refer = Database.GetStatementReferUsername(id);
            PrintStatement(Database.GetStatementDateTime(id).ToString("d. M. yyyy HH:mm", Program.Config.Locale),
                cashier?.Length > 0 && refer?.Length > 0 ? "předávající " + cashier + ", přebírající " + refer : null,
                Database.GetStatementItems(id), Database.GetCashRegisterStatementMovements(id), Database.GetCashRegisterBalance(id),
                Program.Config.Currencies ? Database.GetCashRegisterCurrenciesBalance(id) : null);
        }

        /// <summary>
        /// The closings of a day, a month or a range together.
        /// </summary>
        public void PrintStatement(GroupedStatements statements)
        {
            var range = statements.DateRange;
            // Day and month closings print a formatted date; any other interval prints the range.
            PrintStatement(statements.Interval == StatementInterval.Day ? range.Start.ToString("d. MMMM yyyy", Program.Config.Locale)
                    : statements.Interval == StatementInterval.Month ? range.Start.ToString("MMMM yyyy", Program.Config.Locale)
                    : range.ToString("d. M. yyyy", "-"),
                null, Repositories.StatementRepository.GetAllItems(range.Start, range.End),
                Repositories.CashRegisterRepository.GetAllDepositsAndWithdrawals(range.Start, range.End),
                Repositories.CashRegisterRepository.GetBalance(range.Start, range.End),
                Program.Config.Currencies ? Repositories.CashRegisterRepository.GetCurrenciesBalance(range.Start, range.End) : null);
        }

        /// <summary>
        /// Sales by category, payment methods, VAT and the cash drawer, as the closing's export
        /// lays them out.
        /// </summary>
        private void PrintStatement(string period, string handover, List<Statements.Item> items, List<CashRegisterMovement> movements, decimal balance, Dictionary<CurrencyCode, decimal> balances)
        {
            lock (buffer)
            {
                WriteLine(Center, Bold, Big, "Uzávěrka", Normal, EndBold);
                WriteLine(period);
                if (handover != null) WriteLine(handover);
                Write(Left);

                // Categories are sorted by name, with items that have no category ("") placed
                // last.
                foreach (var category in items.GroupBy(x => x.CategoryName).OrderBy(x => x.Key == "" ? 1 : 0).ThenBy(x => x.Key))
                {
                    WriteLine();
                    WriteLine(Bold, category.Key == "" ? "Nezařazeno" : category.Key, EndBold);
                    // Within a category, rows with the same name, unit and rate are merged, and
                    // the products with the most rows come first.
                    foreach (var product in category.GroupBy(x => new { x.Name, x.Unit, x.Tax }).OrderByDescending(x => x.Count()))
                    {
                        Line(Quantity(product.Sum(x => x.Quantity), product.Key.Unit) + " " + product.Key.Name, Money(product.Sum(x => x.Quantity * x.Price)));
                    }
                }
                Separator();

                WriteLine(Bold, "Platební metody", EndBold);
                foreach (var method in items.GroupBy(x => x.PaymentMethod).OrderBy(x => x.Key))
                {
                    // The count is the number of distinct receipts paid with that method, not the
                    // number of item rows.
                    Line(method.GroupBy(x => x.ReceiptNo).Count() + "x " + method.Key, Money(method.Sum(x => x.Quantity * x.Price)));
                }
                WriteLine(Bold, "Rozpis DPH", EndBold);
                foreach (var tax in items.GroupBy(x => x.Tax).OrderBy(x => x.Key))
                {
                    // VAT is computed from gross amounts without rounding each item. For example,
                    // 242 at 21 % gives 242 − 200 = 42.
                    Line("DPH " + tax.Key.ToString("0.##", Program.Config.Locale) + " %", Money(tax.Sum(x => x.Quantity * x.Price - x.Quantity * x.Price / (1 + x.Tax / 100))));
                }
                Separator();

                WriteLine(Bold, "Stav kasy", EndBold);
                // Deposits are listed first and withdrawals second; a movement with a zero amount
                // counts as a deposit.
                foreach (var deposits in new[] { true, false })
                {
                    var list = movements.Where(x => x.Amount >= 0 == deposits).ToList();
                    Line(deposits ? "Vklady do kasy" : "Výběry z kasy", Money(list.Sum(x => x.Amount)));
                    foreach (var movement in list)
                    {
                        Line("  " + (movement.Note ?? "").Replace("\n", " "), Money(movement.Amount));
                    }
                }
                Line("Tržba v hotovosti", Money(balance));
                if (balances != null)
                {
                    // With currencies on, the difference between the cash balance and the sum of
                    // all items is shown as the exchange gain or loss.
                    Line(" - z toho kurzový zisk/ztráta", Money(balance - items.Sum(x => x.Quantity * x.Price)));
                }
                // The closing balance uses the CZK balance from the currency table when there is
                // one; otherwise it falls back to the cash balance.
                Line(Bold + "KONEČNÝ ZŮSTATEK", Money(balances == null || !balances.ContainsKey(CurrencyCode.CZK) ? balance : balances[CurrencyCode.CZK]) + " Kč" + EndBold);
                if (balances != null)
                {
                    foreach (var currency in balances.Where(x => x.Key != CurrencyCode.CZK))
                    {
                        WriteLineRight(Money(currency.Value) + " " + currency.Key, 1);
                    }
                }
                PrintAndCut("Uzávěrka " + period);
            }
        }

        public bool PrintRecipe(string name, List<RecipeItem> recipe)
        {
            lock (buffer)
            {
                WriteLine(Center, Bold, "Receptura", EndBold);
                WriteLine(Big, name, Normal);
                Write(Left);
                Separator();
                foreach (var item in recipe)
                {
                    Line(item.Name, item.Quantity.ToString("0.###", Program.Config.Locale) + " " + item.Unit);
                }
                return PrintAndCut("Receptura " + name);
            }
        }

        public bool PrintStock(DateTime dateTime, List<StockItem> items)
        {
            lock (buffer)
            {
                WriteLine(Center, Bold, "Stav skladu", EndBold);
                WriteLine(dateTime.ToString("d. M. yyyy HH:mm", Program.Config.Locale));
                Write(Left);
                // Stock items without a category fall under "" and print as "Nezařazeno"; here ""
                // sorts first.
                foreach (var category in items.GroupBy(x => x.Category ?? "").OrderBy(x => x.Key))
                {
                    WriteLine();
                    WriteLine(Bold, category.Key == "" ? "Nezařazeno" : category.Key, EndBold);
                    foreach (var item in category)
                    {
                        Line("  " + item.Name, item.Quantity.ToString("0.###", Program.Config.Locale) + " " + item.Unit);
                    }
                }
                return PrintAndCut("Stav skladu");
            }
        }

        /// <summary>
        /// A slip showing the printer's settings, a ruler of CharsPerLine digits and the Czech
        /// letters, to check the code table and encoding.
        /// </summary>
        public void PrintTest()
        {
            lock (buffer)
            {
                WriteLine(Center, Bold, Big, "TEST", Normal, EndBold);
                WriteLine(Name);
                Write(Left);
                Separator();
                Line("Výrobce", Manufacturer == PrinterManufacturer.Unknown ? "-" : Manufacturer.ToString());
                Line("Model", Model == "" ? "-" : Model);
                Line("Znaková tabulka", CharacterCodeTable.ToString());
                Line("Kódování znaků", Encoding.HeaderName.ToUpper());
                Line("Řádkování", LineSpacing.ToString());
                Line("Znaků na řádek", CharsPerLine.ToString());
                // A ruler of repeating digits, 1234567890 and so on, one per character; with 42 it
                // ends in "12". It fills exactly one printed row only when CharsPerLine matches
                // the paper.
                WriteLine(string.Concat(Enumerable.Range(1, CharsPerLine).Select(x => x % 10)));
                WriteLine("Příliš žluťoučký kůň úpěl ďábelské ódy.");
                WriteLine("PŘÍLIŠ ŽLUŤOUČKÝ KŮŇ ÚPĚL ĎÁBELSKÉ ÓDY.");
                WriteLine(Bold, "Tučné písmo", EndBold);
                PrintAndCut("Zkušební lístek");
            }
        }

        /// <summary>
        /// The test slip with settings not saved yet. Zero line spacing or chars per line keeps
        /// the printer's own.
        /// </summary>
        public void PrintTest(PrinterManufacturer manufacturer, string model, byte chartable, string encoding, byte lineSpacing, int charsPerLine)
        {
            // A temporary printer with the same spooler name prints the slip, so this printer's
            // own settings stay unchanged. Encoding.GetEncoding throws for an encoding name it
            // doesn't know.
            new Printer(Name)
            {
                Manufacturer = manufacturer,
                Model = model ?? "",
                CharacterCodeTable = chartable,
                Encoding = Encoding.GetEncoding(encoding),
                LineSpacing = lineSpacing != 0 ? lineSpacing : LineSpacing,
                CharsPerLine = charsPerLine != 0 ? charsPerLine : CharsPerLine,
            }.PrintTest();
        }

        public bool OpenCashDrawer()
        {
            // Returns false without sending anything when no drawer is set; the command still goes
            // through Send, so the reset comes before it.
            return CashDrawer >= 0 && Send("Pokladní zásuvka", new byte[] { 0x1B, 0x70, (byte)CashDrawer, 25, 250 });
        }

        /// <summary>
        /// Stores a bitmap as the printer's logo (NV bit image 1, FS q), which receipts then print
        /// with FS p. Dark pixels print.
        /// </summary>
        public bool RegisterLogo(string filename)
        {
            try
            {
                using (var bitmap = new Bitmap(filename))
                {
                    // Width and height are counted in bytes of 8 dots, rounded up, and the padding
                    // dots stay blank. For example, a 200×50 bitmap gives width 25 and height 7,
                    // which is 56 dots.
                    int width = (bitmap.Width + 7) / 8, height = (bitmap.Height + 7) / 8;
                    // FS q 1 with the sizes as little-endian 16-bit numbers, followed by the dot
                    // data.
                    var data = new List<byte> { 0x1C, 0x71, 1, (byte)width, (byte)(width >> 8), (byte)height, (byte)(height >> 8) };
                    // Column by column, each column from the top in bytes of 8 dots.
                    for (int x = 0; x < width * 8; x++)
                    {
                        for (int y = 0; y < height * 8; y += 8)
                        {
                            byte dots = 0;
                            for (int bit = 0; bit < 8; bit++)
                            {
                                if (x < bitmap.Width && y + bit < bitmap.Height)
                                {
                                    var color = bitmap.GetPixel(x, y + bit);
                                    // A pixel prints when it is mostly opaque and darker than half
                                    // brightness; bit 0x80 is the top dot of each byte.
                                    if (color.A > 127 && color.GetBrightness() < 0.5f) dots |= (byte)(0x80 >> bit);
                                }
                            }
                            data.Add(dots);
                        }
                    }
                    // This goes straight to Send, without the buffer, so a document being built is
                    // left alone.
                    return Send("Logo", data.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Failures such as a missing or unreadable image file are logged, and false is
                // returned.
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// The logo when it is wanted and uploaded, otherwise the shop's name in big letters.
        /// </summary>
        private void Header(bool logo, bool name = true)
        {
            if (logo && File.Exists(LogoFilename))
            {
                // FS p 1 0 prints the stored image 1 at normal size; it only prints something
                // after RegisterLogo has stored a logo in the printer.
                Raw(0x1C, 0x70, 1, 0);
                WriteLine();
            }
            else if (name && !string.IsNullOrEmpty(Program.Config.Name))
            {
                WriteLine(Bold, Big, Program.Config.Name, Normal, EndBold);
            }
        }

        /// <summary>
        /// Leaves the alignment on Left and ends with a separator, so the items follow
        /// left-aligned.
        /// </summary>
        private void OrderHeader(Order order)
        {
            WriteLine(Bold, Big, "Objednávka " + order.Number, Normal, EndBold);
            if (!string.IsNullOrEmpty(order.TableName)) WriteLine(Big, order.TableName, Normal);
            WriteLine(order.DateTime.ToString("d. M. yyyy HH:mm", Program.Config.Locale));
            Write(Left);
            Separator();
        }

        #endregion

        #region Spooler

        /// <summary>
        /// Sends the bytes to the printer as one raw job, after resetting it (ESC @) and choosing
        /// its code table (ESC t) and line spacing (ESC 3).
        /// </summary>
        private bool Send(string document, byte[] data)
        {
            // ESC @ resets any modes left over from an earlier job; the code table and spacing are
            // set after it because the reset would clear them.
            var job = new byte[] { 0x1B, 0x40, 0x1B, 0x74, CharacterCodeTable, 0x1B, 0x33, LineSpacing }.Concat(data).ToArray();

            try
            {
                IntPtr printer;
                // Name must be the name of a printer installed in Windows; the error code is
                // logged when opening fails.
                if (!OpenPrinter(Name, out printer, IntPtr.Zero))
                {
                    Logger.Log(string.Format("Tiskárnu {0} se nepodařilo otevřít ({1})", Name, Marshal.GetLastWin32Error()));
                    return false;
                }

                var result = false;
                // The RAW data type makes the spooler pass the bytes to the printer as they are,
                // without the driver rendering them.
                if (StartDocPrinter(printer, 1, new DocInfo { Name = document, DataType = "RAW" }))
                {
                    if (StartPagePrinter(printer))
                    {
                        int written;
                        // The job counts as printed only when every byte was written.
                        result = WritePrinter(printer, job, job.Length, out written) && written == job.Length;
                        // The page and the document are ended even after a failed write, so the
                        // spooler job is closed.
                        EndPagePrinter(printer);
                    }
                    EndDocPrinter(printer);
                }
                ClosePrinter(printer);

                if (!result)
                {
                    Logger.Log(string.Format("Tisk {0} @ {1} selhal ({2})", document, Name, Marshal.GetLastWin32Error()));
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return false;
            }
        }

        /// <summary>
        /// The fields follow the order of DOC_INFO_1; OutputFile is left null so the job goes to
        /// the printer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class DocInfo
        {
            public string Name;
            public string OutputFile;
            public string DataType;
        }

        /// <summary>
        /// The ANSI entry points match the CharSet.Ansi marshalling of the printer name and
        /// DocInfo.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool OpenPrinter(string name, out IntPtr printer, IntPtr defaults);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterA", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr printer, int level, [In] DocInfo docInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr printer, byte[] bytes, int count, out int written);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printer);

        #endregion
    }
}
