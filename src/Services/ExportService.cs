/*
 * Builds export files from receipts, statements, products and stock. The invoice XML and the CSV
 * reports are assembled as one string, reading receipt or statement items through the database or
 * repository layer, and are written to disk in a single call at the end. Statement exports share
 * one layout: products by category, uncategorised products, payment methods, a VAT breakdown and
 * the cash register state. The spreadsheet exports pass rows to a SpreadsheetExport inside a using
 * block, and the two public ExportStatementXlsx overloads only gather data for the private one. No
 * state is kept between calls; each method reads Program.Config each time it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SyroFen.CytaVik.Data;
using System.IO;

namespace SyroFen.CytaVik.Services {
    /// <summary>
    /// All members are static. Amount formatting is pinned by a local NumberFormatInfo in each text
    /// export, so the output does not follow the machine's culture.
    /// </summary>
    class ExportService {
        /// <summary>
        /// Writes all receipts as one XML data pack, with one issued-invoice item per receipt. Each
        /// receipt's items are loaded from the database inside the loop, so there is one query per
        /// receipt.
        /// </summary>
        public static void ExportToPohoda(List<Receipt> receipts, string filename) {
            // A new NumberFormatInfo carries culture-independent defaults; only the decimal
            // separator is set, so quantities and prices use a dot, as in 2.5, whatever the system
            // locale is.
            var numberFormat = new System.Globalization.NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ".";

            // The pack id is the current time in ticks, which gives each export a different large
            // integer. The company IC comes from configuration.
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<dat:dataPack id=\"" + DateTime.Now.Ticks + "\" ico=\"" + Program.Config.CompanyIC + "\" application=\"CytaVik\" version=\"2.0\" note=\"\" xmlns:dat=\"http://www.stormware.cz/schema/version_2/data.xsd\" xmlns:inv=\"http://www.stormware.cz/schema/version_2/invoice.xsd\" xmlns:typ=\"http://www.stormware.cz/schema/version_2/type.xsd\">";

            // An empty list still produces a valid empty pack: the opening element followed
            // directly by the closing one.
            foreach (Receipt receipt in receipts) {
                string paymentMethod;

                // Only two payment methods get their own code. Every other value, including any
                // enum member added later, is exported as cash.
                switch (receipt.PaymentMethod) {
                    case PaymentMethod.Card:
                        paymentMethod = "creditcard";
                        break;
                    case PaymentMethod.Invoice:
                        paymentMethod = "draft";
                        break;
                    default:
                        paymentMethod = "cash";
                        break;
                }

                // The receipt number serves both as the pack item id and as the requested invoice
                // number.
                xml += "<dat:dataPackItem id=\"" + receipt.Number + "\" version=\"2.0\"><inv:invoice version=\"2.0\">";
                // Issue, tax, accounting and due dates all take the receipt's date in yyyy-MM-dd
                // form, so the time of day is dropped.
                xml += "<inv:invoiceHeader><inv:invoiceType>issuedInvoice</inv:invoiceType><inv:number><typ:numberRequested>" + receipt.Number + "</typ:numberRequested></inv:number>" +
                    "<inv:symVar /><inv:symConst /><inv:date>" + receipt.DateTime.ToString("yyyy-MM-dd") + " </inv:date>" +
                    "<inv:dateTax>" + receipt.DateTime.ToString("yyyy-MM-dd") + "</inv:dateTax><inv:dateAccounting>" + receipt.DateTime.ToString("yyyy-MM-dd") + "</inv:dateAccounting>" +
                    "<inv:dateDue>" + receipt.DateTime.ToString("yyyy-MM-dd") + "</inv:dateDue>" +
                    "<inv:classificationVAT><typ:classificationVATType>inland</typ:classificationVATType></inv:classificationVAT>" +
                    "<inv:text></inv:text>";
                // The partner block is written only when the customer has a name or an IC. A
                // customer that has only a DIC therefore gets no partner block, and the DIC is not
                // exported either.
                if (receipt.Customer != null) {
                    if ((receipt.Customer.Name != null && receipt.Customer.Name.Length > 0) || (receipt.Customer.IC != null && receipt.Customer.IC.Length > 0)) {
                        xml += "<inv:partnerIdentity><typ:address>";
                        if (receipt.Customer.Name != null && receipt.Customer.Name.Length > 0) {
                            // The name is cut to 32 characters before escaping, so an entity such
                            // as "&amp;" is never split in half; the escaped text may still be
                            // longer than 32 characters.
                            xml += "<typ:name>" + System.Security.SecurityElement.Escape(receipt.Customer.Name.Length > 32 ? receipt.Customer.Name.Substring(0, 32) : receipt.Customer.Name) + "</typ:name>";
                        }
                        if (receipt.Customer.IC != null && receipt.Customer.IC.Length > 0) {
                            xml += "<typ:ico>" + receipt.Customer.IC + "</typ:ico>";
                        }
                        if (receipt.Customer.DIC != null && receipt.Customer.DIC.Length > 0) {
                            xml += "<typ:dic>" + receipt.Customer.DIC + "</typ:dic>";
                        }
                        xml += "</typ:address></inv:partnerIdentity>";
                    }
                }
                // The payment type is the last element of the header, so it comes after the
                // optional partner block.
                xml += "<inv:paymentType><typ:paymentType>" + paymentMethod + "</typ:paymentType></inv:paymentType></inv:invoiceHeader>";
                xml += "<inv:invoiceDetail>";
                // A receipt with no items still gets an empty invoiceDetail element.
                foreach (var item in Database.GetReceiptItems(receipt.Id)) {
                    string vatType;

                    // Rates are bucketed by value: exactly 0 is "none", any rate below 21 (for
                    // example 12 or 15) is "low", and 21 or more is "high".
                    if (item.Tax == 0) {
                        vatType = "none";
                    } else if (item.Tax < 21) {
                        vatType = "low";
                    } else {
                        vatType = "high";
                    }

                    // The item name is XML-escaped. The unit price is the net price, the stored
                    // gross price divided by 1 + rate/100 and left unrounded; for example, 121 at
                    // 21 % gives 100.
                    xml += "<inv:invoiceItem><inv:text>" + System.Security.SecurityElement.Escape(item.Name) + "</inv:text><inv:quantity>" + item.Quantity.ToString(numberFormat) + "</inv:quantity>" +
                        "<inv:rateVAT>" + vatType + "</inv:rateVAT><inv:homeCurrency><typ:unitPrice>" + (item.Price / (1 + item.Tax / 100)).ToString(numberFormat) + "</typ:unitPrice></inv:homeCurrency></inv:invoiceItem>";
                }
                xml += "</inv:invoiceDetail>";
                // Rounding is set to none, so the receiving side takes the item prices exactly as
                // written.
                xml += "<inv:invoiceSummary><inv:roundingDocument>none</inv:roundingDocument></inv:invoiceSummary>";
                xml += "</inv:invoice></dat:dataPackItem>";
            }

            // The XML is written only after every receipt has been processed. If a step throws,
            // this method writes no file and leaves any existing one untouched.
            xml += "</dat:dataPack>";
            File.WriteAllText(filename, xml, Encoding.UTF8);
        }

        /// <summary>
        /// Writes one semicolon-separated row per receipt, with a comma as decimal separator. Each
        /// receipt's items are queried separately to compute its totals.
        /// </summary>
        public static void ExportToCSV(List<Receipt> receipts, string filename) {
            var numberFormat = new System.Globalization.NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ",";

            // The amount columns depend on the VAT-payer setting: three columns (gross, VAT, net)
            // for a payer, one amount column otherwise. The last column holds the payment method.
            string csv = "\uFEFF\r\nČíslo účtenky;Datum a čas;" + (Program.Config.CompanyIsVatPayer ? "Částka vč. DPH;DPH;Částka bez DPH" : "Částka") + ";Placeno\r\n";

            foreach (Receipt receipt in receipts) {
                var items = Database.GetReceiptItems(receipt.Id);
                // The gross total is the unrounded sum of price × quantity; for example, 2 × 10.50
                // plus 1 × 5 gives 26.
                decimal totalWithTax = items.Sum(x => x.Price * x.Quantity);
                // The receipt number is wrapped as ="…", so spreadsheet programs treat it as text
                // and keep leading zeros.
                csv += string.Format("=\"{0}\";{1};{2}", receipt.Number, receipt.DateTime.ToString("yyy-MM-dd HH:mm:ss"), totalWithTax.ToString(numberFormat));
                if (Program.Config.CompanyIsVatPayer) {
                    // The net amount is computed per item and then summed. VAT is gross minus net,
                    // and both are rounded to 2 places only at the end; for example, 121 at 21 %
                    // and 110 at 10 % give a net of 200 and VAT of 31. The gross column stays
                    // unrounded, so VAT plus net can differ from it by a cent.
                    decimal totalWithoutTax = items.Sum(x => (x.Price * x.Quantity) / (1 + (x.Tax / 100)));
                    csv += string.Format(";{0};{1}", Math.Round(totalWithTax - totalWithoutTax, 2).ToString(numberFormat), Math.Round(totalWithoutTax, 2).ToString(numberFormat));
                }
                // Every row, including the last, ends with CRLF.
                csv += string.Format(";{0}\r\n", Database.PaymentMethodToString(receipt.PaymentMethod));
            }

            File.WriteAllText(filename, csv, Encoding.UTF8);
        }

        /// <summary>
        /// Builds the statement report for one statement id. Items, cash movements and balances all
        /// come from Database calls keyed by that id.
        /// </summary>
        public static void ExportStatement(int id, string filename) {
            var numberFormat = new System.Globalization.NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ",";

            DateTime dateTime = Database.GetStatementDateTime(id);
            List<Data.Statements.Item> items = Database.GetStatementItems(id);
            List<CashRegisterMovement> cashRegisterMovements = Database.GetCashRegisterStatementMovements(id);

            // The dictionary stays null unless currencies are enabled. Null later means: no
            // exchange gain/loss row, and the final balance is the plain cash balance.
            Dictionary<CurrencyCode, decimal> cashRegisterBalancesByCurrency = null;
            if (Program.Config.Currencies) {
                cashRegisterBalancesByCurrency = Database.GetCashRegisterCurrenciesBalance(id);
            }

            // Category names in the order GetCategories(0) returns them. Each one gets a section
            // even if nothing in it was sold, and items whose category name is not in this list go
            // to the "Nezařazeno" section.
            List<string> categories = new List<string>();
            foreach (Category category in Database.GetCategories(0)) {
                categories.Add(category.Name);
            }

            // Assigns letters from 'A' (char 65) to the distinct rates in ascending order; for
            // example, rates 0, 12 and 21 get A, B and C.
            Dictionary<decimal, char> taxLetters = new Dictionary<decimal, char>();
            foreach (var o in items.GroupBy(x => x.Tax).OrderBy(x => x.Key)) {
                taxLetters.Add(o.Key, Convert.ToChar(65 + taxLetters.Count));
            }

            string csv = "\uFEFF\r\n";
            // The statement date is printed in the long date format of the configured locale.
            csv += dateTime.ToString("D", Program.Config.Locale) + "\r\n";
            string cashier = Database.GetStatementUsername(id);
            string refer = Database.GetStatementReferUsername(id);
            // The handover line appears only when both user names are non-empty. A null name makes
            // `?.Length > 0` false, so null is treated like an empty name.
            if ((cashier?.Length > 0) && (refer?.Length > 0)) {
                csv += "\r\npředávající " + cashier + ", přebírající " + refer;
            }
            csv += "\r\n";

            // Výpis produktů 
            foreach (var category in categories) {
                // Items are grouped by name, unit and rate, so one product sold at two rates gives
                // two rows. Count is the number of item lines, not the quantity; rows are ordered
                // by it descending. Price is the summed gross of quantity × price.
                var productsInCategory = items.Where(item => item.CategoryName == category).GroupBy(item => new { item.Name, item.Unit, item.Tax }).Select(group => new { group.Key, Count = group.Count(), Quantity = group.Sum(x => x.Quantity), Price = group.Sum(x => (x.Quantity * x.Price)) }).OrderByDescending(o => o.Count).ToList();
                // The category heading and the column header are written even for an empty
                // category; that category then gets the "Žádné položky" line.
                csv += "\r\n" + StringExtensions.EscapeCSV(category, ";") + "\r\nMnožství;Jedn.;Položka;DPH %;Základ bez DPH;DPH;Celkem s DPH\r\n";

                if (productsInCategory.Count() > 0) {
                    foreach (var item in productsInCategory) {
                        // Columns are quantity, unit ("ks" when the unit is an empty string),
                        // name, rate, base, VAT and gross. The base is rounded, while VAT is taken
                        // from the unrounded base; for example, gross 100 at 21 % gives base
                        // 82.64, VAT 17.36 and total 100. Math.Round uses banker's rounding, so
                        // 0.125 becomes 0.12.
                        csv += String.Format("{0};{1};{2};{3};{4};{5};{6}\r\n", item.Quantity.ToString(numberFormat), item.Key.Unit == "" ? "ks" : StringExtensions.EscapeCSV(item.Key.Unit, ";"), StringExtensions.EscapeCSV(item.Key.Name, ";"), item.Key.Tax.ToString(numberFormat), Math.Round(item.Price / (1 + (item.Key.Tax / 100)), 2).ToString(numberFormat), Math.Round(item.Price - (item.Price / (1 + (item.Key.Tax / 100))), 2).ToString(numberFormat), Math.Round(item.Price, 2).ToString(numberFormat));
                    }
                } else {
                    csv += "Žádné položky\r\n";
                }
            }

            // These are items whose category name does not match any listed category, such as a
            // null name or a name no longer in the list. Unlike the categories, this section is
            // written only when it has rows.
            var it = items.Where(item => !categories.Contains(item.CategoryName)).GroupBy(item => new { item.Name, item.Unit, item.Tax }).Select(group => new { group.Key, Count = group.Count(), Quantity = group.Sum(x => x.Quantity), Price = group.Sum(x => (x.Quantity * x.Price)) }).OrderByDescending(o => o.Count).ToList();
            if (it.Count() > 0) {
                csv += "\r\nNezařazeno\r\nMnožství;Jedn.;Položka;DPH %;Základ bez DPH;DPH;Celkem s DPH\r\n";
                foreach (var item in it) {
                    csv += String.Format("{0};{1};{2};{3};{4};{5};{6}\r\n", item.Quantity.ToString(numberFormat), item.Key.Unit == "" ? "ks" : StringExtensions.EscapeCSV(item.Key.Unit, ";"), StringExtensions.EscapeCSV(item.Key.Name, ";"), item.Key.Tax.ToString(numberFormat), Math.Round(item.Price / (1 + (item.Key.Tax / 100)), 2).ToString(numberFormat), Math.Round(item.Price - (item.Price / (1 + (item.Key.Tax / 100))), 2).ToString(numberFormat), Math.Round(item.Price, 2).ToString(numberFormat));
                }
            }

            csv += "\r\n\r\nPlatební metody\r\nPočet;Platební metoda;Celkem s DPH;DPH\r\n";

            int paymentMethods = 0;
            // Payment methods are ordered by key. The count is the number of distinct receipt
            // numbers among the method's items, so a receipt with five lines counts once. The
            // gross is rounded to 2 places after summing.
            foreach (var paymentMethod in items.GroupBy(item => item.PaymentMethod).OrderBy(o => o.Key)) {
                paymentMethods++;
                var its = items.Where(item => item.PaymentMethod == paymentMethod.Key).ToList();
                csv += its.GroupBy(x => x.ReceiptNo).Count() + ";" + StringExtensions.EscapeCSV(paymentMethod.Key, ";") + ";" + Math.Round(its.Sum(x => x.Quantity * x.Price), 2).ToString(numberFormat) + "\r\n";

                foreach (var tax in its.GroupBy(item => item.Tax).OrderBy(o => o.Key)) {
                    // Sub-rows for each rate carry only the VAT amount, in the fourth column,
                    // leaving the total column empty. The VAT is summed per item as gross minus
                    // gross/(1 + rate/100) and then rounded.
                    csv += ";DPH " + tax.Key.ToString(numberFormat) + " %;;" + Math.Round(its.Where(item => item.Tax == tax.Key).Sum(x => (x.Quantity * x.Price) - (x.Quantity * x.Price) / (1 + (x.Tax / 100))), 2).ToString(numberFormat) + "\r\n";
                }
            }

            // Both loops run over the same items, so with no items there is no payment method and
            // the VAT section heading is left out. The rate loop below then adds nothing.
            if (paymentMethods > 0) {
                csv += "\r\n\r\nRozpis DPH\r\nDPH %;Částka\r\n";
            }
            foreach (var tax in items.GroupBy(item => item.Tax).OrderBy(o => o.Key)) {
                csv += tax.Key.ToString(numberFormat) + ";" + Math.Round(items.Where(item => item.Tax == tax.Key).Sum(x => (x.Quantity * x.Price) - (x.Quantity * x.Price) / (1 + (x.Tax / 100))), 2).ToString(numberFormat) + "\r\n";
            }

            // Movements are split by sign, and a zero amount counts as a deposit.
            var dep = cashRegisterMovements.Where(x => x.Amount >= 0).ToList();
            var w = cashRegisterMovements.Where(x => x.Amount < 0).ToList();
            decimal balance = Database.GetCashRegisterBalance(id);

            csv += "\r\n\r\nStav kasy\r\nPopis;Celkem s DPH\r\n";
            // With no deposits the heading row itself shows 0. Otherwise the heading has an empty
            // amount and each deposit follows on its own row, with line breaks in its note
            // replaced by spaces.
            csv += "Vklady do kasy;" + (dep.Count == 0 ? 0.ToString(numberFormat) : "") + "\r\n";
            foreach (CashRegisterMovement movement in dep) {
                csv += StringExtensions.EscapeCSV(movement.Note.Replace("\n", " "), ";") + ";" + Math.Round(movement.Amount, 2).ToString(numberFormat) + "\r\n";
            }
            // Withdrawals are listed with their stored negative amounts.
            csv += "Výběry z kasy;" + (w.Count == 0 ? 0.ToString(numberFormat) : "") + "\r\n";
            foreach (CashRegisterMovement movement in w) {
                csv += StringExtensions.EscapeCSV(movement.Note.Replace("\n", " "), ";") + ";" + Math.Round(movement.Amount, 2).ToString(numberFormat) + "\r\n";
            }
            csv += "Tržba v hotovosti;" + Math.Round(balance, 2).ToString(numberFormat) + "\r\n";
            if (cashRegisterBalancesByCurrency != null) {
                // The exchange gain or loss is the cash balance minus the gross of all items,
                // whatever the payment method; for example, a balance of 1 005 against items of 1
                // 000 shows 5.
                csv += " - z toho kurzový zisk/ztráta;" + Math.Round(balance - items.Sum(x => x.Quantity * x.Price), 2).ToString(numberFormat) + "\r\n";
            }
            // When currency balances exist and include CZK, the final balance is the CZK balance;
            // otherwise it is the plain cash balance.
            csv += "KONEČNÝ ZŮSTATEK V KASE;" + (cashRegisterBalancesByCurrency == null || !cashRegisterBalancesByCurrency.ContainsKey(CurrencyCode.CZK) ? Math.Round(balance, 2).ToString(numberFormat) : Math.Round(cashRegisterBalancesByCurrency[CurrencyCode.CZK], 2).ToString(numberFormat)) + "\r\n";
            if (cashRegisterBalancesByCurrency != null) {
                // Every other currency gets a row with an empty label and only its rounded
                // balance, in the dictionary's enumeration order.
                foreach (var currencyBalance in cashRegisterBalancesByCurrency) {
                    if (currencyBalance.Key != CurrencyCode.CZK) {
                        csv += ";" + Math.Round(currencyBalance.Value, 2).ToString(numberFormat) + "\r\n";
                    }
                }
            }

            File.WriteAllText(filename, csv, Encoding.UTF8);
        }

        /// <summary>
        /// Same report as the id-based overload, but over a date range of grouped statements
        /// through the repositories. The first line is the period name, and there is no handover
        /// line.
        /// </summary>
        public static void ExportStatement(GroupedStatements statements, string filename) {
            var numberFormat = new System.Globalization.NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ",";

            // Start and End of the range are passed unchanged to every repository query, so all
            // sections cover the same period.
            var items = Repositories.StatementRepository.GetAllItems(statements.DateRange.Start, statements.DateRange.End);
            var cashRegisterMovements = Repositories.CashRegisterRepository.GetAllDepositsAndWithdrawals(statements.DateRange.Start, statements.DateRange.End);

            Dictionary<CurrencyCode, decimal> cashRegisterBalancesByCurrency = null;
            if (Program.Config.Currencies) {
                cashRegisterBalancesByCurrency = Repositories.CashRegisterRepository.GetCurrenciesBalance(statements.DateRange.Start, statements.DateRange.End);
            }

            List<string> categories = new List<string>();
            foreach (Category category in Database.GetCategories(0)) {
                categories.Add(category.Name);
            }

            Dictionary<decimal, char> taxLetters = new Dictionary<decimal, char>();
            foreach (var o in items.GroupBy(x => x.Tax).OrderBy(x => x.Key)) {
                taxLetters.Add(o.Key, Convert.ToChar(65 + taxLetters.Count));
            }

            // Only day and month intervals get a name. For any other interval periodName stays
            // empty, so the report's first text line is blank.
            string periodName = String.Empty;
            switch (statements.Interval) {
                case StatementInterval.Day:
                    periodName = statements.DateRange.Start.ToString("d. MMMM yyyy", Program.Config.Locale);
                    break;
                case StatementInterval.Month:
                    periodName = statements.DateRange.Start.ToString("MMMM yyyy", Program.Config.Locale);
                    break;
            }
            
            string csv = "\uFEFF\r\n";
            csv += periodName + "\r\n";

            // Výpis produktů 
            foreach (var category in categories) {
                // Grouping, ordering and columns are the same as in the id-based report: rows per
                // name, unit and rate, most item lines first.
                var productsInCategory = items.Where(item => item.CategoryName == category).GroupBy(item => new { item.Name, item.Unit, item.Tax }).Select(group => new { group.Key, Count = group.Count(), Quantity = group.Sum(x => x.Quantity), Price = group.Sum(x => (x.Quantity * x.Price)) }).OrderByDescending(o => o.Count).ToList();
                csv += "\r\n" + StringExtensions.EscapeCSV(category, ";") + "\r\nMnožství;Jedn.;Položka;DPH %;Základ bez DPH;DPH;Celkem s DPH\r\n";
                if (productsInCategory.Count() > 0) {
                    foreach (var item in productsInCategory) {
                        csv += String.Format("{0};{1};{2};{3};{4};{5};{6}\r\n", item.Quantity.ToString(numberFormat), item.Key.Unit == "" ? "ks" : StringExtensions.EscapeCSV(item.Key.Unit, ";"), StringExtensions.EscapeCSV(item.Key.Name, ";"), item.Key.Tax.ToString(numberFormat), Math.Round(item.Price / (1 + (item.Key.Tax / 100)), 2).ToString(numberFormat), Math.Round(item.Price - (item.Price / (1 + (item.Key.Tax / 100))), 2).ToString(numberFormat), Math.Round(item.Price, 2).ToString(numberFormat));
                    }
                } else {
                    csv += "Žádné položky\r\n";
                }
            }

            // Items outside the listed categories are written only when there are any.
            var it = items.Where(item => !categories.Contains(item.CategoryName)).GroupBy(item => new { item.Name, item.Unit, item.Tax }).Select(group => new { group.Key, Count = group.Count(), Quantity = group.Sum(x => x.Quantity), Price = group.Sum(x => (x.Quantity * x.Price)) }).OrderByDescending(o => o.Count).ToList();
            if (it.Count() > 0) {
                csv += "\r\nNezařazeno\r\nMnožství;Jedn.;Položka;DPH %;Základ bez DPH;DPH;Celkem s DPH\r\n";
                foreach (var item in it) {
                    csv += String.Format("{0};{1};{2};{3};{4};{5};{6}\r\n", item.Quantity.ToString(numberFormat), item.Key.Unit == "" ? "ks" : StringExtensions.EscapeCSV(item.Key.Unit, ";"), StringExtensions.EscapeCSV(item.Key.Name, ";"), item.Key.Tax.ToString(numberFormat), Math.Round(item.Price / (1 + (item.Key.Tax / 100)), 2).ToString(numberFormat), Math.Round(item.Price - (item.Price / (1 + (item.Key.Tax / 100))), 2).ToString(numberFormat), Math.Round(item.Price, 2).ToString(numberFormat));
                }
            }

            csv += "\r\n\r\nPlatební metody\r\nPočet;Platební metoda;Celkem s DPH;DPH\r\n";

            int paymentMethods = 0;
            // Per payment method: distinct receipt count, rounded gross, then one VAT line per
            // rate.
            foreach (var paymentMethod in items.GroupBy(item => item.PaymentMethod).OrderBy(o => o.Key)) {
                paymentMethods++;
                var its = items.Where(item => item.PaymentMethod == paymentMethod.Key).ToList();
                csv += its.GroupBy(x => x.ReceiptNo).Count() + ";" + StringExtensions.EscapeCSV(paymentMethod.Key, ";") + ";" + Math.Round(its.Sum(x => x.Quantity * x.Price), 2).ToString(numberFormat) + "\r\n";

                foreach (var tax in its.GroupBy(item => item.Tax).OrderBy(o => o.Key)) {
                    csv += ";DPH " + tax.Key.ToString(numberFormat) + " %;;" + Math.Round(its.Where(item => item.Tax == tax.Key).Sum(x => (x.Quantity * x.Price) - (x.Quantity * x.Price) / (1 + (x.Tax / 100))), 2).ToString(numberFormat) + "\r\n";
                }
            }

            // The VAT heading depends on there being at least one payment method group, which is
            // the same as there being any items.
            if (paymentMethods > 0) {
                csv += "\r\n\r\nRozpis DPH\r\nDPH %;Částka\r\n";
            }
            foreach (var tax in items.GroupBy(item => item.Tax).OrderBy(o => o.Key)) {
                csv += tax.Key.ToString(numberFormat) + ";" + Math.Round(items.Where(item => item.Tax == tax.Key).Sum(x => (x.Quantity * x.Price) - (x.Quantity * x.Price) / (1 + (x.Tax / 100))), 2).ToString(numberFormat) + "\r\n";
            }

            var dep = cashRegisterMovements.Where(x => x.Amount >= 0).ToList();
            var w = cashRegisterMovements.Where(x => x.Amount < 0).ToList();
            // The balance covers the same range as the items. With currencies enabled, the
            // difference between it and the item gross is printed as the exchange gain or loss.
            decimal balance = Repositories.CashRegisterRepository.GetBalance(statements.DateRange.Start, statements.DateRange.End);

            csv += "\r\n\r\nStav kasy\r\nPopis;Celkem s DPH\r\n";
            csv += "Vklady do kasy;" + (dep.Count == 0 ? 0.ToString(numberFormat) : "") + "\r\n";
            foreach (CashRegisterMovement movement in dep) {
                csv += StringExtensions.EscapeCSV(movement.Note.Replace("\n", " "), ";") + ";" + Math.Round(movement.Amount, 2).ToString(numberFormat) + "\r\n";
            }
            csv += "Výběry z kasy;" + (w.Count == 0 ? 0.ToString(numberFormat) : "") + "\r\n";
            foreach (CashRegisterMovement movement in w) {
                csv += StringExtensions.EscapeCSV(movement.Note.Replace("\n", " "), ";") + ";" + Math.Round(movement.Amount, 2).ToString(numberFormat) + "\r\n";
            }
            csv += "Tržba v hotovosti;" + Math.Round(balance, 2).ToString(numberFormat) + "\r\n";
            if (cashRegisterBalancesByCurrency != null) {
                csv += " - z toho kurzový zisk/ztráta;" + Math.Round(balance - items.Sum(x => x.Quantity * x.Price), 2).ToString(numberFormat) + "\r\n";
            }
            // The CZK balance replaces the plain balance only when the currency dictionary exists
            // and has a CZK entry.
            csv += "KONEČNÝ ZŮSTATEK V KASE;" + (cashRegisterBalancesByCurrency == null || !cashRegisterBalancesByCurrency.ContainsKey(CurrencyCode.CZK) ? Math.Round(balance, 2).ToString(numberFormat) : Math.Round(cashRegisterBalancesByCurrency[CurrencyCode.CZK], 2).ToString(numberFormat)) + "\r\n";
            if (cashRegisterBalancesByCurrency != null) {
                foreach (var currencyBalance in cashRegisterBalancesByCurrency) {
                    if (currencyBalance.Key != CurrencyCode.CZK) {
                        csv += ";" + Math.Round(currencyBalance.Value, 2).ToString(numberFormat) + "\r\n";
                    }
                }
            }

            File.WriteAllText(filename, csv, Encoding.UTF8);
        }

        /// <summary>
        /// Writes a product × day matrix. Each day takes two columns, quantity and gross, and each
        /// product name takes one row.
        /// </summary>
        public static void ExportStatementDaily(GroupedStatements statements, string filename) {
            var numberFormat = new System.Globalization.NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ",";

            var items = Repositories.StatementRepository.GetAllItems(statements.DateRange.Start, statements.DateRange.End);

            // As in the other range reports, intervals other than day and month leave the period
            // name empty.
            string periodName = String.Empty;

            switch (statements.Interval) {
                case StatementInterval.Day:
                    periodName = statements.DateRange.Start.ToString("d. MMMM yyyy", Program.Config.Locale);
                    break;
                case StatementInterval.Month:
                    periodName = statements.DateRange.Start.ToString("MMMM yyyy", Program.Config.Locale);
                    break;
            }

            var csv = "\uFEFF\r\n";
            csv += periodName + "\r\n\r\nProdukt / datum / množství a celková cena s DPH";
            // Days run from Start while they are before End, so End is exclusive when it is at
            // midnight; a range from midnight to the next midnight gives one day. Day headers use
            // the current culture's formatting.
            for (DateTime day = statements.DateRange.Start; day < statements.DateRange.End; day = day.AddDays(1)) {
                csv += ";;" + day.ToString("d. M. yyyy");
            }

            // Items are grouped by name alone, so sales of one name with different units or rates
            // share a row. Rows are sorted by name.
            var productsInStatements = items.GroupBy(item => new { item.Name }).Select(group => group.Key).OrderBy(o => o.Name).ToList();

            // With no items, only the period line and the day headers are written.
            if (productsInStatements.Count() > 0) {
                foreach (var group in productsInStatements) {
                    csv += "\r\n" + StringExtensions.EscapeCSV(group.Name, ";");
                    for (DateTime day = statements.DateRange.Start; day < statements.DateRange.End; day = day.AddDays(1)) {
                        // Every cell rescans all items, filtering by name and by the item's
                        // calendar date.
                        List<Data.Statements.Item> itemsInDay = items.Where(item => item.Name == group.Name).Where(item => item.DateTime.Date == day.Date).ToList();

                        // The quantity is rounded to 2 places, but the gross is rounded to a whole
                        // number; for example, 2 × 12.75 = 25.50 becomes 26 under banker's
                        // rounding.
                        csv += ";" + Math.Round(itemsInDay.Sum(x => x.Quantity), 2).ToString(numberFormat) +
                            ";" + Math.Round(itemsInDay.Sum(x => x.Quantity * x.Price)).ToString(numberFormat);
                    }
                }
            }

            File.WriteAllText(filename, csv, Encoding.UTF8);
        }

        /// <summary>
        /// Writes one sheet row per product after a header row. The price heading depends on the
        /// VAT-payer setting, and it drops "Kč" when integerPrices is set.
        /// </summary>
        public static void ExportProducts(List<Product> products,string fileName, bool integerPrices = false) {
            using (var export = new SpreadsheetExport(fileName, "Produkty")) {
                export.AddRow("Název", "Jednotka mn.", integerPrices ? Program.Config.CompanyIsVatPayer ? "Cena vč. DPH" : "Cena" : Program.Config.CompanyIsVatPayer ? "Cena vč. DPH Kč" : "Cena Kč", "DPH %", "Čárový kód", "Kategorie");
                
                foreach (Product product in products) {
                    // With integerPrices, the price is multiplied by 100 and cast to int, which
                    // truncates toward zero; for example, 12.345 becomes 1234. Barcodes are joined
                    // with ", ", or left empty when null. A product without a category passes a
                    // null category name.
                    export.AddRow(product.Name, product.Unit, integerPrices ? (int)(product.Price *100): product.Price, product.Tax, product.BarCodes != null ? String.Join(", ", product.BarCodes) : "", product.Category?.Name);
                }
            }
        }

        public static void ExportProducts__Norlevan(string fileName) {
            // Column widths for the four output columns. Min and Max are 1-based column indexes,
            // and each entry covers a single column.
            var columns = new DocumentFormat.OpenXml.Spreadsheet.Columns(
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 1,
                        Max = 1,
                        Width = 20,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 2,
                        Max = 2,
                        Width = 45,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 3,
                        Max = 3,
                        Width = 20,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 4,
                        Max = 4,
                        Width = 20,
                        CustomWidth = true
                    });

            using (var _spreadsheetBuilder = new SpreadsheetExport(fileName, "Zásoby", columns)) {
                _spreadsheetBuilder.AddRow("Katalog", "Název", "Cena", "Aktuální množství");
                // Each tuple from the repository is written in order under the four headings.
                foreach (var items in Repositories.ProductRepository.GetAll_BarCode_Name_Price_Quantity()) {
                    _spreadsheetBuilder.AddRow(items.Item1, items.Item2, items.Item3, items.Item4);
                }
            }
        }

        /// <summary>
        /// Writes the stock sheet with seven columns. Headings for the price columns vary with the
        /// VAT-payer setting.
        /// </summary>
        public static void ExportStock(string fileName) {
            var columns = new DocumentFormat.OpenXml.Spreadsheet.Columns(
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 1,
                        Max = 1,
                        Width = 45,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 2,
                        Max = 2,
                        Width = 15,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 3,
                        Max = 3,
                        Width = 15,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 4,
                        Max = 4,
                        Width = 20,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 5,
                        Max = 5,
                        Width = 20,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 6,
                        Max = 6,
                        Width = 15,
                        CustomWidth = true
                    },
                    new DocumentFormat.OpenXml.Spreadsheet.Column() {
                        Min = 7,
                        Max = 7,
                        Width = 20,
                        CustomWidth = true
                    }
                );

            using (var _spreadsheetBuilder = new SpreadsheetExport(fileName, "Zásoby", columns)) {
                _spreadsheetBuilder.AddRow("Název", "Aktuální množství", "Jednotka mn.", Program.Config.CompanyIsVatPayer ? "Nák. cena bez DPH Kč" : "Nák. cena Kč", Program.Config.CompanyIsVatPayer ? "Cena produktu vč. DPH Kč" : "Cena produktu Kč", "DPH produktu %", Program.Config.CompanyIsVatPayer ? "Cena celkem vč. DPH Kč" : "Cena celkem Kč");
                foreach (var items in Repositories.StockItemRepository.GetAll_Name_Quantity_Unit_Price_ProductPrice_ProductTax()) {
                    // The last column is quantity × product price (Item2 × Item5); for example, 3
                    // × 25 gives 75. When the product price is null, null is passed instead of a
                    // total.
                    _spreadsheetBuilder.AddRow(items.Item1, items.Item2, items.Item3, items.Item4, items.Item5, items.Item6, items.Item5 != null ? (decimal?)(items.Item2 * items.Item5.GetValueOrDefault()) : null);
                }
            }
        }

        /// <summary>
        /// Gathers one statement's data by id and hands it to the shared spreadsheet writer. The
        /// title is the statement date in the locale's long date format.
        /// </summary>
        public static void ExportStatementXlsx(int id, string filename) {
            ExportStatementXlsx(Database.GetStatementDateTime(id).ToString("D", Program.Config.Locale), Database.GetStatementItems(id), Database.GetCashRegisterStatementMovements(id), Database.GetCashRegisterBalance(id), Program.Config.Currencies ? Database.GetCashRegisterCurrenciesBalance(id) : null, filename);
        }

        public static void ExportStatementXlsx(GroupedStatements statements, string filename) {
            DateTime from = statements.DateRange.Start, to = statements.DateRange.End;
            // The title is the month name for monthly statements and the full date for daily ones.
            // For any other interval it is a "from – to" range in the current culture's short
            // numeric format.
            string title = statements.Interval == StatementInterval.Month ? from.ToString("MMMM yyyy", Program.Config.Locale) :
                statements.Interval == StatementInterval.Day ? from.ToString("d. MMMM yyyy", Program.Config.Locale) : from.ToString("d. M. yyyy") + " – " + to.ToString("d. M. yyyy");
            // Currency balances are loaded only when currencies are enabled. Otherwise null is
            // passed, and the final balance falls back to the cash balance.
            ExportStatementXlsx(title, Repositories.StatementRepository.GetAllItems(from, to), Repositories.CashRegisterRepository.GetAllDepositsAndWithdrawals(from, to), Repositories.CashRegisterRepository.GetBalance(from, to), Program.Config.Currencies ? Repositories.CashRegisterRepository.GetCurrenciesBalance(from, to) : null, filename);
        }

        /// <summary>
        /// The statement CSV as a spreadsheet, with amounts as numbers: items sold by category,
        /// payment methods, VAT and the cash register. Base and VAT are rounded separately from the
        /// gross total, as in the CSV.
        /// </summary>
        private static void ExportStatementXlsx(string title, List<Data.Statements.Item> items, List<CashRegisterMovement> movements, decimal balance, Dictionary<CurrencyCode, decimal> balances, string filename) {
            using (var export = new SpreadsheetExport(filename, "Uzávěrka")) {
                export.AddRow(new object[] { title });
                // Unlike the CSV, sections come from the items' own category names, in order of
                // first appearance. Empty categories get no section, and a null or empty name is
                // grouped under "Nezařazeno".
                foreach (var category in items.GroupBy(x => string.IsNullOrEmpty(x.CategoryName) ? "Nezařazeno" : x.CategoryName)) {
                    export.AddEmptyRow();
                    export.AddRow(new object[] { category.Key });
                    export.AddRow(new object[] { "Množství", "Jedn.", "Položka", "DPH %", "Základ bez DPH", "DPH", "Celkem s DPH" });
                    foreach (var product in category.GroupBy(x => new { x.Name, x.Unit, x.Tax }).OrderByDescending(x => x.Count())) {
                        decimal price = product.Sum(x => x.Quantity * x.Price);
                        // Cells receive numbers rather than formatted text: base rounded, VAT from
                        // the unrounded base, and gross, as in the CSV rows.
                        export.AddRow(new object[] { product.Sum(x => x.Quantity), product.Key.Unit == "" ? "ks" : product.Key.Unit, product.Key.Name, product.Key.Tax, Math.Round(price / (1 + product.Key.Tax / 100), 2), Math.Round(price - price / (1 + product.Key.Tax / 100), 2), Math.Round(price, 2) });
                    }
                }

                export.AddEmptyRow();
                export.AddRow(new object[] { "Platební metody" });
                export.AddRow(new object[] { "Počet", "Platební metoda", "Celkem s DPH" });
                // Payment methods show the distinct receipt count and the rounded gross, with no
                // per-rate VAT sub-rows.
                foreach (var paymentMethod in items.GroupBy(x => x.PaymentMethod).OrderBy(x => x.Key)) {
                    export.AddRow(new object[] { paymentMethod.GroupBy(x => x.ReceiptNo).Count(), paymentMethod.Key, Math.Round(paymentMethod.Sum(x => x.Quantity * x.Price), 2) });
                }

                export.AddEmptyRow();
                export.AddRow(new object[] { "Rozpis DPH" });
                export.AddRow(new object[] { "DPH %", "Částka" });
                foreach (var tax in items.GroupBy(x => x.Tax).OrderBy(x => x.Key)) {
                    // Multiplication and division run left to right, so each term is the gross
                    // minus gross/(1 + rate/100). The sum is rounded once per rate.
                    export.AddRow(new object[] { tax.Key, Math.Round(tax.Sum(x => x.Quantity * x.Price - x.Quantity * x.Price / (1 + x.Tax / 100)), 2) });
                }

                export.AddEmptyRow();
                export.AddRow(new object[] { "Stav kasy" });
                // Deposits and withdrawals share one list in their given order, labelled by sign;
                // zero counts as a deposit. There is no exchange gain/loss row here.
                foreach (var movement in movements) {
                    export.AddRow(new object[] { (movement.Amount >= 0 ? "Vklad: " : "Výběr: ") + movement.Note, Math.Round(movement.Amount, 2) });
                }
                export.AddRow(new object[] { "Tržba v hotovosti", Math.Round(balance, 2) });
                // With currencies, the final balance is the CZK one and the other currencies follow.
                export.AddRow(new object[] { "KONEČNÝ ZŮSTATEK V KASE", Math.Round(balances != null && balances.ContainsKey(CurrencyCode.CZK) ? balances[CurrencyCode.CZK] : balance, 2) });
                if (balances != null) {
                    foreach (var currencyBalance in balances.Where(x => x.Key != CurrencyCode.CZK)) {
                        // Each remaining currency is labelled with its enum name, unlike the CSV,
                        // which leaves the label empty.
                        export.AddRow(new object[] { currencyBalance.Key.ToString(), Math.Round(currencyBalance.Value, 2) });
                    }
                }
            }
        }
    }
}
