using SyroFen.CytaVik.UI.Settings.Controls;

namespace SyroFen.CytaVik.UI.Settings.Tabs
{
    partial class CancellationsTab
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
			this.components = new System.ComponentModel.Container();
			this.CustomDateRangePanel = new SyroFen.CytaVik.UI.Settings.Controls.DateRangePanel();
			this.CancellationsListView = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
			this.GroupItemsCheckBox = new System.Windows.Forms.CheckBox();
			System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader6 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.ColumnHeader columnHeader5 = new System.Windows.Forms.ColumnHeader();
			System.Windows.Forms.RadioButton Last7DaysRadioButton = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.RadioButton Last30DaysRadioButton = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// columnHeader1
			// 
			columnHeader1.Text = "Datum a čas";
			columnHeader1.Width = 130;
			// 
			// columnHeader2
			// 
			columnHeader2.Text = "Produkt";
			columnHeader2.Width = 250;
			// 
			// columnHeader6
			// 
			columnHeader6.Text = "Množství";
			columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			columnHeader6.Width = 200;
			// 
			// columnHeader3
			// 
			columnHeader3.Text = "Cena";
			columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			columnHeader3.Width = 120;
			// 
			// columnHeader5
			// 
			columnHeader5.Text = "Uživatel";
			columnHeader5.Width = 90;
			// 
			// CustomDateRangePanel
			// 
			this.CustomDateRangePanel.Checked = false;
			this.CustomDateRangePanel.DateTimeFormat = "d. MMMM yyyy";
			this.CustomDateRangePanel.DaysLimit = 0;
			this.CustomDateRangePanel.Location = new System.Drawing.Point(15, 128);
			this.CustomDateRangePanel.Margin = new System.Windows.Forms.Padding(3, 3, 9, 3);
			this.CustomDateRangePanel.Name = "CustomDateRangePanel";
			this.CustomDateRangePanel.Size = new System.Drawing.Size(176, 17);
			this.CustomDateRangePanel.TabIndex = 82;
			this.CustomDateRangePanel.DateRangeChanged += new System.EventHandler(this.CustomDateRangePanel_DateRangeChanged);
			this.CustomDateRangePanel.CheckedChanged += new System.EventHandler(this.CustomDateRangePanel_CheckedChanged);
			this.CustomDateRangePanel.Resize += new System.EventHandler(this.CustomDateRangePanel_Resize);
			// 
			// CancellationsListView
			// 
			this.CancellationsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.CancellationsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader5,
            columnHeader2,
            columnHeader6,
            columnHeader3});
			this.CancellationsListView.FullRowSelect = true;
			this.CancellationsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.CancellationsListView.HideSelection = false;
			this.CancellationsListView.Location = new System.Drawing.Point(200, 79);
			this.CancellationsListView.Margin = new System.Windows.Forms.Padding(0);
			this.CancellationsListView.Name = "CancellationsListView";
			this.CancellationsListView.Size = new System.Drawing.Size(508, 309);
			this.CancellationsListView.TabIndex = 0;
			this.CancellationsListView.UseCompatibleStateImageBehavior = false;
			this.CancellationsListView.View = System.Windows.Forms.View.Details;
			// 
			// GroupItemsCheckBox
			// 
			this.GroupItemsCheckBox.AutoSize = true;
			this.GroupItemsCheckBox.Location = new System.Drawing.Point(15, 163);
			this.GroupItemsCheckBox.Margin = new System.Windows.Forms.Padding(3, 15, 3, 3);
			this.GroupItemsCheckBox.Name = "GroupItemsCheckBox";
			this.GroupItemsCheckBox.Size = new System.Drawing.Size(136, 17);
			this.GroupItemsCheckBox.TabIndex = 76;
			this.GroupItemsCheckBox.Text = "Seskupit podle položek";
			this.GroupItemsCheckBox.UseVisualStyleBackColor = true;
			this.GroupItemsCheckBox.CheckedChanged += new System.EventHandler(this.GroupItemsCheckBox_CheckedChanged);
			// 
			// Last7DaysRadioButton
			// 
			Last7DaysRadioButton.AutoSize = true;
			Last7DaysRadioButton.Checked = true;
			Last7DaysRadioButton.Location = new System.Drawing.Point(15, 82);
			Last7DaysRadioButton.Name = "Last7DaysRadioButton";
			Last7DaysRadioButton.Size = new System.Drawing.Size(107, 17);
			Last7DaysRadioButton.TabIndex = 83;
			Last7DaysRadioButton.TabStop = true;
			Last7DaysRadioButton.Text = "Posledních 7 dní";
			Last7DaysRadioButton.UseVisualStyleBackColor = true;
			Last7DaysRadioButton.CheckedChanged += new System.EventHandler(this.Last7DaysRadioButton_CheckedChanged);
			// 
			// Last30DaysRadioButton
			// 
			Last30DaysRadioButton.AutoSize = true;
			Last30DaysRadioButton.Location = new System.Drawing.Point(15, 105);
			Last30DaysRadioButton.Name = "Last30DaysRadioButton";
			Last30DaysRadioButton.Size = new System.Drawing.Size(113, 17);
			Last30DaysRadioButton.TabIndex = 84;
			Last30DaysRadioButton.TabStop = true;
			Last30DaysRadioButton.Text = "Posledních 30 dní";
			Last30DaysRadioButton.UseVisualStyleBackColor = true;
			Last30DaysRadioButton.CheckedChanged += new System.EventHandler(this.Last30DaysRadioButton_CheckedChanged);
			// 
			// CancellationsTab
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(Last30DaysRadioButton);
			this.Controls.Add(Last7DaysRadioButton);
			this.Controls.Add(this.CustomDateRangePanel);
			this.Controls.Add(this.GroupItemsCheckBox);
			this.Controls.Add(this.CancellationsListView);
			this.Description = "Přehled položek, které byly odstraněny z otevřené objednávky.";
			this.Icon = global::SyroFen.CytaVik.Properties.Resources.cross_32x32;
			this.Name = "CancellationsTab";
			this.Title = "Stornované položky";
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private ListView CancellationsListView;
		private System.Windows.Forms.CheckBox GroupItemsCheckBox;
		private DateRangePanel CustomDateRangePanel;
    }
}
