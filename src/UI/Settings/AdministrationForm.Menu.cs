/*
 * Builds the administration sidebar and loads what its entries show in the content area. The
 * category part of the sidebar comes from the database as group labels, category buttons and
 * hidden subcategory buttons. The add, edit, remove and click handlers below are wired to those
 * controls. Every add, edit or remove writes to the database, rebuilds the whole sidebar with
 * LoadMenu and, when the parent field is set, calls its ReloadCategories. Category clicks fill the
 * product list, stock categories fill their filter combo box, and column clicks re-sort a list
 * view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.UI.Controls;
using SyroFen.CytaVik.UI.Settings.Controls;
using SyroFen.CytaVik.UI.Settings.Tabs;
using ListView = SyroFen.CytaVik.UI.Settings.Controls.ListView;
using MenuItem = SyroFen.CytaVik.UI.Settings.MenuItem;

namespace SyroFen.CytaVik.UI.Settings {
	public partial class AdministrationForm : Form {
		/// <summary>
		/// Naloaduje kategorie z databáze a vytvoří menu.
		/// </summary>
		public void LoadMenu(bool selectFirstCategory = false) {
			// Top margin for the first item of each later section. Each section sets it to 24
			// pixels, and the first button added resets it to empty, so only that button gets the
			// gap even when earlier buttons in the section are hidden by permissions.
			Padding margin = Padding.Empty;

			// Suspend sidebar
			pnlSidebar.SuspendLayout();
			// The sidebar is rebuilt from nothing on every call. The logo is added first, so it
			// always sits at index 0, and the first-category selection relies on this by looking
			// at index 1 or 2.
			pnlSidebar.Controls.Clear();

			// Logo zákaska
			pnlSidebar.Controls.Add(new PictureBox
			{
				Image = Properties.Resources.logo,
				Height = 90,
				Margin = new Padding(30, 4, 0, 16),
				SizeMode = PictureBoxSizeMode.Zoom,
				Width = pnlSidebar.Width - 70
			});

			// Nastavit první skupinu kategorií, nebyly-li nalezena žádná data
			List<Category> categoryGroups = Database.GetCategoryGroups();
			// With no groups, a single null entry makes the loop run once. GetCategories(0) then
			// loads ungrouped top-level categories, and no group label is drawn.
			if (categoryGroups.Count == 0) {
				categoryGroups.Add(null);
			}

			foreach (Category categoryGroup in categoryGroups) {
				// Popisek skupiny kategorií
				if (categoryGroup != null) {
					// The label carries its group in Tag, which the add, edit and remove handlers
					// read back. Removal is offered only when the group's Count is zero.
					CategoryGroupLabel label = new CategoryGroupLabel(categoryGroup.Name)
					{
						Tag = categoryGroup,
						ShowRemoveButton = (categoryGroup.Count == 0)
					};
					label.AddButtonClicked += new EventHandler(CategoryMenuItem_AddButtonClicked);
					label.EditButtonClicked += new EventHandler(CategoryMenuItem_EditButtonClicked);
					label.MouseLeave += new EventHandler(CategoryMenuItem_MouseLeave);
					// This handler captures the label and reads the group from its Tag. After the
					// delete it rebuilds the menu, which drops this label as well.
					label.RemoveButtonClicked += delegate {
						Category category = (Category) label.Tag;
						if (MessageBox.Show(string.Format("Opravdu si přejete skupinu kategorií '{0}' odebrat?\n\nUpozornění: Všechny kategorie, podkategorie a produkty v této skupině kategorií budou odstraněny také!", category.Name), "Odebrat skupinu kategorií", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
							Database.DeleteCategory(category.Id);
							LoadMenu();
							if (parent != null) parent.ReloadCategories();
						}
					};
					pnlSidebar.Controls.Add(label);
				}

				// Kategorie
				List<Category> categories = Database.GetCategories(categoryGroup != null ? categoryGroup.Id : 0);
				// Each category becomes a visible button, followed directly by its subcategory
				// buttons. Those start hidden and are shown by OnCategoryClick or SelectCategory.
				if (categories.Count > 0) {
					foreach (Category category in categories) {
						// Remove is offered only when the category's Count is zero. The same
						// handlers are shared with the group labels and are told apart by sender
						// type.
						CategoryButton catButton = new CategoryButton(category)
						{
							Image = Properties.Resources.IconFolderClosed,
							ImageAlign = ContentAlignment.MiddleLeft,
							ShowRemoveButton = (category.Count == 0),
							TextImageRelation = TextImageRelation.ImageBeforeText
						};
						catButton.AddButtonClicked += new EventHandler(CategoryMenuItem_AddButtonClicked);
						catButton.Click += new EventHandler(OnCategoryClick);
						catButton.EditButtonClicked += new EventHandler(CategoryMenuItem_EditButtonClicked);
						catButton.MouseLeave += new EventHandler(CategoryMenuItem_MouseLeave);
						catButton.RemoveButtonClicked += new EventHandler(CategoryMenuItem_RemoveButtonClicked);
						pnlSidebar.Controls.Add(catButton);

						// Podkategorie
						foreach (Category subcategory in Database.GetCategories(category.Id)) {
							// Subcategories cannot have children here, so their add button is
							// turned off.
							SubcategoryButton subcatButton = new SubcategoryButton(subcategory)
							{
								ShowAddButton = false,
								ShowRemoveButton = (subcategory.Count == 0),
								Visible = false
							};
							subcatButton.Click += new EventHandler(OnCategoryClick);
							subcatButton.EditButtonClicked += new EventHandler(CategoryMenuItem_EditButtonClicked);
							subcatButton.MouseLeave += new EventHandler(CategoryMenuItem_MouseLeave);
							subcatButton.RemoveButtonClicked += new EventHandler(CategoryMenuItem_RemoveButtonClicked);
							pnlSidebar.Controls.Add(subcatButton);
						}
					}

					// Pokud je ve skupině kategorií přímo produkt, přidá se "fake" kategorie pro zobrazení těchto produktů
					if (categoryGroup != null && Database.GetProductsCountInCategory(categoryGroup.Id) > 0) {
						// The group itself is shown as a category button so products stored
						// directly in the group can be listed. Add, edit and remove are all off
						// because the group is edited through its label.
						CategoryButton catButton = new CategoryButton(categoryGroup)
						{
							Image = Properties.Resources.IconFolderClosed,
							ImageAlign = ContentAlignment.MiddleLeft,
							ShowAddButton = false,
							ShowEditButton = false,
							ShowRemoveButton = false,
							TextImageRelation = TextImageRelation.ImageBeforeText
						};
						catButton.Click += new EventHandler(OnCategoryClick);
						pnlSidebar.Controls.Add(catButton);
					}

				} else {
					// Nejsou-li nalezeny žádné kategorie, zobrazit v menu pouze "fake"
					CategoryButton catButton = new CategoryButton(categoryGroup)
					{
						Image = Properties.Resources.IconFolderClosed,
						ImageAlign = ContentAlignment.MiddleLeft,
						ShowAddButton = (categoryGroup == null),
						ShowEditButton = false,
						ShowRemoveButton = false,
						TextImageRelation = TextImageRelation.ImageBeforeText
					};
					// Add is shown on this placeholder only when there is no group (categoryGroup
					// is null), so a new top-level category can still be created from an empty
					// menu. The placeholder's Category is null, and clicking it lists all
					// products.
					catButton.AddButtonClicked += new EventHandler(CategoryMenuItem_AddButtonClicked);
					catButton.Click += new EventHandler(OnCategoryClick);
					pnlSidebar.Controls.Add(catButton);
				}
			}

			// Tlačítko 'Nová kategorie'
			if (User.Admin) {
				// Selectable is false, so this button opens a dialog but does not take a selected
				// state like the category buttons.
				TabButton btnAddCategory = new TabButton
				{
					Image = Properties.Resources.IconAdd,
					ImageAlign = ContentAlignment.MiddleLeft,
					Text = "Přidat kategorii",
					TextImageRelation = TextImageRelation.ImageBeforeText,
					Selectable = false
				};
				// InsertCategory returns the new Id, and zero is treated as a failed insert, so
				// nothing is reloaded. On success the new category is selected in the rebuilt
				// menu.
				btnAddCategory.Click += delegate {
					using (CategoryForm frm = new CategoryForm()) {
						if (frm.ShowDialog() == DialogResult.OK) {
							Category category = frm.Category;
							category.Id = Database.InsertCategory(category);
							if (category.Id != 0) {
								LoadMenu();
								SelectCategory(category);
								if (parent != null)
									parent.ReloadCategories();
							}
						}
					}
				};
				btnAddCategory.MouseLeave += new EventHandler(CategoryMenuItem_MouseLeave);
				pnlSidebar.Controls.Add(btnAddCategory);
			}

			// CRS Terminal
			if (Program.Modules.CrsTerminal.Enabled) {
				// CRS Terminal always has its own 24-pixel top margin and does not use or reset
				// the shared margin value.
				TabButton btnCrsTerminal = new TabButton
				{
					ImageAlign = ContentAlignment.MiddleLeft,
					Margin = new Padding(0, 24, 0, 0),
					Tag = TabType.Settings,
					Text = "CRS Terminal",
					TextImageRelation = TextImageRelation.ImageBeforeText,
				};
				btnCrsTerminal.Click += new EventHandler(delegate {
					pnlContent.SelectTab("tabCrsTerminal");
				});
				pnlSidebar.Controls.Add(btnCrsTerminal);
			}

			// Mapa
			margin = new Padding(0, 24, 0, 0);
			if (Program.Config.Map && User.Admin) {
				TabButton btnMapa = new TabButton
				{
					Image = Properties.Resources.IconMap,
					ImageAlign = ContentAlignment.MiddleLeft,
					Margin = margin,
					Tag = TabType.Map,
					Text = "Mapka",
					TextImageRelation = TextImageRelation.ImageBeforeText,
				};
				btnMapa.Click += new EventHandler(delegate {
					pnlContent.SelectTab("tabMapEditor");
				});
				pnlSidebar.Controls.Add(btnMapa);
				margin = Padding.Empty;
			}

			// Stoly
			if (!Program.Config.Map) {
				// Tables need either of the two modules to be enabled and admin rights.
				if (Program.Modules.Plazaro.Enabled || Program.Modules.Tables.Enabled) {
					if (User.Admin) {
						TabButton btnTables = new TabButton
						{
							Image = Properties.Resources.IconTable,
							ImageAlign = ContentAlignment.MiddleLeft,
							Margin = margin,
							Tag = TabType.Map,
							Text = "Stoly",
							TextImageRelation = TextImageRelation.ImageBeforeText,
						};
						btnTables.Click += new EventHandler(delegate {
							pnlContent.SelectTab("tabTables");
						});
						pnlSidebar.Controls.Add(btnTables);
					}
				}
			}

			// Sklad
			margin = new Padding(0, 24, 0, 0);
			// The stock section opens for admins or for users allowed to view stock. Its sub items
			// are linked to the expandable parent through the last constructor argument.
			if (User.Admin || User.ViewStock) {
				ExpandableMenuItem stockMenu = new ExpandableMenuItem("Sklad", Properties.Resources.IconStock) {
					Margin = margin
				};
				pnlSidebar.Controls.Add(stockMenu);
				pnlSidebar.Controls.Add(new SubMenuItem("Skladové položky", delegate {
					pnlContent.SelectTab("tabStock");
				}, stockMenu) {
					Tag = TabType.Stock
				});
				pnlSidebar.Controls.Add(new SubMenuItem("Pohyby položek", delegate {
					pnlContent.SelectTab("tabStockMovements");
				}, stockMenu));
				pnlSidebar.Controls.Add(new SubMenuItem("Nákupní seznam", delegate {
					LoadContent(new ShoppingListTab(this));
				}, stockMenu));
				pnlSidebar.Controls.Add(new SubMenuItem("Dodavatelé", delegate {
					pnlContent.SelectTab("tabStockSuppliers");
				}, stockMenu));
				// Reset after the stock header has taken the gap, so the customers button that
				// follows sits tight under the stock section.
				margin = Padding.Empty;
			}

			// Zákazníci
			if (User.Admin) {
				TabButton btnCustomers = new TabButton
				{
					Image = Properties.Resources.IconCustomerGroups,
					ImageAlign = ContentAlignment.MiddleLeft,
					Margin = margin,
					Tag = TabType.Customers,
					Text = "Zákazníci",
					TextImageRelation = TextImageRelation.ImageBeforeText,
				};
				btnCustomers.Click += new EventHandler(delegate {
					pnlContent.SelectTab("tabCustomers");
				});
				pnlSidebar.Controls.Add(btnCustomers);
			}

			// Uzávěrky
			margin = new Padding(0, 24, 0, 0);
			// Statements open for admins or for users with that view permission. The other report
			// items below require admin rights.
			if (User.Admin || User.HasViewPermission(User.ViewPermission.Statements)) {
				MenuItem btnUzavery = new MenuItem("Uzávěrky", Properties.Resources.archive_32x24, new EventHandler(delegate {
					LoadContent(new StatementsTab(this, User));
				})) {
					Margin = margin
				};
				pnlSidebar.Controls.Add(btnUzavery);
				// Each report item clears the margin after use, so whichever of these is added
				// first gets the 24-pixel gap. For a non-admin with statement rights, that is the
				// only one.
				margin = Padding.Empty;
			}

			// Účtenky
			if (User.Admin) {
				MenuItem btnArchive = new MenuItem("Účtenky", Properties.Resources.IconInvoice, new EventHandler(delegate {
					LoadContent(new ReceiptsTab(this, User));
				})) {
					Margin = margin
				};
				pnlSidebar.Controls.Add(btnArchive);
				margin = Padding.Empty;
			}

			// Statistiky
			if (User.Admin) {
				MenuItem btnStats = new MenuItem("Statistiky", Properties.Resources.pie_chart_32x24, new EventHandler(delegate {
					LoadContent(new StatisticsTab(this, User));
				})) {
					Margin = margin
				};
				pnlSidebar.Controls.Add(btnStats);
				margin = Padding.Empty;
			}

			// Stornované položky
			if (User.Admin) {
				MenuItem btnCanceled = new MenuItem("Stornované položky", Properties.Resources.cross_32x24, new EventHandler(delegate {
					LoadContent(new CancellationsTab(this));
				})) {
					Margin = margin
				};
				pnlSidebar.Controls.Add(btnCanceled);
				margin = Padding.Empty;
			}

			// Nastavení
			if (User.Admin) {
				// The settings header sets its 24-pixel margin directly instead of using the
				// shared margin value.
				ExpandableMenuItem settingsMenu = new ExpandableMenuItem("Nastavení", Properties.Resources.IconSettings) {
					Margin = new Padding(0, 24, 0, 0)
				};
				pnlSidebar.Controls.Add(settingsMenu);
				pnlSidebar.Controls.Add(new SubMenuItem("Podnik", delegate {
					pnlContent.SelectTab("tabCompany");
				}, settingsMenu) {
					Tag = TabType.Company
				});
				// User administration appears only when Config.AdminUsers is on.
				if (Program.Config.AdminUsers) {
					pnlSidebar.Controls.Add(new SubMenuItem("Uživatelé a oprávnění", delegate {
						pnlContent.SelectTab("tabUsers");
					}, settingsMenu) {
						Tag = TabType.Users
					});
				}
				pnlSidebar.Controls.Add(new SubMenuItem("Tisk", delegate {
					pnlContent.SelectTab("tabPrinters");
				}, settingsMenu) {
					Tag = TabType.Printers
				});
				pnlSidebar.Controls.Add(new SubMenuItem("Platební terminál", delegate {
					LoadContent(new TerminalTab(this));
				}, settingsMenu) {
					Tag = TabType.Settings
				});
				pnlSidebar.Controls.Add(new SubMenuItem("Váha", delegate {
					pnlContent.SelectTab("tabWeightingScale");
				}, settingsMenu));
				pnlSidebar.Controls.Add(new SubMenuItem("Ostatní", delegate {
					LoadContent(new SettingsTab(this));
				}, settingsMenu) {
					Tag = TabType.Settings
				});
			}

			// Poslední položce uprav padding
			if (pnlSidebar.Controls.Count > 0) {
				// Extra bottom spacing goes on whichever control ended up last, which depends on
				// permissions and modules. Existing left, top and right margins are kept.
				Control lastControl = pnlSidebar.Controls[pnlSidebar.Controls.Count - 1];
				lastControl.Margin = new Padding(lastControl.Margin.Left, lastControl.Margin.Top, lastControl.Margin.Right, 24);
			}

			// Vynutit aktualizaci sidebaru
			pnlSidebar.ResumeLayout();

			// Vybrat první kategorii
			if (selectFirstCategory)
				SelectFirstCategory();
		}

		/// <summary>
		/// Shows a control built on demand inside the shared tabContent page. The control is sized
		/// to the page and anchored on all four sides so it resizes with it.
		/// </summary>
		private void LoadContent(Control control) {
			control.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			control.Size = tabContent.Size;
			tabContent.SuspendLayout();
			// The previous control is removed first, so the page only ever holds the latest
			// content.
			tabContent.Controls.Clear();
			tabContent.Controls.Add(control);
			tabContent.ResumeLayout();
			pnlContent.SelectTab("tabContent");
		}

		/// <summary>
		/// The new category's parent comes from the sender: a category button gives its category, a
		/// group label gives the group in its Tag. Any other sender passes parent Id 0.
		/// </summary>
		private void CategoryMenuItem_AddButtonClicked(object sender, EventArgs e) {
			Category parent = null;
			if (sender is CategoryButton) {
				parent = ((CategoryButton) sender).Category;
			} else if (sender is CategoryGroupLabel) {
				parent = ((CategoryGroupLabel) sender).Tag as Category;
			}

			// Inside this method, parent is the local category. The form field of the same name is
			// reached as this.parent.
			using (CategoryForm frm = new CategoryForm(null, parent != null ? parent.Id : 0)) {
				if (frm.ShowDialog() == DialogResult.OK) {
					Category category = frm.Category;
					category.Id = Database.InsertCategory(category);
					if (category.Id != 0) {
						LoadMenu();
						SelectCategory(category);
						if (this.parent != null)
							this.parent.ReloadCategories();
					}
				}
			}
		}

		/// <summary>
		/// The dialog receives the existing object, and that same object is then passed to
		/// UpdateCategory. A null category, such as a placeholder button's, returns early without
		/// opening the dialog.
		/// </summary>
		private void CategoryMenuItem_EditButtonClicked(object sender, EventArgs e) {
			Category category = null;
			if (sender is CategoryButton) {
				category = ((CategoryButton) sender).Category;
			} else if (sender is CategoryGroupLabel) {
				category = ((CategoryGroupLabel) sender).Tag as Category;
			}

			// Kategorie nesmí být prázdná
			if (category == null)
				return;

			using (CategoryForm frm = new CategoryForm(category, 0)) {
				if (frm.ShowDialog() == DialogResult.OK) {
					Database.UpdateCategory(category);
					LoadMenu();
					// Groups are shown as labels, and SelectCategory searches only category and
					// subcategory buttons, so only non-group categories are re-selected.
					if (!category.Group)
						SelectCategory(category);
					if (parent != null)
						parent.ReloadCategories();
				}
			}
		}

		/// <summary>
		/// Acts only when the sender is a CategoryButton with a category. The confirmation defaults
		/// to No, and the database delete happens only on Yes.
		/// </summary>
		private void CategoryMenuItem_RemoveButtonClicked(object sender, EventArgs e) {
			CategoryButton btn = sender as CategoryButton;
			if (btn == null)
				return;

			Category category = btn.Category;
			if (category == null)
				return;

			// Odstranit kategorii
			if (category != null && MessageBox.Show(string.Format("Opravdu si přejete kategorii '{0}' odebrat?\n\nUpozornění: Všechny podkategorie a produkty v této kategorii budou smazány také!", category.Name), "Odebrat kategorii", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				Database.DeleteCategory(category.Id);
				LoadMenu();
				if (parent != null)
					parent.ReloadCategories();
			}
		}

		/// <summary>
		/// Hides the hover controls of every other category button and group label, leaving the
		/// sender's own controls alone.
		/// </summary>
		private void CategoryMenuItem_MouseLeave(object sender, EventArgs e) {
			// Skrýt všechna nevolající tlačítka
			foreach (Control control in pnlSidebar.Controls) {
				if (control is CategoryButton || control is CategoryGroupLabel) {
					if (control != sender) {
						if (control is CategoryButton) {
							((CategoryButton) control).HideControls();
						} else if (control is CategoryGroupLabel) {
							((CategoryGroupLabel) control).HideControls();
						}
					}
				}
			}
		}

		/// <summary>
		/// Restores the selection after a rebuild, matching buttons by Id. For a subcategory, it
		/// finds the parent's button, shows that parent's children and selects the matching child.
		/// For a top-level category, it selects its button and shows its children.
		/// </summary>
		private void SelectCategory(Category category) {
			// Only the first matching button is used, and break stops the search. If no button
			// matches, every subcategory keeps its current visibility.
			if (category.Parent != null) {
				foreach (Control button in pnlSidebar.Controls) {
					if (button is CategoryButton && ((CategoryButton) button).Category.Id == category.Parent.Id) {
						foreach (Control subcategory in pnlSidebar.Controls) {
							if (subcategory is SubcategoryButton) {
								SubcategoryButton subcatButton = subcategory as SubcategoryButton;
								subcatButton.Visible = (subcatButton.Category != null && subcatButton.Category.Parent != null && subcatButton.Category.Parent.Id == category.Parent.Id);
								// Vybrat novou podkategorii
								if (subcatButton.Category.Id == category.Id) {
									subcatButton.Selected = true;
								}
							}
						}
						break;
					}
				}
			} else {
				foreach (Control button in pnlSidebar.Controls) {
					if (button is CategoryButton && ((CategoryButton) button).Category.Id == category.Id) {
						((CategoryButton) button).Selected = true;
						foreach (Control subcategory in pnlSidebar.Controls) {
							if (subcategory is SubcategoryButton) {
								SubcategoryButton subcatButton = subcategory as SubcategoryButton;
								subcatButton.Visible = (subcatButton.Category != null && subcatButton.Category.Parent != null && subcatButton.Category.Parent.Id == category.Id);
							}
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Vybere první kategorii v menu
		/// </summary>
		private void SelectFirstCategory() {
            ((Button)((pnlSidebar.Controls[1] is Button) ? pnlSidebar.Controls[1] : pnlSidebar.Controls[2])).PerformClick();
		}

		/// <summary>
		/// Toggles order when the same column is clicked again, and starts ascending on a new
		/// column. For example, sorted by column 2 ascending, clicking 2 gives descending; clicking
		/// 4 gives column 4 ascending.
		/// </summary>
		private void SortListView(ListView listView, int column, ListViewColumnSorter columnSorter) {
			if (column == columnSorter.SortColumn) {
				columnSorter.Order = columnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			} else {
				columnSorter.SortColumn = column;
				columnSorter.Order = SortOrder.Ascending;
			}

			// Aktualizovat šipku na listview extension metodou
			listView.SetSortIcon(column, columnSorter.Order);

			// Definitivně vynutit seřazení
			listView.Sort();
		}

		/// <summary>
		/// Handles both category and subcategory buttons. A null Category, as on the ungrouped
		/// placeholder, lists all products.
		/// </summary>
		private void OnCategoryClick(object sender, EventArgs e)
		{
            Category category = ((CategoryButton)sender).Category;

			// Zobrazit podkategorie a aktualizovat ikony složek
			if (sender is CategoryButton) {
				pnlSidebar.SuspendLayout();
				foreach (Control control in pnlSidebar.Controls) {
					if (control is SubcategoryButton) {
						SubcategoryButton subcatButton = control as SubcategoryButton;
						// Parents are compared by reference here, unlike SelectCategory, which
						// compares Id values. A subcategory is shown if its parent is the clicked
						// category or shares the clicked category's parent, so clicking a
						// subcategory keeps its siblings open.
						subcatButton.Visible = (subcatButton.Category != null && category != null && (subcatButton.Category.Parent == category || subcatButton.Category.Parent == category.Parent));
					} else if (control is CategoryButton) {
						CategoryButton catButton = control as CategoryButton;
						// The clicked category and its parent get the open folder icon, and all
						// others are reset to closed.
						catButton.Image = (catButton.Category == category || (category != null && catButton.Category == category.Parent)) ? Properties.Resources.IconFolderOpen : Properties.Resources.IconFolderClosed;
					}
				}
				pnlSidebar.ResumeLayout(true);
			}

			// Reset filtru
			txtProductSearch.Text = "";
			// The search text and the all-products checkbox are cleared before the list is
			// refilled, so an earlier filter does not carry over.
			chkAllProducts.Checked = false;

			// Zobrazit produkty v kategorii
			int maxShowItems = 0;
			List<Product> prods;
			// At most 250 products are fetched, while the count covers all of them.
			if (category != null) {
				lblCategoryTitle.Text = category.Name;
				lblCategoryType.Text = (category.Parent == null ? "Hlavní kategorie" : category.Parent.Name);
				maxShowItems = Database.GetProductsCount(category.Id, null);
				prods = Database.GetProducts(category.Id, null, 0, 250);
			} else {
				lblCategoryTitle.Text = "Všechny produkty";
				lblCategoryType.Text = "";
				maxShowItems = Database.GetProductsCount(0, null);
				prods = Database.GetProducts(0, null, 0, 250);
			}
			// Shown when the total exceeds the 250 loaded. For example, 300 products in the
			// category shows the label while 250 rows are listed.
			lblTooManyProducts.Visible = (maxShowItems > 250);

			lstProducts.BeginUpdate();
			// The sorter is detached while items are added, which stops the ListView from
			// re-sorting after every add. It is reattached once the list is full. Column 3 is also
			// hidden (width 0) when the sender is a subcategory button, and 160 pixels wide
			// otherwise.
			lstProducts.ListViewItemSorter = null;
			lstProducts.Items.Clear();

			// Načíst produkty
			foreach (Product product in prods) {
				AddItemToProductsList(product);
			}

			// Aktualizuj šířku sloupce Kategorie
			lstProducts.Columns[3].Width = (sender is SubcategoryButton) ? 0 : 160;

			// Obnovit ListViewItem sorter
			lstProducts.ListViewItemSorter = lstProductsColumnSorter;

			// Aplikace změn na ListView
			lstProducts.EndUpdate();

			// Nakonec zobrazit tab kategorie
			pnlContent.SelectTab("tabCategory");
		}

        private void ReloadStockCategoryFilter()
        {
            // Remembers the chosen category by text, ignoring index 0, which is the "all
            // categories" entry added first below.
            var oldValue = cmbStockCategoryFilter.SelectedIndex > 0 ? (string)cmbStockCategoryFilter.SelectedItem : null;
            cmbStockCategoryFilter.BeginUpdate();
            cmbStockCategoryFilter.Items.Clear();
            cmbStockCategoryFilter.Items.Add("Všechny kategorie");
            cmbStockCategoryFilter.Items.AddRange(Database.GetStockCategories().ToArray());
            cmbStockCategoryFilter.EndUpdate();
            // The handler is detached while the selection is restored, so setting SelectedIndex
            // does not fire it. Removing it before adding it back leaves exactly one subscription
            // afterwards.
            cmbStockCategoryFilter.SelectedIndexChanged -= cmbStockCategoryFilter_SelectedIndexChanged;
            if (oldValue == null)
            {
                cmbStockCategoryFilter.SelectedIndex = 0;
            }
            else
            {
                // The search starts at 1 to skip the "all" entry. A remembered name no longer in
                // the list leaves the index at -1 after Clear, and the check below falls back to
                // 0.
                for (int i = 1; i < cmbStockCategoryFilter.Items.Count; i++)
                {
                    if ((string)cmbStockCategoryFilter.Items[i] == oldValue)
                    {
                        cmbStockCategoryFilter.SelectedIndex = i;
                        break;
                    }
                }
                if (cmbStockCategoryFilter.SelectedIndex < 0)
                    cmbStockCategoryFilter.SelectedIndex = 0;
            }
            cmbStockCategoryFilter.SelectedIndexChanged += cmbStockCategoryFilter_SelectedIndexChanged;
        }
	}
}
