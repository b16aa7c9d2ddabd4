namespace SyroFen.CytaVik.UI.Screens
{
	partial class CashScreen
	{
		private System.Collections.Generic.Dictionary<SyroFen.CytaVik.Data.CurrencyCode, decimal> cash = new System.Collections.Generic.Dictionary<SyroFen.CytaVik.Data.CurrencyCode, decimal>();
		private System.Collections.Generic.Dictionary<SyroFen.CytaVik.Data.PaymentMethod, decimal> totals = new System.Collections.Generic.Dictionary<SyroFen.CytaVik.Data.PaymentMethod, decimal>();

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashScreen));
            this.StatementButton = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.CashoutButton = new SyroFen.CytaVik.UI.Controls.DangerButton();
            this.DepositButton = new SyroFen.CytaVik.UI.Controls.SuccessButton();
            this.MovementsListView = new SyroFen.CytaVik.UI.Controls.SimpleListView();
            this.CancelReceiptButton = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.ShowReceiptButton = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.FilterButton = new SyroFen.CytaVik.UI.Controls.FlatButton();
            this.PrintReceiptButton = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.StatisticsButton = new SyroFen.CytaVik.UI.Controls.FlatButton();
            this.CounterButton = new SyroFen.CytaVik.UI.Controls.FlatButton();
            this.dateTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.amountColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.balanceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.paymentMethodColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.noteColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // dateTimeColumnHeader
            // 
            this.dateTimeColumnHeader.Text = "Datum a čas";
            this.dateTimeColumnHeader.Width = 145;
            // 
            // amountColumnHeader
            // 
            this.amountColumnHeader.Text = "Částka";
            this.amountColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.amountColumnHeader.Width = 120;
            // 
            // balanceColumnHeader
            // 
            this.balanceColumnHeader.Text = "Průběžná tržba";
            this.balanceColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.balanceColumnHeader.Width = 120;
            // 
            // paymentMethodColumnHeader
            // 
            this.paymentMethodColumnHeader.Text = "Způsob platby";
            this.paymentMethodColumnHeader.Width = 120;
            // 
            // noteColumnHeader
            // 
            this.noteColumnHeader.Text = "Poznámka";
            this.noteColumnHeader.Width = 300;
            // 
            // StatementButton
            // 
            this.StatementButton.FlatAppearance.BorderSize = 0;
            this.StatementButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StatementButton.Location = new System.Drawing.Point(450, 93);
            this.StatementButton.Name = "StatementButton";
            this.StatementButton.Size = new System.Drawing.Size(219, 37);
            this.StatementButton.TabIndex = 62;
            this.StatementButton.Text = "Provést uzávěrku";
            this.StatementButton.UseVisualStyleBackColor = true;
            this.StatementButton.Click += new System.EventHandler(this.StatementButton_Click);
            // 
            // CashoutButton
            // 
            this.CashoutButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.CashoutButton.FlatAppearance.BorderSize = 0;
            this.CashoutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CashoutButton.Image = global::SyroFen.CytaVik.Properties.Resources.cashout_30x24_FFFFFF;
            this.CashoutButton.Location = new System.Drawing.Point(225, 93);
            this.CashoutButton.Name = "CashoutButton";
            this.CashoutButton.Size = new System.Drawing.Size(219, 37);
            this.CashoutButton.TabIndex = 61;
            this.CashoutButton.Text = "Zapsat výběr z kasy";
            this.CashoutButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.CashoutButton.UseVisualStyleBackColor = true;
            this.CashoutButton.Click += new System.EventHandler(this.CashoutButton_Click);
            // 
            // DepositButton
            // 
            this.DepositButton.FlatAppearance.BorderSize = 0;
            this.DepositButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DepositButton.Image = global::SyroFen.CytaVik.Properties.Resources.deposit_30x24_FFFFFF;
            this.DepositButton.Location = new System.Drawing.Point(0, 93);
            this.DepositButton.Name = "DepositButton";
            this.DepositButton.Size = new System.Drawing.Size(219, 37);
            this.DepositButton.TabIndex = 60;
            this.DepositButton.Text = "Zapsat vklad do kasy";
            this.DepositButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.DepositButton.UseVisualStyleBackColor = true;
            this.DepositButton.Click += new System.EventHandler(this.DepositButton_Click);
            // 
            // MovementsListView
            // 
            this.MovementsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.MovementsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.dateTimeColumnHeader,
            this.amountColumnHeader,
            this.balanceColumnHeader,
            this.paymentMethodColumnHeader,
            this.noteColumnHeader});
            this.MovementsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.MovementsListView.Location = new System.Drawing.Point(-5, 212);
            this.MovementsListView.Margin = new System.Windows.Forms.Padding(0, 12, 0, 3);
            this.MovementsListView.Name = "MovementsListView";
            this.MovementsListView.OwnerDraw = true;
            this.MovementsListView.Selectable = true;
            this.MovementsListView.ShowGroups = false;
            this.MovementsListView.Size = new System.Drawing.Size(898, 233);
            this.MovementsListView.TabIndex = 63;
            this.MovementsListView.UseCompatibleStateImageBehavior = false;
            this.MovementsListView.View = System.Windows.Forms.View.Details;
            this.MovementsListView.SelectedIndexChanged += new System.EventHandler(this.MovementsListView_SelectedIndexChanged);
            this.MovementsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MovementsListView_MouseDoubleClick);
            // 
            // CancelReceiptButton
            // 
            this.CancelReceiptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CancelReceiptButton.FlatAppearance.BorderSize = 0;
            this.CancelReceiptButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CancelReceiptButton.Location = new System.Drawing.Point(352, 451);
            this.CancelReceiptButton.Name = "CancelReceiptButton";
            this.CancelReceiptButton.Size = new System.Drawing.Size(170, 29);
            this.CancelReceiptButton.TabIndex = 65;
            this.CancelReceiptButton.Text = "Stornovat účtenku";
            this.CancelReceiptButton.UseVisualStyleBackColor = true;
            this.CancelReceiptButton.Visible = false;
            this.CancelReceiptButton.Click += new System.EventHandler(this.CancelReceiptButton_Click);
            // 
            // ShowReceiptButton
            // 
            this.ShowReceiptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ShowReceiptButton.FlatAppearance.BorderSize = 0;
            this.ShowReceiptButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ShowReceiptButton.Location = new System.Drawing.Point(0, 451);
            this.ShowReceiptButton.Name = "ShowReceiptButton";
            this.ShowReceiptButton.Size = new System.Drawing.Size(170, 29);
            this.ShowReceiptButton.TabIndex = 64;
            this.ShowReceiptButton.Text = "Zobrazit účtenku";
            this.ShowReceiptButton.UseVisualStyleBackColor = true;
            this.ShowReceiptButton.Visible = false;
            this.ShowReceiptButton.Click += new System.EventHandler(this.ShowReceiptButton_Click);
            // 
            // FilterButton
            // 
            this.FilterButton.FlatAppearance.BorderSize = 0;
            this.FilterButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FilterButton.Image = global::SyroFen.CytaVik.Properties.Resources.filter_16x16_FFFFFF;
            this.FilterButton.Location = new System.Drawing.Point(865, 206);
            this.FilterButton.Name = "FilterButton";
            this.FilterButton.Size = new System.Drawing.Size(28, 30);
            this.FilterButton.TabIndex = 66;
            this.FilterButton.UseVisualStyleBackColor = true;
            this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
            // 
            // PrintReceiptButton
            // 
            this.PrintReceiptButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PrintReceiptButton.FlatAppearance.BorderSize = 0;
            this.PrintReceiptButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrintReceiptButton.Location = new System.Drawing.Point(176, 451);
            this.PrintReceiptButton.Name = "PrintReceiptButton";
            this.PrintReceiptButton.Size = new System.Drawing.Size(170, 29);
            this.PrintReceiptButton.TabIndex = 67;
            this.PrintReceiptButton.Text = "Tisknout účtenku";
            this.PrintReceiptButton.UseVisualStyleBackColor = true;
            this.PrintReceiptButton.Visible = false;
            this.PrintReceiptButton.Click += new System.EventHandler(this.PrintReceiptButton_Click);
            // 
            // StatisticsButton
            // 
            this.StatisticsButton.FlatAppearance.BorderSize = 0;
            this.StatisticsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StatisticsButton.Image = ((System.Drawing.Image)(resources.GetObject("StatisticsButton.Image")));
            this.StatisticsButton.Location = new System.Drawing.Point(675, 93);
            this.StatisticsButton.Name = "StatisticsButton";
            this.StatisticsButton.Size = new System.Drawing.Size(37, 37);
            this.StatisticsButton.TabIndex = 68;
            this.StatisticsButton.UseVisualStyleBackColor = true;
            this.StatisticsButton.Visible = false;
            this.StatisticsButton.Click += new System.EventHandler(this.StatisticsButton_Click);
            // 
            // CounterButton
            // 
            this.CounterButton.FlatAppearance.BorderSize = 0;
            this.CounterButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CounterButton.Location = new System.Drawing.Point(0, 0);
            this.CounterButton.Margin = new System.Windows.Forms.Padding(0);
            this.CounterButton.Name = "CounterButton";
            this.CounterButton.Padding = new System.Windows.Forms.Padding(5);
            this.CounterButton.Size = new System.Drawing.Size(32, 32);
            this.CounterButton.TabIndex = 69;
            this.CounterButton.UseVisualStyleBackColor = true;
            this.CounterButton.Visible = false;
            this.CounterButton.Click += new System.EventHandler(this.CounterButton_Click);
            this.CounterButton.Paint += new System.Windows.Forms.PaintEventHandler(this.CounterButton_Paint);
            // 
            // CashScreen
            // 
            this.Controls.Add(this.CounterButton);
            this.Controls.Add(this.StatisticsButton);
            this.Controls.Add(this.PrintReceiptButton);
            this.Controls.Add(this.FilterButton);
            this.Controls.Add(this.CancelReceiptButton);
            this.Controls.Add(this.ShowReceiptButton);
            this.Controls.Add(this.MovementsListView);
            this.Controls.Add(this.StatementButton);
            this.Controls.Add(this.CashoutButton);
            this.Controls.Add(this.DepositButton);
            this.Name = "CashScreen";
            this.ResumeLayout(false);

		}

		#endregion

		private SyroFen.CytaVik.UI.Controls.DefaultButton StatementButton;
		private SyroFen.CytaVik.UI.Controls.DangerButton CashoutButton;
		private SyroFen.CytaVik.UI.Controls.SuccessButton DepositButton;
		private Controls.SimpleListView MovementsListView;
		private System.Windows.Forms.ColumnHeader dateTimeColumnHeader;
		private System.Windows.Forms.ColumnHeader amountColumnHeader;
		private System.Windows.Forms.ColumnHeader balanceColumnHeader;
		private System.Windows.Forms.ColumnHeader paymentMethodColumnHeader;
		private System.Windows.Forms.ColumnHeader noteColumnHeader;
		private Controls.DefaultButton CancelReceiptButton;
		private Controls.DefaultButton ShowReceiptButton;
		private Controls.FlatButton FilterButton;
		private Controls.DefaultButton PrintReceiptButton;
		private Controls.FlatButton StatisticsButton;
        private Controls.FlatButton CounterButton;
    }
}
