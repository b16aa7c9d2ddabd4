/*
 * Tests the administration window and its editor dialogs by building rows through Database,
 * opening the forms and reaching their private handlers, fields and events by reflection through
 * Call, Get and Raise. A handler that opens a dialog blocks until the dialog closes, so the
 * answers are queued beforehand as Steps in a Modal, whose timer acts on each matching form in
 * turn. Modal.Done is then called inside the same using block, failing the test if an answer threw
 * or a queued dialog never appeared. Names get a fresh counter suffix, so Single lookups find this
 * run's rows even though the database keeps rows from other tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Repositories;
using SyroFen.CytaVik.Services;
using SyroFen.CytaVik.UI;
using SyroFen.CytaVik.UI.Dialogs;
using SyroFen.CytaVik.UI.Settings;
using SyroFen.CytaVik.UI.Settings.Controls;
using Xunit;
using CustomerForm = SyroFen.CytaVik.UI.Settings.CustomerForm;
using ListView = System.Windows.Forms.ListView;
using TabButton = SyroFen.CytaVik.UI.Controls.TabButton;

namespace SyroFen.CytaVik.Tests {
	/// <summary>
	/// Administration part 1 under Xvfb, through the form's own handlers (called by name) and its
	/// dialogs, which the steps given to Modal answer in turn, message boxes included.
	/// </summary>
	[Collection("Database")]
	public class AdministrationTests {
		/// <summary>
		/// Shared counter, incremented before each use, so every name built from it is new within
		/// the run.
		/// </summary>
		static int n;

		/// <summary>
		/// xUnit builds a new instance for each test, so both config flags are cleared before every
		/// test method.
		/// </summary>
		public AdministrationTests(DatabaseFixture fixture) {
			Program.Config.FirstRun = Program.Config.RequireLogin = false;
		}

		[Fact]
		public void OpensFromTheMainWindowWithTheCategoryTree() {
			var group = Category("Nápoje", null, true);
			var category = Category("Pivo", group);
			bool shown = false;
			// Steps in order: check and close the first window, start scale autodetection in the
			// second, answer its message box, then close the form once the button text is back to
			// "Autodetekce".
			using (var modal = new Modal(On<AdministrationForm>(form => {
				var sidebar = form.pnlSidebar.Controls.Cast<Control>();
				// Only recorded here; the assert runs after the using, outside the timer's posted
				// action.
				shown = sidebar.OfType<CategoryGroupLabel>().Any(x => x.Text == group.Name) && sidebar.OfType<CategoryButton>().Any(x => x.Text == category.Name);
				form.Close();
			}), On<AdministrationForm>(form => {
				// The scale's autodetect of a form opened again reaches it, though the first form is gone.
				Get<TabControl>(form, "pnlContent").SelectTab("tabWeightingScale");
				Find<ComboBox>(form, "cmbWeightingScale").SelectedItem = "TScale QHW";
				Call(form, "btnAutodetectWeightingScaleCommunication_Click");
			}), Box(DialogResult.OK), new Step {
				Fits = form => form is AdministrationForm && Find<Button>(form, "btnAutodetectWeightingScaleCommunication").Text == "Autodetekce",
				Act = form => form.Close()
			}))
			using (var window = new MainForm()) {
				window.Show();
				// Each call shows the administration window modally and returns only after a step
				// closes it, so the second call is the reopened form.
				Call(window, "btnAdministration_Click");
				Call(window, "btnAdministration_Click");
				modal.Done();
			}
			Assert.True(shown);
		}

		[Fact]
		public void EveryMenuEntryOpensItsTab() {
			// A tab that throws while it loads fails the test.
			Database.UpdateConfig("moduleCrsTerminal", "1");
			Database.InsertStatement(1);
			Program.Config.AdminUsers = true;
			// Control.OnClick is protected, so it is invoked by reflection to raise Click on every
			// sidebar button.
			var click = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
			WithAdministration(form => {
				// The list is copied first, because clicking may rebuild the sidebar's controls.
				// "Přidat kategorii" opens a CategoryForm, and no step here answers it.
				foreach (var button in form.pnlSidebar.Controls.OfType<Button>().Where(x => x.Text != "Přidat kategorii").ToList()) {
					click.Invoke(button, new object[] { EventArgs.Empty });
					// Lets the tab's loading run before the next click, so an exception surfaces
					// on that tab.
					Application.DoEvents();
				}
			});
			Database.UpdateConfig("moduleCrsTerminal", "0");
		}

		[Fact]
		public void GroupWithItsCategoriesIsAddedAndDeletedWithItsTree() {
			string name = "Jídla " + ++n;
			WithAdministration(form => {
				// Opens a CategoryForm, answered by the first step, which names it and ticks the
				// group box.
				form.pnlSidebar.Controls.OfType<TabButton>().Single(x => x.Text == "Přidat kategorii").PerformClick();
				var label = form.pnlSidebar.Controls.OfType<CategoryGroupLabel>().Single(x => x.Text == name);
				var group = (Category)label.Tag;
				Assert.True(group.Group);

				// The label is passed as sender; the second CategoryForm step names this new child
				// "Polévky".
				Call(form, "CategoryMenuItem_AddButtonClicked", label);
				// Single holds because the new group has exactly this one child.
				var soups = Database.GetCategories(group.Id).Single();
				var hot = Category("Teplé", soups);
				Database.InsertProduct(new Product { Name = "Gulášová " + n, Category = hot, Price = 59, Tax = 12, Unit = "ks", Valid = true });

				// Raises the label's event through its delegate field; the Box(Yes) step confirms
				// the deletion.
				Raise(form.pnlSidebar.Controls.OfType<CategoryGroupLabel>().Single(x => x.Text == name), "RemoveButtonClicked");
				Assert.DoesNotContain(form.pnlSidebar.Controls.OfType<CategoryGroupLabel>(), x => x.Text == name);
				Assert.DoesNotContain(Database.GetCategoryGroups(), x => x.Id == group.Id);
				// Deleting the group also removes the nested category and its product, as the next
				// two asserts show.
				Assert.Empty(Database.GetCategories(soups.Id));
				Assert.Empty(Database.GetProducts(0, "Gulášová " + n));
			}, On<CategoryForm>(form => { Field<TextBox>(form, "Název").Text = name; Field<CheckBox>(form, "Skupina kategorií").Checked = true; Save(form); }),
				On<CategoryForm>(form => { Field<TextBox>(form, "Název").Text = "Polévky"; Save(form); }),
				Box(DialogResult.Yes));
		}

		[Fact]
		public void CategoryWithoutNameIsRefused() {
			string caption = null;
			// Save with an empty name brings up a message box whose caption is captured; the form
			// is then closed, so ShowDialog returns Cancel.
			using (var modal = new Modal(On<CategoryForm>(Save), Box(DialogResult.OK, text => caption = text), On<CategoryForm>(form => form.Close())))
			using (var form = new CategoryForm()) {
				Assert.Equal(DialogResult.Cancel, form.ShowDialog());
				modal.Done();
			}
			Assert.Equal("Chyba", caption);
		}

		[Fact]
		public void ProductIsAddedWithRecipeAndAvailability() {
			string name = "Palačinka " + ++n;
			var flour = new StockItem { Name = "Mouka " + n, Unit = "kg", Category = "" };
			flour.Id = Database.InsertStockItem(flour);
			// AddRecipeItem shows NewRecipeItemForm modally, so btnSave is clicked only after the
			// next step has saved that recipe line.
			WithAdministration(form => Call(form, "btnAddProduct_Click"), On<ProductForm>(form => {
				Find<TextBox>(form, "txtName").Text = name;
				Find<NumericUpDown>(form, "numPrice").Value = 89;
				Find<CheckBox>(form, "chkValid").Checked = true;
				Find<RadioButton>(form, "rbAvailableDay").Checked = true;
				Find<DateTimePicker>(form, "dtpAvailableDate").Value = DateTime.Today.AddDays(1);
				Call(form, "AddRecipeItem");
				Find<Button>(form, "btnSave").PerformClick();
			}), On<NewRecipeItemForm>(form => {
				Field<ComboBox>(form, "Skladová položka").Text = flour.Name;
				Field<NumericUpDown>(form, "Množství na 1 ks produktu").Value = 0.2m;
				Save(form);
			}));

			var product = Database.GetProducts(0, name).Single();
			Assert.Equal(89m, product.Price);
			Assert.Equal(DateTime.Today.AddDays(1), Database.GetProductAvailability(product.Id).Date);
			// The product's own stock item (made from its name) and the flour.
			Assert.Equal(new[] { flour.Name + " 0.2", name + " 1" }, Database.GetRecipe(product.Id).Select(x => x.Name + " " + x.Quantity.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture)).OrderBy(x => x));
		}

		[Fact]
		public void BulkEditChangesTheCheckedProducts() {
			var category = Category("Limonády", Category("Nealko", null, true));
			var ids = new[] { "Citronová", "Malinová" }.Select(x => Database.InsertProduct(new Product { Name = x + " " + n, Category = category, Price = 30, Tax = 21, Unit = "ks", Valid = true })).ToList();
			WithAdministration(form => {
				form.pnlSidebar.Controls.OfType<CategoryButton>().Single(x => x.Text == category.Name).PerformClick();
				// A fresh category holds just the two products inserted above.
				Assert.Equal(2, form.lstProducts.Items.Count);
				foreach (ListViewItem item in form.lstProducts.Items) item.Checked = true;
				Call(form, "btnEditProduct_Click");
				// Column 4 shows the price formatted as currency in Program.Config.Locale; after
				// the bulk edit, every row must read 55.
				Assert.All(form.lstProducts.Items.Cast<ListViewItem>(), x => Assert.Equal(55m.ToString("C", Program.Config.Locale), x.SubItems[4].Text));
			}, On<MultipleProductsForm>(form => {
				// Only the price box is ticked, so the dialog changes the price of the checked
				// products.
				Find<CheckBox>(form, "chkPrice").Checked = true;
				Find<NumericUpDown>(form, "numPrice").Value = 55;
				Find<Button>(form, "btnSave").PerformClick();
			}));
			Assert.All(ids, id => Assert.Equal(55m, Database.GetSimpleProduct(id).Price));
		}

		[Fact]
		public void UserOneIsNeverDeletedOthersAre() {
			var clerk = new User { Username = "Brigádník " + ++n, Password = "9" };
			clerk.ID = Database.InsertUser(clerk);
			WithAdministration(form => {
				Get<TabControl>(form, "pnlContent").SelectTab("tabUsers");
				var users = Get<ListView>(form, "lstUsers");
				// User 1 is tried first, then the clerk. The single Box(Yes) step answers the one
				// message box raised by the two deletions together; any second dialog would stay
				// unanswered and fail the test.
				foreach (var id in new[] { 1, clerk.ID }) {
					// Cleared so that only the target row is selected when the handler runs.
					users.SelectedItems.Clear();
					users.Items.Cast<ListViewItem>().Single(x => ((User)x.Tag).ID == id).Selected = true;
					Call(form, "btnDeleteUser_Click");
				}
				// Filtered to the two ids, since users from other tests stay in the list.
				Assert.Equal(new[] { 1 }, users.Items.Cast<ListViewItem>().Select(x => ((User)x.Tag).ID).Where(x => x == 1 || x == clerk.ID));
			}, Box(DialogResult.Yes));
			Assert.Contains(Database.GetUsers(), x => x.ID == 1);
			Assert.DoesNotContain(Database.GetUsers(), x => x.ID == clerk.ID);
		}

		[Fact]
		public void PrinterSettingsAndCategoriesAreSavedForItsTill() {
			int a = Category("Kuchyně", null).Id, b = Category("Bar", null).Id;
			var printer = new Printer("Tiskárna " + ++n) { Model = "", Encoding = Encoding.UTF8, Enabled = true, PrintOrders = true };
			printer.Id = Database.InsertPrinter(printer);
			// Called again with only b, the stored set becomes just b, so the call replaces the
			// categories rather than adding to them.
			Assert.True(Database.UpdatePrinterCategories(printer.Id, new[] { a, b }));
			Assert.Equal(new[] { a, b }, Database.GetAllPrinters(Program.Station.Id).Single(x => x.Id == printer.Id).CategoryIds.OrderBy(x => x));
			Assert.True(Database.UpdatePrinterCategories(printer.Id, new[] { b }));
			Assert.Equal(new[] { b }, Database.GetAllPrinters(Program.Station.Id).Single(x => x.Id == printer.Id).CategoryIds);

			printer.PrintOrders = false;
			printer.Portable = true;
			Database.UpdatePrinter(printer);
			var stored = Database.GetAllPrinters(Program.Station.Id).Single(x => x.Id == printer.Id);
			Assert.Equal(new[] { false, true }, new[] { stored.PrintOrders, stored.Portable });

			// Another till's printer is listed for that till alone.
			var own = Program.Station;
			// Program.Station is swapped so that InsertPrinter files the printer under the new
			// till; finally restores it for the rest of the run.
			var till = Program.Station = Database.InsertStation("Pokladna " + ++n);
			int other;
			try {
				other = Database.InsertPrinter(new Printer("Bar " + n) { Model = "", Encoding = Encoding.UTF8, Enabled = true, PrintReceipts = true });
			} finally {
				Program.Station = own;
			}
			Assert.Contains(Database.GetAllPrinters(till.Id), x => x.Id == other);
			Assert.DoesNotContain(Database.GetAllPrinters(own.Id), x => x.Id == other);
			// Without a station argument, only printers of the current station (own) are listed.
			Assert.DoesNotContain(Database.GetEnabledPrinters(), x => x.Id == other);
		}

		[Fact]
		public void TableGroupsAreCreatedAndEmptied() {
			string group = "Terasa " + ++n;
			// The second table picks the group that the first one made.
			var tables = Enumerable.Range(1, 2).Select(i => {
				var table = Edit(new TableForm(null), form => {
					Field<TextBox>(form, "Název").Text = group + "/" + i;
					Field<ComboBox>(form, "Skupina stolů (nepovinné)").Text = group;
				}).Table;
				table.Id = Database.InsertTable(table);
				return table;
			}).ToList();

			var stored = TableGroupRepository.GetFirstByName(group);
			// Both tables point to one stored group id.
			Assert.Equal(new[] { stored.Id, stored.Id }, TableRepository.GetAll().Where(x => x.Name.StartsWith(group)).Select(x => x.Group.Id));
			foreach (var table in tables) {
				table.Group = null;
				Database.UpdateTable(table);
			}
			// Once neither table refers to it, the group is gone.
			Assert.Null(TableGroupRepository.GetFirstByName(group));
		}

		[Fact]
		public void MapTablesAreSavedAndKeepTheirIds() {
			// With no steps, any modal dialog shown here is aborted after 20 s and fails Done.
			using (var modal = new Modal())
			using (var form = new Form { Size = new System.Drawing.Size(800, 600) }) {
				var editor = new MapEditor { Dock = DockStyle.Fill };
				form.Controls.Add(editor);
				form.Show();
				editor.UpdateTables(Database.GetMapTables());
				int count = Database.GetMapTables().Count;
				editor.AddTable();
				editor.AddTable();
				Assert.True(editor.Save());
				var saved = Database.GetMapTables();
				Assert.Equal(count + 2, saved.Count);
				Assert.True(editor.Save());
				// A second Save must not insert again: the ids stay the same and in the same
				// order.
				Assert.Equal(saved.Select(x => x.Id), Database.GetMapTables().Select(x => x.Id));
				modal.Done();
			}
		}

		[Fact]
		public void CustomerIsAddedAndEdited() {
			string name = "Novák " + ++n;
			Customer customer = null;
			// Steps: the new form is saved empty, its error box is answered OK, the same form is
			// then filled and saved, and the edit form gets the category.
			WithAdministration(form => {
				Get<TabControl>(form, "pnlContent").SelectTab("tabCustomers");
				Call(form, "btnAddCustomer_Click");
				customer = Database.GetCustomers().Single(x => x.Name == name);
				// Set to 10 in the third step, through the "Sleva %" field.
				Assert.Equal(10m, customer.Discount);
				Get<ListView>(form, "lstCustomers").Items.Cast<ListViewItem>().Single(x => ((Customer)x.Tag).Id == customer.Id).Selected = true;
				Call(form, "btnEditCustomer_Click");
			}, On<CustomerForm>(Save), Box(DialogResult.OK), On<CustomerForm>(form => {
				Field<TextBox>(form, "Jméno / název").Text = name;
				Field<NumericUpDown>(form, "Sleva %").Value = 10;
				Save(form);
			}), On<CustomerForm>(form => { Field<ComboBox>(form, "Kategorie").Text = "Stálí"; Save(form); }));
			Assert.Equal("Stálí", Database.GetCustomers("Stálí").Single(x => x.Id == customer.Id).Category);
		}

		[Fact]
		public void CrsTerminalPositionGetsItsProduct() {
			int product = Database.InsertProduct(new Product { Name = "Ryzlink " + ++n, Price = 60, Tax = 21, Unit = "0.1 l", Valid = true });
			var terminal = CrsTerminalRepository.GetAll().First();
			// Position number 3 is the key the final lookup uses.
			var position = Edit(new CrsTerminalPositionForm(new CrsTerminalPosition(3)), form => {
				var products = Field<ComboBox>(form, "Produkt");
				products.SelectedItem = products.Items.OfType<SimpleProduct>().Single(x => x.Id == product);
			}).Position;
			Assert.True(CrsTerminalPositionRepository.Update(terminal.Id, position));
			Assert.Equal(product, CrsTerminalPositionRepository.GetAll(terminal.Id).Single(x => x.Position == 3).Product.Id);
		}

		// ---- helpers, also used by the other Administration tests ----

		internal static User Admin => Database.GetUsers().Single(x => x.ID == 1);

		/// <summary>
		/// Tax is always 21; the name gets the counter suffix.
		/// </summary>
		internal static Category Category(string name, Category parent, bool group = false) {
			var category = new Category { Name = name + " " + ++n, Parent = parent, Group = group, Tax = 21 };
			category.Id = Database.InsertCategory(category);
			return category;
		}

		/// <summary>
		/// The Modal is created before the form, so its timer already runs while act opens dialogs;
		/// Done runs before either is disposed.
		/// </summary>
		internal static void WithAdministration(Action<AdministrationForm> act, params Step[] steps) {
			using (var modal = new Modal(steps))
			using (var form = new AdministrationForm(Admin, new WeightingScaleService(), null)) {
				form.Show();
				Application.DoEvents();
				act(form);
				modal.Done();
			}
		}

		/// <summary>Shows an editor dialog, lets set fill it, saves it and returns it.</summary>
		internal static T Edit<T>(T dialog, Action<T> set) where T : Form {
			// The single step fills the form and saves it, so ShowDialog has to return OK.
			using (var modal = new Modal(On<T>(form => { set(form); Save(form); }))) {
				Assert.Equal(DialogResult.OK, dialog.ShowDialog());
				modal.Done();
			}
			return dialog;
		}

		/// <summary>
		/// Handlers taking (sender, EventArgs) get sender and EventArgs.Empty; methods with no
		/// parameters get none. Example: "btnAddProduct_Click" is invoked as (null,
		/// EventArgs.Empty).
		/// </summary>
		internal static object Call(object target, string method, object sender = null) {
			var info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { sender, EventArgs.Empty });
		}

		internal static T Get<T>(object target, string field) {
			// Walks up the base types, because GetField does not return private fields declared on
			// a base class.
			for (var type = target.GetType(); type != null; type = type.BaseType) {
				var info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (info != null) return (T)info.GetValue(target);
			}
			throw new MissingFieldException(field);
		}

		static void Raise(object target, string @event) {
			// The event name doubles as its delegate field name. A null delegate (no handler
			// attached) makes the call throw.
			Get<EventHandler>(target, @event)(target, EventArgs.Empty);
		}

		internal static T Find<T>(Control parent, string name) where T : Control {
			// Searches all descendants; Single fails when the name matches no control or more than
			// one.
			return (T)parent.Controls.Find(name, true).Single();
		}

		/// <summary>The control placed right after the label with this text (EditorForm's layout).</summary>
		internal static T Field<T>(Form form, string label) where T : Control {
			var controls = form.Controls.Cast<Control>().ToList();
			// A control whose own Text is the label, such as a check box, is taken first;
			// otherwise the control that follows the Label in the Controls order.
			return controls.OfType<T>().FirstOrDefault(x => x.Text == label) ?? (T)controls[controls.FindIndex(x => x is Label && x.Text == label) + 1];
		}

		/// <summary>Clicks Save of an EditorForm (or its accept button, when Save is renamed).</summary>
		internal static void Save(Form form) {
			(form.Controls.OfType<Panel>().SelectMany(x => x.Controls.OfType<Button>()).SingleOrDefault(x => x.Text == "Uložit") ?? (Button)form.AcceptButton).PerformClick();
		}

		internal class Step {
			/// <summary>
			/// Chooses the open form this step answers.
			/// </summary>
			public Func<Form, bool> Fits;
			/// <summary>
			/// Runs on that form's UI thread, posted by Modal.
			/// </summary>
			public Action<Form> Act;
		}

		internal static Step On<T>(Action<T> act) where T : Form {
			// Matches any visible form of type T, including subclasses.
			return new Step { Fits = form => form is T, Act = form => act((T)form) };
		}

		/// <summary>Answers a message box with the result, passing on its caption.</summary>
		internal static Step Box(DialogResult result, Action<string> caption = null) {
			// Matched by type name; setting DialogResult closes the box with that answer.
			return new Step { Fits = form => form.GetType().Name == "MessageBoxForm", Act = form => { caption?.Invoke(form.Text); form.DialogResult = result; } };
		}

		/// <summary>
		/// Answers the dialogs from a timer: each step in turn acts on the newest open form it fits.
		/// The act is posted rather than run in the tick, because Mono does not tick a timer again
		/// while its tick runs, and an act may open the next dialog. A dialog left unanswered for
		/// 20 s is closed and fails the test, as does an act that throws. An installed printer that
		/// the main window offers to set up is declined.
		/// </summary>
		internal sealed class Modal : IDisposable {
			/// <summary>
			/// Only the head step is tried each tick, so the steps answer dialogs strictly in the
			/// given order.
			/// </summary>
			readonly Queue<Step> steps;
			readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			/// <summary>
			/// Time of the last answer, or of the last timeout; the 20 s count runs from it.
			/// </summary>
			DateTime last = DateTime.Now;
			/// <summary>
			/// Only the first failure is kept.
			/// </summary>
			string error;

			public Modal(params Step[] steps) {
				this.steps = new Queue<Step>(steps);
				timer.Tick += (s, e) => {
					// Reversed so that the newest visible form comes first and is the one matched.
					var open = Application.OpenForms.Cast<Form>().Where(x => x.Visible).Reverse().ToList();
					// Every tick declines any printer settings form, without using up a step.
					foreach (var printer in open.OfType<PrinterSettingsForm>()) printer.DialogResult = DialogResult.Cancel;
					var form = this.steps.Count > 0 ? open.FirstOrDefault(this.steps.Peek().Fits) : null;
					if (form != null) {
						var step = this.steps.Dequeue();
						last = DateTime.Now;
						form.BeginInvoke((Action)(() => {
							// The exception is stored rather than thrown, so it is reported by
							// Done on the test thread.
							try { step.Act(form); } catch (Exception ex) { error = error ?? ex.ToString(); }
						}));
					} else if (DateTime.Now - last > TimeSpan.FromSeconds(20) && open.Any(x => x.Modal)) {
						error = error ?? "unanswered: " + string.Join(", ", open.Select(x => x.GetType().Name + " " + x.Text));
						// Abort closes each open modal form, so the blocked test code returns and
						// Done can report the failure.
						open.Where(x => x.Modal).ToList().ForEach(x => x.DialogResult = DialogResult.Abort);
						last = DateTime.Now;
					}
				};
				timer.Start();
			}

			/// <summary>Fails unless every step was taken without error.</summary>
			public void Done() {
				Assert.True(error == null, error);
				// A step left over means its dialog never appeared.
				Assert.Empty(steps);
			}

			public void Dispose() {
				// Disposing the timer also stops its ticks.
				timer.Dispose();
			}
		}
	}
}
