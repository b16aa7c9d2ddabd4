/*
 * Shows the cash register's closing statements in a settings tab: a filter column picks a date
 * range and a grouping, a list shows one row per statement or per day or month, and a panel to the
 * right breaks the selected row down in detail. The constructor limits the range from the user's
 * restriction and then calls Reload. Every filter handler first updates the shared fields
 * _filterFrom, _filterTo and _interval and then calls Reload. Reload refills the list and selects
 * a row, which raises StatementsListView_SelectedIndexChanged to rebuild the detail panel. The
 * print, mail and export buttons act on the same selection through SelectedStatement and
 * SelectedGroupedStatements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Data.Statements;
using SyroFen.CytaVik.Extensions;
using SyroFen.CytaVik.Properties;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.UI.Settings.Controls;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
    [DesignerCategory("Designer")]
    public class StatementsTab : BaseTab
    {
        /// <summary>
        /// The user whose Restriction, DaysLimit and StatementsLimit set the allowed range. It is
        /// also passed to every repository query in Reload.
        /// </summary>
        private User _user;
        /// <summary>
        /// Reload rewrites this on every call, choosing a format with or without the year. The
        /// detail panel does not read it; it uses its own formats.
        /// </summary>
        private string _dateFormat;

        /// <summary>
        /// Starts 30 days back. FixedDateRangeRadioButton_CheckedChanged reaches the same start by
        /// its default of 31 days back from tomorrow. The constructor can move it for restricted
        /// users.
        /// </summary>
        private DateTime _filterFrom = DateTime.Today.AddDays(-30);
        /// <summary>
        /// Today's midnight plus one day. Any statement taken during today has a time past
        /// DateTime.Today, so a bound of Today itself would leave today out.
        /// </summary>
        private DateTime _filterTo = DateTime.Today.AddDays(1);
        /// <summary>
        /// Written only by the three interval radio handlers. Reload branches on it: Custom lists
        /// single statements, while Day and Month list GroupedStatements.
        /// </summary>
        private StatementInterval _interval;

        /// <summary>
        /// The designer's component container, released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// MultiSelect is off, so at most one row is selected. Its Tag is a Statement only when the
        /// list was filled in Custom mode; otherwise the `as` cast gives null.
        /// </summary>
        protected Statement SelectedStatement
        {
            get
            {
                return StatementsListView.SelectedItems.Count > 0 ?
                    StatementsListView.SelectedItems[0].Tag as Statement : null;
            }
        }

        /// <summary>
        /// The counterpart of SelectedStatement. It is non-null only when Reload filled the list in
        /// Day or Month mode, so at most one of the two properties is non-null at a time.
        /// </summary>
        protected GroupedStatements SelectedGroupedStatements
        {
            get
            {
                return StatementsListView.SelectedItems.Count > 0 ?
                    StatementsListView.SelectedItems[0].Tag as GroupedStatements : null;
            }
        }

        /// <summary>
        /// The designer wires the event handlers after setting each radio button's initial Checked
        /// state, so construction raises no CheckedChanged. The explicit Reload at the end is what
        /// fills the list the first time.
        /// </summary>
        public StatementsTab(AdministrationForm form, User user) : base(form)
        {
            InitializeComponent();

            _user = user;

            // Only the Days and Statements restrictions change the filter UI. Any other
            // restriction keeps the designer's 30-day defaults.
            switch (_user.Restriction)
            {
                case User.RestrictionType.Days:
                    // A negative DaysLimit skips the block, leaving the default range and an
                    // enabled custom panel.
                    if (_user.DaysLimit >= 0)
                    {
                        var text = "";
                        if (_user.DaysLimit == 0)
                        {
                            text = "Dnes";
                        }
                        else if (_user.DaysLimit == 1)
                        {
                            text = "Dnes a včera";
                        }
                        else if (_user.DaysLimit == 2 || _user.DaysLimit == 3)
                        {
                            // The label counts today as well, hence the +1. DaysLimit 2 gives
                            // "Poslední 3 dny" and DaysLimit 3 gives "Poslední 4 dny"; Czech uses
                            // this plural form for 2 to 4.
                            text = string.Format("Poslední {0} dny", _user.DaysLimit + 1);
                        }
                        else
                        {
                            // From DaysLimit 4 upward the label switches to the other Czech plural
                            // form: DaysLimit 4 gives "Posledních 5 dní".
                            text = string.Format("Posledních {0} dní", _user.DaysLimit + 1);
                        }
                        FixedDateRangeRadioButton.Text = text;
                        // A limit of 0 maps to the Today preset. Every other limit uses Custom,
                        // with the range taken from the fields here.
                        FixedDateRangeRadioButton.DateRange = _user.DaysLimit == 0 ? DateRange.Today : DateRange.Custom;
                        // Matches what FixedDateRangeRadioButton_CheckedChanged computes later.
                        // With DaysLimit 6, tomorrow minus 7 days and today minus 6 days are the
                        // same start.
                        _filterFrom = DateTime.Today.AddDays(-_user.DaysLimit);

                        // With only today allowed there is nothing to choose, so the custom range
                        // and the monthly grouping are both turned off.
                        if (_user.DaysLimit == 0)
                        {
                            CustomDateRangePanel.Enabled = false;
                            MonthlyRadioButton.Enabled = false;
                        }
                        else
                        {
                            CustomDateRangePanel.Enabled = true;
                            // Keeps hand-picked start dates no earlier than the restriction
                            // allows.
                            CustomDateRangePanel.MinDate = DateTime.Today.AddDays(-_user.DaysLimit);
                        }
                    }
                    break;
                case User.RestrictionType.Statements:
                    // A limit of zero or less leaves the defaults untouched.
                    if (_user.StatementsLimit > 0)
                    {
                        var text = "";
                        if (_user.StatementsLimit == 1)
                        {
                            text = "Poslední uzávěrka";
                        }
                        else if (_user.StatementsLimit >= 2 && _user.StatementsLimit <= 4)
                        {
                            // Czech plural rule for counts 2 to 4, for example "Poslední 3
                            // uzávěrky". Larger counts fall through to the next branch.
                            text = string.Format("Poslední {0} uzávěrky", _user.StatementsLimit);
                        }
                        else
                        {
                            text = string.Format("Posledních {0} uzávěrek", _user.StatementsLimit);
                        }
                        FixedDateRangeRadioButton.Text = text;

                        // A count limit cannot be expressed as a date range, so hand-picked ranges
                        // are turned off entirely.
                        CustomDateRangePanel.Enabled = false;
                        // Widens the query window to a year. The count limit itself is not applied
                        // here.
                        _filterFrom = DateTime.Today.AddYears(-1);
                    }
                    break;
            }

            // The one load on construction, because no handler fired during InitializeComponent.
            Reload();
        }

        /// <summary>
        /// Rebuilds the statement list from the current filter fields. It queries single statements
        /// in Custom mode or grouped ones otherwise, swaps the rows in one batch and makes sure the
        /// detail panel reflects the new selection.
        /// </summary>
        protected void Reload()
        {
            ListViewItem[] items = null;

            // Single statements come from StatementRepository.GetAll. Each row's Tag holds the
            // Statement for SelectedStatement to read.
            if (_interval == StatementInterval.Custom)
            {
                var statements = StatementRepository.GetAll(_filterFrom, _filterTo, _user);
                // The year is dropped only when the first and last statements both fall in the
                // current year. A list that reaches into last year shows the year on every row.
                this._dateFormat = statements.Count > 0 && DateTime.Now.Year == statements[0].DateTime.Year && statements[0].DateTime.Year == statements[statements.Count - 1].DateTime.Year ? "ddd, d. MMMM HH:mm" : "ddd, d. MMMM y HH:mm";
                items = new ListViewItem[statements.Count];

                for (int i = 0; i < statements.Count; i++)
                {
                    items[i] = new ListViewItem(new string[]
                    {
                        statements[i].DateTime.ToString(_dateFormat),
                        statements[i].Balance.FormatPrice("C"),
                    })
                    {
                        // The Tag is the only link from a row back to its data. The detail handler
                        // and the buttons read it through the Selected properties.
                        Tag = statements[i],
                    };
                }
            }
            else
            {
                var from = _filterFrom;
                var to = _filterTo;

                // Monthly grouping widens the range to whole months so that partial months are not
                // cut off.
                if (_interval == StatementInterval.Month)
                {
                    if (_user.Restriction == User.RestrictionType.Days && _user.DaysLimit >= 0)
                    {
                        // The restriction in days is turned into whole months by truncating
                        // division. DaysLimit 45 gives -45/30 = -1, so the window is the first day
                        // of last month up to one month plus a day later. Any DaysLimit under 30
                        // gives 0, which is the current month only.
                        from = DateTime.Today.AddMonths(-_user.DaysLimit / 30).FirstDayOfMonth();
                        to = from.AddMonths(1).AddDays(1);
                    }
                    else
                    {
                        // Without a day restriction both ends snap outward to month starts, and
                        // the end gets one extra month plus a day so the last month is covered in
                        // full.
                        from = from.FirstDayOfMonth();
                        to = to.FirstDayOfMonth().AddMonths(1).AddDays(1);
                    }
                }

                // GroupedStatements carry their own DateRange and Interval. The detail panel later
                // queries items by that range.
                var statements = StatementRepository.GetAllByInterval(from, to, _interval, _user);
                // Month rows always show "MMMM yyyy". Day rows drop the year under the same
                // first-and-last check used in Custom mode.
                this._dateFormat = _interval != StatementInterval.Day ? "MMMM yyyy" :
                    statements.Count > 0 && DateTime.Now.Year == statements[0].DateRange.Start.Year && statements[0].DateRange.Start.Year == statements[statements.Count - 1].DateRange.Start.Year ? "ddd, d. MMMM" : "ddd, d. MMMM y";
                items = new ListViewItem[statements.Count];

                for (int i = 0; i < statements.Count; i++)
                {
                    items[i] = new ListViewItem(new string[]
                    {
                        statements[i].DateRange.Start.ToString(_dateFormat),
                        statements[i].Balance.FormatPrice("C"),
                    })
                    {
                        Tag = statements[i],
                    };
                }
            }

            StatementsListView.BeginUpdate();
            // Removing the sorter keeps the rows in the order the repository returned them.
            StatementsListView.ListViewItemSorter = null;

            StatementsListView.Items.Clear();
            StatementsListView.Items.AddRange(items);

            // A width of -2 makes WinForms size the last column to fill the list's remaining
            // width.
            StatementsListView.Columns[StatementsListView.Columns.Count - 1].Width = -2;
            StatementsListView.EndUpdate();

            // Selecting the first row raises SelectedIndexChanged, which rebuilds the detail
            // panel.
            if (StatementsListView.Items.Count > 0 && StatementsListView.SelectedItems.Count == 0)
            {
                StatementsListView.Items[0].Selected = true;
            }
            else if (StatementsListView.Items.Count == 0)
            {
                // An empty list never raises a selection change, so the handler is called
                // directly. It finds no selection and hides the header labels and buttons.
                StatementsListView_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Rebuilds the detail panel for whichever row is selected. Both the single-statement
        /// branch and the grouped branch produce the same sections in the same order: one block per
        /// known category, an uncategorized block, payment methods, VAT breakdown, sales totals and
        /// cash register state. Only where the items, movements and balances are loaded differs
        /// between them.
        /// </summary>
        private void StatementsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // New controls are collected first and added in one AddRange at the end, while layout
            // is still suspended.
            List<Control> controls = new List<Control>();

            var statement = SelectedStatement;
            var groupedStatement = SelectedGroupedStatements;

            // Layout stays suspended until all sections are added, so the flow panel lays out
            // once.
            StatementPanel.SuspendLayout();
            StatementPanel.Controls.Clear();

            // Single statement: data is loaded by statement Id through Database.
            if (statement != null)
            {
                StatementDateLabel.Text = "Uzávěrka " + statement.DateTime.ToString("d. MMMM yyyy HH:mm:ss", Program.Config.Locale);
                StatementDateLabel.Visible = true;

                // The handover line appears only when both user names are non-empty. The
                // null-conditional makes a null name count as empty.
                if ((statement.Username?.Length > 0) && (statement.ReferUsername?.Length > 0))
                {
                    StatementInfoLabel.Text = "Předávající " + statement.Username + ", přebírající " + statement.ReferUsername;
                    StatementInfoLabel.Visible = true;
                }
                else
                {
                    StatementInfoLabel.Visible = false;
                }

                // Items and cash register movements are loaded once here and filtered in memory
                // for every section below.
                var items = Database.GetStatementItems(statement.Id);
                var cashRegisterMovements = Database.GetCashRegisterStatementMovements(statement.Id);

                // Category names in the order Database.GetCategories(0) returns them. That order
                // fixes the order of the category blocks.
                var categories = new List<string>();
                foreach (var category in Database.GetCategories(0))
                {
                    categories.Add(category.Name);
                }

                // Each known category gets a block even when it had no sales; empty ones show the
                // "Žádné položky" label instead of a list.
                foreach (var category in categories)
                {
                    // Lines are grouped by name, unit and tax. Count is the number of lines and
                    // Quantity their sum. Two lines of one product with quantities 1 and 2 give
                    // Count 2 and Quantity 3. Rows are ordered by Count, not by quantity or price.
                    var categoryItems = items.Where(item => item.CategoryName == category).GroupBy(item => new { item.Name, item.Unit, item.Tax }).Select(group => new { group.Key, Count = group.Count(), Quantity = group.Sum(x => x.Quantity), Price = group.Sum(x => x.Quantity * x.Price) }).OrderByDescending(o => o.Count).ToList();

                    controls.Add(new StatementCategoryLabel(category));

                    // The label is added before this check, so an empty category still shows its
                    // heading.
                    if (categoryItems.Count() > 0)
                    {
                        var i = 0;
                        // One extra slot holds the bold CELKEM total row.
                        var listViewItems = new ListViewItem[categoryItems.Count + 1];
                        foreach (var categoryItem in categoryItems)
                        {
                            // `i++` runs before the initializer is read, so the first row takes
                            // color index 1 and the rows alternate from there. The same pattern is
                            // used in every section.
                            listViewItems[i++] = new ListViewItem(new string[]
                            {
                                categoryItem.Quantity.ToString("0.###") + ((categoryItem.Key.Unit == "" || categoryItem.Key.Unit == "ks") ? "×" : categoryItem.Key.Unit),
                                categoryItem.Key.Name,
                                categoryItem.Key.Tax.ToString(),
                                categoryItem.Price.ToString("C", Program.Config.Locale),
                            })
                            {
                                // Quantity uses "0.###", so 2 shows as "2" and 1.5 as "1.5" in the
                                // current culture. An empty unit or "ks" is shown as "×", as in
                                // "3×"; other units are appended as they are.
                                BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                            };
                        }

                        // The total sums the grouped Price values, that is quantity times price
                        // over every line of the category.
                        listViewItems[i++] = new ListViewItem(new string[]
                        {
                            "",
                            "CELKEM",
                            "",
                            categoryItems.Sum(x => x.Price).ToString("C", Program.Config.Locale),
                        })
                        {
                            BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                            Font = new Font(Font, FontStyle.Bold),
                        };

                        var statementCategoryListView = new StatementCategoryListView();
                        statementCategoryListView.BeginUpdate();
                        statementCategoryListView.Items.AddRange(listViewItems);
                        // Each list is sized at 19 pixels per row so that it never scrolls itself.
                        // The StatementPanel, which has AutoScroll on, does the scrolling.
                        statementCategoryListView.Height = statementCategoryListView.Items.Count * 19;
                        statementCategoryListView.EndUpdate();

                        controls.Add(statementCategoryListView);
                    }
                    else
                    {
                        // A fixed-size placeholder with no margin keeps an empty category compact
                        // in the top-down flow.
                        controls.Add(new TextLabel
                        {
                            AutoSize = false,
                            Height = 15,
                            Margin = new Padding(0),
                            Text = "Žádné položky",
                            Width = 400,
                        });
                    }
                }

                // Catches lines whose CategoryName matches no current category, such as a removed
                // or renamed category. The grouping and order are the same as for the named ones.
                var otherCategoryItems = items.Where(item => !categories.Contains(item.CategoryName)).GroupBy(item => new { item.Name, item.Unit, item.Tax }).Select(group => new { group.Key, Count = group.Count(), Quantity = group.Sum(x => x.Quantity), Price = group.Sum(x => x.Quantity * x.Price) }).OrderByDescending(o => o.Count).ToList();
                if (otherCategoryItems.Count() > 0)
                {
                    // Unlike the named categories, this block is left out entirely when empty.
                    controls.Add(new StatementCategoryLabel("Nezařazeno"));

                    var i = 0;
                    var listViewItems = new ListViewItem[otherCategoryItems.Count + 1];
                    foreach (var otherCategoryItem in otherCategoryItems)
                    {
                        listViewItems[i++] = new ListViewItem(new string[]
                        {
                            otherCategoryItem.Quantity.ToString("0.###") + ((otherCategoryItem.Key.Unit == "" || otherCategoryItem.Key.Unit == "ks") ? "×" : otherCategoryItem.Key.Unit),
                            otherCategoryItem.Key.Name,
                            otherCategoryItem.Key.Tax.ToString(),
                            otherCategoryItem.Price.ToString("C", Program.Config.Locale),
                        })
                        {
                            BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                        };
                    }

                    listViewItems[i++] = new ListViewItem(new string[]
                    {
                        "",
                        "CELKEM",
                        "",
                        otherCategoryItems.Sum(x => x.Price).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                        Font = new Font(Font, FontStyle.Bold),
                    };

                    var statementCategoryListView = new StatementCategoryListView();
                    statementCategoryListView.BeginUpdate();
                    statementCategoryListView.Items.AddRange(listViewItems);
                    statementCategoryListView.Height = statementCategoryListView.Items.Count * 19;
                    statementCategoryListView.EndUpdate();

                    controls.Add(statementCategoryListView);
                }

                // The 20-pixel top margin sets the summary sections apart from the category blocks
                // above.
                controls.Add(new StatementCategoryLabel("Platební metody") { Margin = new Padding(0, 20, 0, 0) });

                // One list per payment method, in key order.
                foreach (var paymentMethod in items.GroupBy(item => item.PaymentMethod).OrderBy(o => o.Key))
                {
                    var paymentMethodItems = items.Where(item => item.PaymentMethod == paymentMethod.Key).ToList();
                    // The distinct tax rates used with this payment method, ascending. Each
                    // becomes one VAT row under the method's header row.
                    var taxes = paymentMethodItems.GroupBy(item => item.Tax).OrderBy(o => o.Key).Select(x => x.Key).ToList();

                    var i = 0;
                    var listViewItems = new ListViewItem[taxes.Count + 1];
                    // The header row counts distinct ReceiptNo values, so a receipt with five
                    // lines counts once. The amount is the gross sum for the method.
                    listViewItems[i++] = new ListViewItem(new string[]
                    {
                        paymentMethodItems.GroupBy(x => x.ReceiptNo).Count().ToString() + "×",
                        paymentMethod.Key,
                        paymentMethodItems.Sum(x => x.Quantity * x.Price).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                        Font = new Font(Font, FontStyle.Bold),
                    };

                    foreach (var tax in taxes)
                    {
                        // Price is treated as tax-inclusive. The bracketed figure is the net base,
                        // gross divided by one plus Tax/100, and the right column is gross minus
                        // that net base, the VAT share.
                        listViewItems[i++] = new ListViewItem(new string[]
                        {
                            "",
                            "DPH " + tax + " % (" + paymentMethodItems.Where(item => item.Tax == tax).Sum(x => x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale) + ")",
                            paymentMethodItems.Where(item => item.Tax == tax).Sum(x => x.Quantity * x.Price - x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale),
                        })
                        {
                            BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                        };
                    }

                    var statementPaymentMethodsListView = new StatementPaymentMethodsListView();
                    statementPaymentMethodsListView.BeginUpdate();
                    statementPaymentMethodsListView.Items.AddRange(listViewItems);
                    statementPaymentMethodsListView.Height = statementPaymentMethodsListView.Items.Count * 19;
                    statementPaymentMethodsListView.EndUpdate();

                    controls.Add(statementPaymentMethodsListView);
                }

                controls.Add(new StatementCategoryLabel("Rozpis DPH") { Margin = new Padding(0, 20, 0, 0) });

                // The same VAT split over all items regardless of payment method, one row per rate
                // plus a DPH CELKEM total.
                var taxValues = items.GroupBy(item => item.Tax).OrderBy(o => o.Key).Select(x => x.Key).ToList();

                var j = 0;
                // One extra slot holds the bold total row.
                var listViewItems2 = new ListViewItem[taxValues.Count + 1];
                foreach (var tax in taxValues)
                {
                    listViewItems2[j++] = new ListViewItem(new string[]
                    {
                        "DPH " + tax + " % (" + items.Where(item => item.Tax == tax).Sum(x => x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale) + ")",
                        items.Where(item =>  item.Tax == tax).Sum(x => x.Quantity * x.Price - x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[j % 2],
                    };
                }
                // Summed over every line directly rather than by adding up the per-rate rows.
                listViewItems2[j++] = new ListViewItem(new string[]
                {
                    "DPH CELKEM",
                    items.Sum(x => x.Quantity * x.Price - x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[j % 2],
                    Font = new Font(Font, FontStyle.Bold),
                };

                var statementSummaryListView1 = new StatementSummaryListView();
                statementSummaryListView1.BeginUpdate();
                statementSummaryListView1.Items.AddRange(listViewItems2);
                statementSummaryListView1.Height = statementSummaryListView1.Items.Count * 19;
                statementSummaryListView1.EndUpdate();

                controls.Add(statementSummaryListView1);

                j = 0;
                // The array is reused for the two-row sales block: net sales first, then gross
                // sales.
                listViewItems2 = new ListViewItem[2];
                listViewItems2[j++] = new ListViewItem(new string[]
                {
                    "TRŽBA BEZ DPH",
                    items.Sum(x => x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[j % 2],
                };
                listViewItems2[j++] = new ListViewItem(new string[]
                {
                    "TRŽBA CELKEM S DPH",
                    items.Sum(x => x.Quantity * x.Price).ToString("C", Program.Config.Locale),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[j % 2],
                    Font = new Font(Font, FontStyle.Bold),
                };

                var statementSummaryListView2 = new StatementSummaryListView
                {
                    Margin = new Padding(0, 19, 0, 0),
                };
                statementSummaryListView2.BeginUpdate();
                statementSummaryListView2.Items.AddRange(listViewItems2);
                statementSummaryListView2.Height = statementSummaryListView2.Items.Count * 19;
                statementSummaryListView2.EndUpdate();

                controls.Add(statementSummaryListView2);

                controls.Add(new StatementCategoryLabel("Stav kasy") { Margin = new Padding(0, 20, 0, 0) });

                // The sign of Amount splits the movements. Zero counts as a deposit, and negatives
                // are withdrawals.
                var cashRegisterMovements1 = cashRegisterMovements.Where(x => x.Amount >= 0).ToList();
                var cashRegisterMovements2 = cashRegisterMovements.Where(x => x.Amount < 0).ToList();

                // The balance drives the "Tržba v hotovosti" row. The per-currency balances are
                // read only when the Currencies option is on; otherwise the value is null.
                var balance = Database.GetCashRegisterBalance(statement.Id);
                var balances = Program.Config.Currencies ? Database.GetCashRegisterCurrenciesBalance(statement.Id) : null;

                var i2 = 0;
                var listViewItems3 = new List<ListViewItem>();
                // Each empty side gets a zero placeholder row, so both headings always appear.
                if (cashRegisterMovements1.Count == 0)
                {
                    listViewItems3.Add(new ListViewItem(new string[]
                    {
                        "Vklady do kasy",
                        0.ToString("C", Program.Config.Locale),
                    })
                    {
                        // ++i2 increments before indexing, so the first cash row takes color index
                        // 1, the same as the grouped branch's i2++ followed by reading i2.
                        BackColor = Colors.AdministrationPanelListBackgroundColors[++i2 % 2],
                    });
                }
                // Each amount is converted with its currency's Rate before formatting in the
                // configured locale.
                foreach (var cashRegisterMovement in cashRegisterMovements1)
                {
                    listViewItems3.Add(new ListViewItem(new string[]
                    {
                        cashRegisterMovement.Note.Length > 0 ? cashRegisterMovement.Note : "Vklad",
                        (cashRegisterMovement.Amount * cashRegisterMovement.Currency.Rate).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[++i2 % 2],
                    });
                }
                // The withdrawal placeholder uses the same rule as the deposit one.
                if (cashRegisterMovements2.Count == 0)
                {
                    listViewItems3.Add(new ListViewItem(new string[]
                    {
                        "Výběry z kasy",
                        0.ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[++i2 % 2],
                    });
                }
                foreach (var cashRegisterMovement in cashRegisterMovements2)
                {
                    listViewItems3.Add(new ListViewItem(new string[]
                    {
                        cashRegisterMovement.Note.Length > 0 ? cashRegisterMovement.Note : "Výběr",
                        (cashRegisterMovement.Amount * cashRegisterMovement.Currency.Rate).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[++i2 % 2],
                    });
                }

                // The cash sales figure is the balance from the database as it stands.
                listViewItems3.Add(new ListViewItem(new string[]
                {
                    "Tržba v hotovosti",
                    balance.ToString("C", Program.Config.Locale),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[++i2 % 2],
                });
                // Shown only with currencies on: the cash balance minus the gross total of all
                // items, labelled as the exchange gain or loss.
                if (balances != null)
                {
                    listViewItems3.Add(new ListViewItem(new string[]
                    {
                        "    - z toho kurzový zisk/ztráta",
                        (balance - items.Sum(x => x.Quantity * x.Price)).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[++i2 % 2],
                    });
                }
                // Without a CZK entry in the per-currency balances, the final balance is computed
                // as balance plus deposits plus withdrawals; withdrawals are negative, so they
                // subtract. For example, 1000 + 200 + (-150) = 1050. With a CZK entry, that stored
                // CZK balance is shown instead.
                listViewItems3.Add(new ListViewItem(new string[]
                {
                    "KONEČNÝ ZŮSTATEK V KASE",
                    (balances == null || !balances.ContainsKey(CurrencyCode.CZK)) ? (balance + cashRegisterMovements1.Sum(x => x.Amount * x.Currency.Rate) + cashRegisterMovements2.Sum(x => x.Amount * x.Currency.Rate)).ToString("C", Program.Config.Locale) : DecimalExtensions.FormatPrice(balances[CurrencyCode.CZK], Currency.GetByCode(CurrencyCode.CZK)),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[++i2 % 2],
                    Font = new Font(Font, FontStyle.Bold),
                });

                // Every non-CZK balance follows in its own currency format, in bold, as extra
                // lines of the final balance.
                if (balances != null)
                {
                    foreach (var item in balances)
                    {
                        if (item.Key != CurrencyCode.CZK)
                        {
                            listViewItems3.Add(new ListViewItem(new string[]
                            {
                                "",
                                item.Value.FormatPrice(Currency.GetByCode(item.Key)),
                            })
                            {
                                BackColor = Colors.AdministrationPanelListBackgroundColors[++i2 % 2],
                                Font = new Font(Font, FontStyle.Bold),
                            });
                        }
                    }
                }

                var statementSummaryListView3 = new StatementSummaryListView();
                statementSummaryListView3.BeginUpdate();
                statementSummaryListView3.Items.AddRange(listViewItems3.ToArray());
                // A List is used here because the row count depends on the branches above. The
                // grouped branch sizes an array up front instead.
                statementSummaryListView3.Height = statementSummaryListView3.Items.Count * 19;
                statementSummaryListView3.EndUpdate();

                controls.Add(statementSummaryListView3);
            }
            else if (groupedStatement != null)
            {
                // The heading shows the full date for a daily group and only the month and year
                // for a monthly group.
                StatementDateLabel.Text = groupedStatement.Interval == StatementInterval.Day ? string.Format("Denní uzávěrka {0:d. MMMM yyyy}", groupedStatement.DateRange.Start) : string.Format("Měsíční uzávěrka {0:MMMM yyyy}", groupedStatement.DateRange.Start);
                StatementDateLabel.Visible = true;
                StatementInfoLabel.Visible = false;

                // A grouped row has no statement Id, so items and movements are queried by the
                // group's DateRange through the repositories.
                var items = StatementRepository.GetAllItems(groupedStatement.DateRange.Start, groupedStatement.DateRange.End);
                // Cash movements in the group's range, split below by sign as in the
                // single-statement branch.
                var cashRegisterMovements = CashRegisterRepository.GetAllDepositsAndWithdrawals(groupedStatement.DateRange.Start, groupedStatement.DateRange.End);

                var categories = new List<string>();
                foreach (var category in Database.GetCategories(0))
                {
                    categories.Add(category.Name);
                }

                // Same category blocks as the single-statement branch, built from the range-based
                // items.
                foreach (var category in categories)
                {
                    var categoryItems = items.Where(item => item.CategoryName == category).GroupBy(item => new { item.Name, item.Unit, item.Tax }).Select(group => new { group.Key, Count = group.Count(), Quantity = group.Sum(x => x.Quantity), Price = group.Sum(x => x.Quantity * x.Price) }).OrderByDescending(o => o.Count).ToList();

                    controls.Add(new StatementCategoryLabel(category));

                    if (categoryItems.Count() > 0)
                    {
                        var i = 0;
                        var listViewItems = new ListViewItem[categoryItems.Count + 1];
                        foreach (var categoryItem in categoryItems)
                        {
                            listViewItems[i++] = new ListViewItem(new string[]
                            {
                                categoryItem.Quantity.ToString("0.###") + ((categoryItem.Key.Unit == "" || categoryItem.Key.Unit == "ks") ? "×" : categoryItem.Key.Unit),
                                categoryItem.Key.Name,
                                categoryItem.Key.Tax.ToString(),
                                categoryItem.Price.ToString("C", Program.Config.Locale),
                            })
                            {
                                BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                            };
                        }

                        listViewItems[i++] = new ListViewItem(new string[]
                        {
                            "",
                            "CELKEM",
                            "",
                            categoryItems.Sum(x => x.Price).ToString("C", Program.Config.Locale),
                        })
                        {
                            BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                            Font = new Font(Font, FontStyle.Bold),
                        };

                        var statementCategoryListView = new StatementCategoryListView();
                        statementCategoryListView.BeginUpdate();
                        statementCategoryListView.Items.AddRange(listViewItems);
                        statementCategoryListView.Height = statementCategoryListView.Items.Count * 19;
                        statementCategoryListView.EndUpdate();

                        controls.Add(statementCategoryListView);
                    }
                    else
                    {
                        controls.Add(new TextLabel
                        {
                            AutoSize = false,
                            Height = 15,
                            Margin = new Padding(0),
                            Text = "Žádné položky",
                            Width = 400,
                        });
                    }
                }

                // Same handling of uncategorized lines as above: left out entirely when empty.
                var otherCategoryItems = items.Where(item => !categories.Contains(item.CategoryName)).GroupBy(item => new { item.Name, item.Unit, item.Tax }).Select(group => new { group.Key, Count = group.Count(), Quantity = group.Sum(x => x.Quantity), Price = group.Sum(x => x.Quantity * x.Price) }).OrderByDescending(o => o.Count).ToList();
                if (otherCategoryItems.Count() > 0)
                {
                    controls.Add(new StatementCategoryLabel("Nezařazeno"));

                    var i = 0;
                    var listViewItems = new ListViewItem[otherCategoryItems.Count + 1];
                    foreach (var otherCategoryItem in otherCategoryItems)
                    {
                        listViewItems[i++] = new ListViewItem(new string[]
                        {
                            otherCategoryItem.Quantity.ToString("0.###") + ((otherCategoryItem.Key.Unit == "" || otherCategoryItem.Key.Unit == "ks") ? "×" : otherCategoryItem.Key.Unit),
                            otherCategoryItem.Key.Name,
                            otherCategoryItem.Key.Tax.ToString(),
                            otherCategoryItem.Price.ToString("C", Program.Config.Locale),
                        })
                        {
                            BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                        };
                    }

                    listViewItems[i++] = new ListViewItem(new string[]
                    {
                        "",
                        "CELKEM",
                        "",
                        otherCategoryItems.Sum(x => x.Price).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                        Font = new Font(Font, FontStyle.Bold),
                    };

                    var statementCategoryListView = new StatementCategoryListView();
                    statementCategoryListView.BeginUpdate();
                    statementCategoryListView.Items.AddRange(listViewItems);
                    statementCategoryListView.Height = statementCategoryListView.Items.Count * 19;
                    statementCategoryListView.EndUpdate();

                    controls.Add(statementCategoryListView);
                }

                controls.Add(new StatementCategoryLabel("Platební metody") { Margin = new Padding(0, 20, 0, 0) });

                // The payment method lists follow the single-statement layout, with receipts
                // counted by distinct ReceiptNo.
                foreach (var paymentMethod in items.GroupBy(item => item.PaymentMethod).OrderBy(o => o.Key))
                {
                    var paymentMethodItems = items.Where(item => item.PaymentMethod == paymentMethod.Key).ToList();
                    var taxes = paymentMethodItems.GroupBy(item => item.Tax).OrderBy(o => o.Key).Select(x => x.Key).ToList();

                    var i = 0;
                    var listViewItems = new ListViewItem[taxes.Count + 1];
                    listViewItems[i++] = new ListViewItem(new string[]
                    {
                        paymentMethodItems.GroupBy(x => x.ReceiptNo).Count().ToString() + "×",
                        paymentMethod.Key,
                        paymentMethodItems.Sum(x => x.Quantity * x.Price).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                        Font = new Font(Font, FontStyle.Bold),
                    };

                    foreach (var tax in taxes)
                    {
                        listViewItems[i++] = new ListViewItem(new string[]
                        {
                            "",
                            "DPH " + tax + " % (" + paymentMethodItems.Where(item => item.Tax == tax).Sum(x => x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale) + ")",
                            paymentMethodItems.Where(item => item.Tax == tax).Sum(x => x.Quantity * x.Price - x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale),
                        })
                        {
                            BackColor = Colors.AdministrationPanelListBackgroundColors[i % 2],
                        };
                    }

                    var statementPaymentMethodsListView = new StatementPaymentMethodsListView();
                    statementPaymentMethodsListView.BeginUpdate();
                    statementPaymentMethodsListView.Items.AddRange(listViewItems);
                    statementPaymentMethodsListView.Height = statementPaymentMethodsListView.Items.Count * 19;
                    statementPaymentMethodsListView.EndUpdate();

                    controls.Add(statementPaymentMethodsListView);
                }

                controls.Add(new StatementCategoryLabel("Rozpis DPH") { Margin = new Padding(0, 20, 0, 0) });

                // The VAT breakdown over the whole range, one row per rate ascending plus the
                // total.
                var taxValues = items.GroupBy(item => item.Tax).OrderBy(o => o.Key).Select(x => x.Key).ToList();

                var j = 0;
                var listViewItems2 = new ListViewItem[taxValues.Count + 1];
                foreach (var tax in taxValues)
                {
                    listViewItems2[j++] = new ListViewItem(new string[]
                    {
                        "DPH " + tax + " % (" + items.Where(item => item.Tax == tax).Sum(x => x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale) + ")",
                        items.Where(item =>  item.Tax == tax).Sum(x => x.Quantity * x.Price - x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[j % 2],
                    };
                }
                listViewItems2[j++] = new ListViewItem(new string[]
                {
                    "DPH CELKEM",
                    items.Sum(x => x.Quantity * x.Price - x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[j % 2],
                    Font = new Font(Font, FontStyle.Bold),
                };

                var statementSummaryListView1 = new StatementSummaryListView();
                statementSummaryListView1.BeginUpdate();
                statementSummaryListView1.Items.AddRange(listViewItems2);
                statementSummaryListView1.Height = statementSummaryListView1.Items.Count * 19;
                statementSummaryListView1.EndUpdate();

                controls.Add(statementSummaryListView1);

                // Net and gross sales over the range.
                j = 0;
                listViewItems2 = new ListViewItem[2];
                listViewItems2[j++] = new ListViewItem(new string[]
                {
                    "TRŽBA BEZ DPH",
                    items.Sum(x => x.Quantity * x.Price / (1 + (x.Tax / 100))).ToString("C", Program.Config.Locale),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[j % 2],
                };
                listViewItems2[j++] = new ListViewItem(new string[]
                {
                    "TRŽBA CELKEM S DPH",
                    items.Sum(x => x.Quantity * x.Price).ToString("C", Program.Config.Locale),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[j % 2],
                    Font = new Font(Font, FontStyle.Bold),
                };

                var statementSummaryListView2 = new StatementSummaryListView
                {
                    Margin = new Padding(0, 19, 0, 0),
                };
                statementSummaryListView2.BeginUpdate();
                statementSummaryListView2.Items.AddRange(listViewItems2);
                statementSummaryListView2.Height = statementSummaryListView2.Items.Count * 19;
                statementSummaryListView2.EndUpdate();

                controls.Add(statementSummaryListView2);

                controls.Add(new StatementCategoryLabel("Stav kasy") { Margin = new Padding(0, 20, 0, 0) });

                // The same split by sign: zero counts as a deposit.
                var cashRegisterMovements1 = cashRegisterMovements.Where(x => x.Amount >= 0).ToList();
                var cashRegisterMovements2 = cashRegisterMovements.Where(x => x.Amount < 0).ToList();

                // The balance and per-currency balances come from CashRegisterRepository for the
                // range rather than from Database by Id.
                var balance = CashRegisterRepository.GetBalance(groupedStatement.DateRange.Start, groupedStatement.DateRange.End);
                // Null when the Currencies option is off, which removes the exchange row and the
                // extra currency rows below.
                var balances = Program.Config.Currencies ? CashRegisterRepository.GetCurrenciesBalance(groupedStatement.DateRange.Start, groupedStatement.DateRange.End) : null;

                var i2 = 0;
                // Sized up front: one row per deposit and per withdrawal, or one placeholder row
                // for each empty side, plus the cash-sales and final rows, plus, with currencies on,
                // the exchange row and one row per non-CZK balance.
                // With 2 deposits, no withdrawals and currencies off, that is 2 + 1 + 2 = 5 slots.
                var listViewItems3 = new ListViewItem[Math.Max(1, cashRegisterMovements1.Count) + Math.Max(1, cashRegisterMovements2.Count) + 2 + (balances == null ? 0 : balances.Count + (balances.ContainsKey(CurrencyCode.CZK) ? 0 : 1))];
                if (cashRegisterMovements1.Count == 0)
                {
                    // i2 is incremented before the initializer is read, so this first row takes
                    // color index 1.
                    listViewItems3[i2++] = new ListViewItem(new string[]
                    {
                        "Vklady do kasy",
                        0.ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i2 % 2],
                    };
                }
                foreach (var cashRegisterMovement in cashRegisterMovements1)
                {
                    listViewItems3[i2++] = new ListViewItem(new string[]
                    {
                        cashRegisterMovement.Note.Length > 0 ? cashRegisterMovement.Note : "Vklad",
                        (cashRegisterMovement.Amount * cashRegisterMovement.Currency.Rate).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i2 % 2],
                    };
                }
                if (cashRegisterMovements2.Count == 0)
                {
                    listViewItems3[i2++] = new ListViewItem(new string[]
                    {
                        "Výběry z kasy",
                        0.ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i2 % 2],
                    };
                }
                foreach (var cashRegisterMovement in cashRegisterMovements2)
                {
                    listViewItems3[i2++] = new ListViewItem(new string[]
                    {
                        cashRegisterMovement.Note.Length > 0 ? cashRegisterMovement.Note : "Výběr",
                        (cashRegisterMovement.Amount * cashRegisterMovement.Currency.Rate).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i2 % 2],
                    };
                }

                listViewItems3[i2++] = new ListViewItem(new string[]
                {
                    "Tržba v hotovosti",
                    balance.ToString("C", Program.Config.Locale),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[i2 % 2],
                };
                // This row exists only with currencies on, matching the sizing formula above.
                if (balances != null)
                {
                    listViewItems3[i2++] = new ListViewItem(new string[]
                    {
                        "    - z toho kurzový zisk/ztráta",
                        (balance - items.Sum(x => x.Quantity * x.Price)).ToString("C", Program.Config.Locale),
                    })
                    {
                        BackColor = Colors.AdministrationPanelListBackgroundColors[i2 % 2],
                    };
                }
                // The same choice between the computed sum and the stored CZK balance as in the
                // single-statement branch.
                listViewItems3[i2++] = new ListViewItem(new string[]
                {
                    "KONEČNÝ ZŮSTATEK V KASE",
                    (balances == null || !balances.ContainsKey(CurrencyCode.CZK)) ? (balance + cashRegisterMovements1.Sum(x => x.Amount * x.Currency.Rate) + cashRegisterMovements2.Sum(x => x.Amount * x.Currency.Rate)).ToString("C", Program.Config.Locale) : DecimalExtensions.FormatPrice(balances[CurrencyCode.CZK], Currency.GetByCode(CurrencyCode.CZK)),
                })
                {
                    BackColor = Colors.AdministrationPanelListBackgroundColors[i2 % 2],
                    Font = new Font(Font, FontStyle.Bold),
                };

                if (balances != null)
                {
                    // k is fixed at the row count before the currency lines, so every currency
                    // line shares one background color.
                    var k = i2;
                    foreach (var item in balances)
                    {
                        if (item.Key != CurrencyCode.CZK)
                        {
                            listViewItems3[i2++] = new ListViewItem(new string[]
                            {
                                "",
                                item.Value.FormatPrice(Currency.GetByCode(item.Key)),
                            })
                            {
                                // The color index k does not advance inside the loop, so these
                                // lines read as one block.
                                BackColor = Colors.AdministrationPanelListBackgroundColors[k % 2],
                                Font = new Font(Font, FontStyle.Bold),
                            };
                        }
                    }
                }

                var statementSummaryListView3 = new StatementSummaryListView();
                statementSummaryListView3.BeginUpdate();
                statementSummaryListView3.Items.AddRange(listViewItems3);
                statementSummaryListView3.Height = statementSummaryListView3.Items.Count * 19;
                statementSummaryListView3.EndUpdate();

                controls.Add(statementSummaryListView3);
            }
            else
            {
                StatementDateLabel.Visible = false;
                StatementInfoLabel.Visible = false;
            }

            // One AddRange followed by ResumeLayout lays the panel out once for all sections.
            StatementPanel.Controls.AddRange(controls.ToArray());
            StatementPanel.ResumeLayout();

            // The three action buttons are shown only while a row of either kind is selected.
            ExportStatementButton.Visible = PrintStatementButton.Visible = SendStatementEmailButton.Visible = statement != null || groupedStatement != null;

            // Repaints the tab without its child controls.
            Invalidate(false);
        }

        /// <summary>
        /// Prints by Id for a single statement, or passes the whole group. With nothing selected it
        /// does nothing.
        /// </summary>
        private void PrintStatementButton_Click(object sender, EventArgs e)
        {
            var statement = SelectedStatement;
            if (statement != null)
            {
                PrinterService.PrintStatement(statement.Id);
            }
            else
            {
                var statements = SelectedGroupedStatements;
                if (statements != null)
                {
                    PrinterService.PrintStatement(statements);
                }
            }
        }

        /// <summary>
        /// ok stays null when nothing is selected, which shows no message at all.
        /// </summary>
        private void SendStatementEmailButton_Click(object sender, EventArgs e)
        {
            bool? ok = null;

            var statement = SelectedStatement;
            if (statement != null)
            {
                ok = MailService.SendStatement(statement.Id);
            }
            else
            {
                var statements = SelectedGroupedStatements;
                if (statements != null)
                {
                    ok = MailService.SendStatement(statements);
                }
            }

            // The comparisons with true and false are explicit because ok is a nullable bool; null
            // falls through both.
            if (ok == true)
            {
                MessageBox.Show("Uzávěrka byla úspěšně odeslána na email.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (ok == false)
            {
                MessageBox.Show("Při odesílání uzávěrky na email došlo k chybě.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks for a target file first, then exports the selection in the format chosen by the
        /// dialog's filter. Any exception during export is logged and reported instead of being
        /// thrown.
        /// </summary>
        private void ExportStatementButton_Click(object sender, EventArgs e)
        {
            string filename;
            int filterIndex;

            using (var dlg = new SaveFileDialog())
            {
                // The filter order defines FilterIndex: 1 is xlsx and 2 is CSV.
                dlg.Filter = "Microsoft Excel 2007 a novější (.xlsx)|*.xlsx";
                dlg.Filter += "|CSV soubor (.csv)|*.csv";
                // The per-day product CSV is offered only for grouped rows and becomes FilterIndex
                // 3.
                if (SelectedGroupedStatements != null)
                {
                    dlg.Filter += "|CSV soubor - prodané produkty po dnech (.csv)|*.csv";
                }
                dlg.Title = "Exportovat uzávěrky";

                // A cancelled dialog ends the handler before anything is written.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                else
                {
                    filename = dlg.FileName;
                    // FilterIndex is 1-based and tells the export branches below apart, because
                    // two filters share the *.csv extension.
                    filterIndex = dlg.FilterIndex;
                }
            }

            try
            {
                // Index 1 exports xlsx, index 2 CSV, and any other index the per-day export. The
                // Id overload is used for single statements and the group overload otherwise.
                if (filterIndex == 1)
                {
                    var statement = SelectedStatement;
                    if (statement != null)
                    {
                        ExportService.ExportStatementXlsx(statement.Id, filename);
                    }
                    else
                    {
                        var statements = SelectedGroupedStatements;
                        if (statements != null)
                        {
                            ExportService.ExportStatementXlsx(statements, filename);
                        }
                    }
                }
                else if (filterIndex == 2)
                {
                    var statement = SelectedStatement;
                    if (statement != null)
                    {
                        ExportService.ExportStatement(statement.Id, filename);
                    }
                    else
                    {
                        var statements = SelectedGroupedStatements;
                        if (statements != null)
                        {
                            ExportService.ExportStatement(statements, filename);
                        }
                    }
                }
                else
                {
                    // Only a grouped selection can reach this export, since only then is the third
                    // filter offered.
                    var statements = SelectedGroupedStatements;
                    if (statements != null)
                    {
                        ExportService.ExportStatementDaily(statements, filename);
                    }
                }
                // Reached after any branch returns without an exception.
                MessageBox.Show("Export úspěšně proveden.", "Úspěch", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The exception is logged, and its message is shown to the user below a fixed
                // Czech prefix.
                Logger.Log(ex);
                MessageBox.Show("Při exportu došlo k následující chybě:\n\n" + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reapplies the preset range when it is chosen. The end is always tomorrow's midnight and
        /// the start depends on the interval and the restriction.
        /// </summary>
        private void FixedDateRangeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as DateRangeRadioButton;
            if (radioButton.Checked)
            {
                // Recomputed on each selection, so choosing the preset again after midnight moves
                // the range forward.
                _filterTo = DateTime.Today.AddDays(1);
                // Monthly: DaysLimit/30 whole months back, or 12 without a days restriction.
                // Otherwise: DaysLimit+1 days back, or 31. With DaysLimit 6 the start is tomorrow
                // minus 7 days, which is today minus 6, matching the constructor.
                _filterFrom = _interval == StatementInterval.Month ? _filterTo.AddMonths(_user.Restriction == User.RestrictionType.Days && _user.DaysLimit >= 0 ? -_user.DaysLimit / 30 : -12) : _filterTo.AddDays(_user.Restriction == User.RestrictionType.Days && _user.DaysLimit >= 0 ? -_user.DaysLimit - 1 : -31);

                Reload();
            }
        }

        /// <summary>
        /// Applies the custom panel's dates as soon as they change and reloads.
        /// </summary>
        private void CustomDateRangePanel_DateRangeChanged(object sender, EventArgs e)
        {
            var dateRangePanel = sender as DateRangePanel;
            _filterFrom = dateRangePanel.FromDate;
            _filterTo = dateRangePanel.ToDate;

            Reload();
        }

        /// <summary>
        /// Fires when the custom range is turned on or off. The filter panels are repositioned
        /// first, because the date panel's Bottom can change with its checked state.
        /// </summary>
        private void CustomDateRangePanel_CheckedChanged(object sender, EventArgs e)
        {
            var dateRangePanel = sender as DateRangePanel;
            // The date range panel ends at the custom panel's bottom margin, and the grouping
            // panel is moved just below it, keeping its own top margin.
            FilterDateRangePanel.Height = dateRangePanel.Bottom + dateRangePanel.Margin.Bottom;
            FilterGroupByPanel.Top = FilterDateRangePanel.Bottom + FilterDateRangePanel.Margin.Bottom + FilterGroupByPanel.Margin.Top;

            // Unchecking only moves the layout. The range stays as it was until the preset is
            // picked again.
            if (dateRangePanel.Checked)
            {
                _filterFrom = dateRangePanel.FromDate;
                _filterTo = dateRangePanel.ToDate;

                Reload();
            }
        }

        /// <summary>
        /// Custom lists single statements. Like the Day and Month handlers, it acts only on the
        /// button becoming checked, so the partner button's unchecking does not reload a second
        /// time.
        /// </summary>
        private void CustomRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton.Checked)
            {
                _interval = StatementInterval.Custom;
                Reload();
            }
        }

        /// <summary>
        /// Day grouping uses the current range as it is, without snapping it to months.
        /// </summary>
        private void DailyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton.Checked)
            {
                _interval = StatementInterval.Day;
                Reload();
            }
        }

        /// <summary>
        /// Month grouping makes Reload widen the current range to whole months.
        /// </summary>
        private void MonthlyRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = sender as RadioButton;
            if (radioButton.Checked)
            {
                _interval = StatementInterval.Month;
                Reload();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's container is disposed here; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.CustomDateRangePanel = new DateRangePanel();
            this.FixedDateRangeRadioButton = new DateRangeRadioButton();
            var columnHeader1 = new ColumnHeader();
            var columnHeader2 = new ColumnHeader();
            this.StatementsListView = new Controls.ListView();
            this.PrintStatementButton = new Button();
            this.StatementPanel = new StatementPanel();
            this.SendStatementEmailButton = new Button();
            this.ExportStatementButton = new Button();
            this.CustomRadioButton = new RadioButton();
            this.DailyRadioButton = new RadioButton();
            this.MonthlyRadioButton = new RadioButton();
            this.FilterDateRangePanel = new Panel();
            this.FilterGroupByPanel = new Panel();
            this.StatementInfoLabel = new Label();
            this.StatementDateLabel = new Label();
            this.FilterDateRangePanel.SuspendLayout();
            this.FilterGroupByPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Datum a čas uzávěrky";
            columnHeader1.Width = 145;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Tržba";
            columnHeader2.TextAlign = HorizontalAlignment.Right;
            columnHeader2.Width = 120;
            // 
            // CustomDateRangePanel
            // 
            this.CustomDateRangePanel.Checked = false;
            this.CustomDateRangePanel.DateTimeFormat = "d. MMMM yyyy";
            this.CustomDateRangePanel.DaysLimit = 0;
            this.CustomDateRangePanel.Location = new Point(3, 26);
            this.CustomDateRangePanel.MinDate = new DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.CustomDateRangePanel.Name = "CustomDateRangePanel";
            this.CustomDateRangePanel.Size = new Size(173, 17);
            this.CustomDateRangePanel.TabIndex = 89;
            this.CustomDateRangePanel.DateRangeChanged += new EventHandler(this.CustomDateRangePanel_DateRangeChanged);
            this.CustomDateRangePanel.CheckedChanged += new EventHandler(this.CustomDateRangePanel_CheckedChanged);
            // 
            // FixedDateRangeRadioButton
            // 
            this.FixedDateRangeRadioButton.AutoSize = true;
            this.FixedDateRangeRadioButton.Checked = true;
            this.FixedDateRangeRadioButton.DateRange = DateRange.Custom;
            this.FixedDateRangeRadioButton.Location = new Point(3, 3);
            this.FixedDateRangeRadioButton.Name = "FixedDateRangeRadioButton";
            this.FixedDateRangeRadioButton.Size = new Size(113, 17);
            this.FixedDateRangeRadioButton.TabIndex = 87;
            this.FixedDateRangeRadioButton.TabStop = true;
            this.FixedDateRangeRadioButton.Text = "Posledních 30 dní";
            this.FixedDateRangeRadioButton.UseVisualStyleBackColor = true;
            this.FixedDateRangeRadioButton.CheckedChanged += new EventHandler(this.FixedDateRangeRadioButton_CheckedChanged);
            // 
            // StatementsListView
            // 
            this.StatementsListView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.StatementsListView.Columns.AddRange(new ColumnHeader[] {
            columnHeader1,
            columnHeader2});
            this.StatementsListView.FullRowSelect = true;
            this.StatementsListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.StatementsListView.HideSelection = false;
            this.StatementsListView.Location = new Point(200, 79);
            this.StatementsListView.Margin = new Padding(0, 0, 9, 0);
            this.StatementsListView.MultiSelect = false;
            this.StatementsListView.Name = "StatementsListView";
            this.StatementsListView.ShowGroups = false;
            this.StatementsListView.Size = new Size(285, 309);
            this.StatementsListView.TabIndex = 63;
            this.StatementsListView.UseCompatibleStateImageBehavior = false;
            this.StatementsListView.View = View.Details;
            this.StatementsListView.SelectedIndexChanged += new EventHandler(this.StatementsListView_SelectedIndexChanged);
            // 
            // PrintStatementButton
            // 
            this.PrintStatementButton.FlatAppearance.BorderSize = 0;
            this.PrintStatementButton.Location = new Point(497, 77);
            this.PrintStatementButton.Margin = new Padding(3, 3, 3, 6);
            this.PrintStatementButton.Name = "PrintStatementButton";
            this.PrintStatementButton.Size = new Size(120, 27);
            this.PrintStatementButton.TabIndex = 68;
            this.PrintStatementButton.Text = "Vytisknout uzávěrku";
            this.PrintStatementButton.UseVisualStyleBackColor = true;
            this.PrintStatementButton.Visible = false;
            this.PrintStatementButton.Click += new EventHandler(this.PrintStatementButton_Click);
            // 
            // StatementPanel
            // 
            this.StatementPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.StatementPanel.AutoScroll = true;
            this.StatementPanel.FlowDirection = FlowDirection.TopDown;
            this.StatementPanel.Location = new Point(497, 110);
            this.StatementPanel.Margin = new Padding(0);
            this.StatementPanel.Name = "StatementPanel";
            this.StatementPanel.Size = new Size(211, 278);
            this.StatementPanel.TabIndex = 75;
            this.StatementPanel.WrapContents = false;
            // 
            // SendStatementEmailButton
            // 
            this.SendStatementEmailButton.FlatAppearance.BorderSize = 0;
            this.SendStatementEmailButton.Location = new Point(623, 77);
            this.SendStatementEmailButton.Margin = new Padding(3, 3, 3, 6);
            this.SendStatementEmailButton.Name = "SendStatementEmailButton";
            this.SendStatementEmailButton.Size = new Size(120, 27);
            this.SendStatementEmailButton.TabIndex = 76;
            this.SendStatementEmailButton.Text = "Poslat mailem";
            this.SendStatementEmailButton.UseVisualStyleBackColor = true;
            this.SendStatementEmailButton.Visible = false;
            this.SendStatementEmailButton.Click += new EventHandler(this.SendStatementEmailButton_Click);
            // 
            // ExportStatementButton
            // 
            this.ExportStatementButton.FlatAppearance.BorderSize = 0;
            this.ExportStatementButton.Location = new Point(749, 77);
            this.ExportStatementButton.Margin = new Padding(3, 3, 3, 6);
            this.ExportStatementButton.Name = "ExportStatementButton";
            this.ExportStatementButton.Size = new Size(120, 27);
            this.ExportStatementButton.TabIndex = 78;
            this.ExportStatementButton.Text = "Stáhnout";
            this.ExportStatementButton.UseVisualStyleBackColor = true;
            this.ExportStatementButton.Visible = false;
            this.ExportStatementButton.Click += new EventHandler(this.ExportStatementButton_Click);
            // 
            // CustomRadioButton
            // 
            this.CustomRadioButton.AutoSize = true;
            this.CustomRadioButton.Checked = true;
            this.CustomRadioButton.Location = new Point(3, 3);
            this.CustomRadioButton.Name = "CustomRadioButton";
            this.CustomRadioButton.Size = new Size(55, 17);
            this.CustomRadioButton.TabIndex = 90;
            this.CustomRadioButton.TabStop = true;
            this.CustomRadioButton.Text = "Ruční";
            this.CustomRadioButton.UseVisualStyleBackColor = true;
            this.CustomRadioButton.CheckedChanged += new EventHandler(this.CustomRadioButton_CheckedChanged);
            // 
            // DailyRadioButton
            // 
            this.DailyRadioButton.AutoSize = true;
            this.DailyRadioButton.Location = new Point(3, 26);
            this.DailyRadioButton.Name = "DailyRadioButton";
            this.DailyRadioButton.Size = new Size(55, 17);
            this.DailyRadioButton.TabIndex = 91;
            this.DailyRadioButton.Text = "Denní";
            this.DailyRadioButton.UseVisualStyleBackColor = true;
            this.DailyRadioButton.CheckedChanged += new EventHandler(this.DailyRadioButton_CheckedChanged);
            // 
            // MonthlyRadioButton
            // 
            this.MonthlyRadioButton.AutoSize = true;
            this.MonthlyRadioButton.Location = new Point(3, 49);
            this.MonthlyRadioButton.Name = "MonthlyRadioButton";
            this.MonthlyRadioButton.Size = new Size(65, 17);
            this.MonthlyRadioButton.TabIndex = 92;
            this.MonthlyRadioButton.Text = "Měsíční";
            this.MonthlyRadioButton.UseVisualStyleBackColor = true;
            this.MonthlyRadioButton.CheckedChanged += new EventHandler(this.MonthlyRadioButton_CheckedChanged);
            // 
            // FilterDateRangePanel
            // 
            this.FilterDateRangePanel.Controls.Add(this.FixedDateRangeRadioButton);
            this.FilterDateRangePanel.Controls.Add(this.CustomDateRangePanel);
            this.FilterDateRangePanel.Location = new Point(12, 79);
            this.FilterDateRangePanel.Margin = new Padding(0, 0, 12, 0);
            this.FilterDateRangePanel.Name = "FilterDateRangePanel";
            this.FilterDateRangePanel.Size = new Size(176, 46);
            this.FilterDateRangePanel.TabIndex = 93;
            // 
            // FilterGroupByPanel
            // 
            this.FilterGroupByPanel.Controls.Add(this.CustomRadioButton);
            this.FilterGroupByPanel.Controls.Add(this.DailyRadioButton);
            this.FilterGroupByPanel.Controls.Add(this.MonthlyRadioButton);
            this.FilterGroupByPanel.Location = new Point(12, 134);
            this.FilterGroupByPanel.Margin = new Padding(0, 9, 0, 0);
            this.FilterGroupByPanel.Name = "FilterGroupByPanel";
            this.FilterGroupByPanel.Size = new Size(176, 69);
            this.FilterGroupByPanel.TabIndex = 94;
            // 
            // StatementInfoLabel
            // 
            this.StatementInfoLabel.AutoSize = true;
            this.StatementInfoLabel.Location = new Point(494, 36);
            this.StatementInfoLabel.Name = "StatementInfoLabel";
            this.StatementInfoLabel.Size = new Size(16, 13);
            this.StatementInfoLabel.TabIndex = 96;
            this.StatementInfoLabel.Text = "...";
            this.StatementInfoLabel.Visible = false;
            // 
            // StatementDateLabel
            // 
            this.StatementDateLabel.AutoSize = true;
            this.StatementDateLabel.Font = new Font("Segoe UI Semibold", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.StatementDateLabel.Location = new Point(492, 11);
            this.StatementDateLabel.Name = "StatementDateLabel";
            this.StatementDateLabel.Size = new Size(91, 25);
            this.StatementDateLabel.TabIndex = 95;
            this.StatementDateLabel.Text = "Uzávěrka";
            this.StatementDateLabel.Visible = false;
            // 
            // StatementsTab
            // 
            this.Controls.Add(this.StatementInfoLabel);
            this.Controls.Add(this.StatementDateLabel);
            this.Controls.Add(this.FilterGroupByPanel);
            this.Controls.Add(this.FilterDateRangePanel);
            this.Controls.Add(this.ExportStatementButton);
            this.Controls.Add(this.SendStatementEmailButton);
            this.Controls.Add(this.StatementPanel);
            this.Controls.Add(this.PrintStatementButton);
            this.Controls.Add(this.StatementsListView);
            this.Description = "Přehled uzávěrek pokladny.";
            this.Icon = Resources.archive_32x32;
            this.Name = "StatementsTab";
            this.Title = "Uzávěrky";
            this.FilterDateRangePanel.ResumeLayout(false);
            this.FilterDateRangePanel.PerformLayout();
            this.FilterGroupByPanel.ResumeLayout(false);
            this.FilterGroupByPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The list of statements or groups. Each row's Tag holds either a Statement or a
        /// GroupedStatements.
        /// </summary>
        private Controls.ListView StatementsListView;
        private Button PrintStatementButton;
        /// <summary>
        /// A top-down flow panel with AutoScroll. It holds the detail sections and is rebuilt on
        /// every selection change.
        /// </summary>
        private StatementPanel StatementPanel;
        private Button SendStatementEmailButton;
        private Button ExportStatementButton;
        private RadioButton CustomRadioButton;
        private RadioButton DailyRadioButton;
        private RadioButton MonthlyRadioButton;
        /// <summary>
        /// Its CheckedChanged and DateRangeChanged handlers both copy FromDate and ToDate into the
        /// filter fields.
        /// </summary>
        private DateRangePanel CustomDateRangePanel;
        /// <summary>
        /// The preset range. Its Text and DateRange are rewritten in the constructor for restricted
        /// users.
        /// </summary>
        private DateRangeRadioButton FixedDateRangeRadioButton;
        private Panel FilterDateRangePanel;
        private Panel FilterGroupByPanel;
        private Label StatementInfoLabel;
        private Label StatementDateLabel;
    }
}
