namespace SyroFen.CytaVik.UI.Settings.Tabs
{
    partial class ShoppingListTab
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
            this.StockItemsListView = new SyroFen.CytaVik.UI.Settings.Controls.ListView();
            this.PrintButton = new System.Windows.Forms.Button();
            this.NoItemsLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.ColumnHeader columnHeader1 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader3 = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "";
            columnHeader1.Width = 200;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "";
            columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader3.Width = 120;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "";
            columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            columnHeader2.Width = 150;
            // 
            // StockItemsListView
            // 
            this.StockItemsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StockItemsListView.AutoArrange = false;
            this.StockItemsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader3,
            columnHeader2});
            this.StockItemsListView.FullRowSelect = true;
            this.StockItemsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.StockItemsListView.HideSelection = false;
            this.StockItemsListView.Location = new System.Drawing.Point(12, 108);
            this.StockItemsListView.Margin = new System.Windows.Forms.Padding(0);
            this.StockItemsListView.MultiSelect = false;
            this.StockItemsListView.Name = "StockItemsListView";
            this.StockItemsListView.ShowGroups = false;
            this.StockItemsListView.Size = new System.Drawing.Size(696, 280);
            this.StockItemsListView.TabIndex = 0;
            this.StockItemsListView.UseCompatibleStateImageBehavior = false;
            this.StockItemsListView.View = System.Windows.Forms.View.Details;
            this.StockItemsListView.Visible = false;
            // 
            // PrintButton
            // 
            this.PrintButton.FlatAppearance.BorderSize = 0;
            this.PrintButton.Location = new System.Drawing.Point(12, 79);
            this.PrintButton.Margin = new System.Windows.Forms.Padding(0, 25, 0, 6);
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Size = new System.Drawing.Size(180, 23);
            this.PrintButton.TabIndex = 1;
            this.PrintButton.Text = "Vytisknout nákupní seznam";
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Visible = false;
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // NoItemsLabel
            // 
            this.NoItemsLabel.AutoSize = true;
            this.NoItemsLabel.Location = new System.Drawing.Point(9, 79);
            this.NoItemsLabel.Margin = new System.Windows.Forms.Padding(3, 25, 3, 0);
            this.NoItemsLabel.Name = "NoItemsLabel";
            this.NoItemsLabel.Size = new System.Drawing.Size(319, 13);
            this.NoItemsLabel.TabIndex = 2;
            this.NoItemsLabel.Text = "Všechny položky jsou v na skladě v počtu větším než minimálním.";
            this.NoItemsLabel.Visible = false;
            // 
            // ShoppingListTab
            // 
            this.Controls.Add(this.NoItemsLabel);
            this.Controls.Add(this.PrintButton);
            this.Controls.Add(this.StockItemsListView);
            this.Description = "Přehled skladových položek, u kterých dochází množství na skladě.";
            this.Icon = global::SyroFen.CytaVik.Properties.Resources.online_shopping_32x32;
            this.Name = "ShoppingListTab";
            this.Title = "Nákupní seznam";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private Controls.ListView StockItemsListView;
        private System.Windows.Forms.Button PrintButton;
        private System.Windows.Forms.Label NoItemsLabel;

    }
}
