namespace SyroFen.CytaVik.UI
{
	partial class PaymentMethodForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblCustomer = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lblSelectedCustomer = new System.Windows.Forms.Label();
			this.btnInvoice = new System.Windows.Forms.Button();
			this.btnPayCombined = new System.Windows.Forms.Button();
			this.btnPayWithTickets = new System.Windows.Forms.Button();
			this.btnPayWithCard = new System.Windows.Forms.Button();
			this.btnPayInCash = new System.Windows.Forms.Button();
			this.picRead = new System.Windows.Forms.PictureBox();
			this.lblRead = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picRead)).BeginInit();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDescription.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblDescription.Location = new System.Drawing.Point(48, 37);
			this.lblDescription.Margin = new System.Windows.Forms.Padding(0);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(648, 34);
			this.lblDescription.TabIndex = 4;
			this.lblDescription.Text = "Celkem k zaplacení";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(486, 345);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(210, 55);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Zrušit";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblCustomer
			// 
			this.lblCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCustomer.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblCustomer.Location = new System.Drawing.Point(42, 109);
			this.lblCustomer.Margin = new System.Windows.Forms.Padding(0, 23, 0, 23);
			this.lblCustomer.Name = "lblCustomer";
			this.lblCustomer.Size = new System.Drawing.Size(114, 49);
			this.lblCustomer.TabIndex = 102;
			this.lblCustomer.Text = "Zákazník:";
			this.lblCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCustomer.Visible = false;
			// 
			// lblPrice
			// 
			this.lblPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblPrice.Font = new System.Drawing.Font("Segoe UI Semibold", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblPrice.Location = new System.Drawing.Point(48, 51);
			this.lblPrice.Margin = new System.Windows.Forms.Padding(0, 0, 0, 18);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(648, 108);
			this.lblPrice.TabIndex = 103;
			this.lblPrice.Text = "0 Kč";
			this.lblPrice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSelectedCustomer
			// 
			this.lblSelectedCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblSelectedCustomer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblSelectedCustomer.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblSelectedCustomer.Location = new System.Drawing.Point(156, 109);
			this.lblSelectedCustomer.Margin = new System.Windows.Forms.Padding(0, 23, 4, 23);
			this.lblSelectedCustomer.Name = "lblSelectedCustomer";
			this.lblSelectedCustomer.Size = new System.Drawing.Size(321, 49);
			this.lblSelectedCustomer.TabIndex = 105;
			this.lblSelectedCustomer.Text = "není vybrán";
			this.lblSelectedCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSelectedCustomer.Visible = false;
			this.lblSelectedCustomer.Click += new System.EventHandler(this.lblSelectedCustomer_Click);
			// 
			// btnInvoice
			// 
			this.btnInvoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnInvoice.Image = global::SyroFen.CytaVik.Properties.Resources.receipt_32x32;
			this.btnInvoice.Location = new System.Drawing.Point(48, 345);
			this.btnInvoice.Margin = new System.Windows.Forms.Padding(0, 5, 4, 5);
			this.btnInvoice.Name = "btnInvoice";
			this.btnInvoice.Size = new System.Drawing.Size(210, 55);
			this.btnInvoice.TabIndex = 5;
			this.btnInvoice.Text = "&Faktura";
			this.btnInvoice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnInvoice.UseVisualStyleBackColor = true;
			this.btnInvoice.Click += new System.EventHandler(this.btnInvoice_Click);
			// 
			// btnPayCombined
			// 
			this.btnPayCombined.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPayCombined.Location = new System.Drawing.Point(267, 345);
			this.btnPayCombined.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.btnPayCombined.Name = "btnPayCombined";
			this.btnPayCombined.Size = new System.Drawing.Size(210, 55);
			this.btnPayCombined.TabIndex = 4;
			this.btnPayCombined.Text = "Ko&mbinovaně";
			this.btnPayCombined.UseVisualStyleBackColor = true;
			this.btnPayCombined.Click += new System.EventHandler(this.btnPayCombined_Click);
			// 
			// btnPayWithTickets
			// 
			this.btnPayWithTickets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPayWithTickets.Image = global::SyroFen.CytaVik.Properties.Resources.barcode_64x64;
			this.btnPayWithTickets.Location = new System.Drawing.Point(48, 182);
			this.btnPayWithTickets.Margin = new System.Windows.Forms.Padding(0, 0, 4, 5);
			this.btnPayWithTickets.Name = "btnPayWithTickets";
			this.btnPayWithTickets.Size = new System.Drawing.Size(210, 154);
			this.btnPayWithTickets.TabIndex = 1;
			this.btnPayWithTickets.Text = "&Stravenkami";
			this.btnPayWithTickets.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnPayWithTickets.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnPayWithTickets.UseVisualStyleBackColor = true;
			this.btnPayWithTickets.Click += new System.EventHandler(this.btnPayWithTickets_Click);
			// 
			// btnPayWithCard
			// 
			this.btnPayWithCard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPayWithCard.Image = global::SyroFen.CytaVik.Properties.Resources.credit_card_64x64;
			this.btnPayWithCard.Location = new System.Drawing.Point(267, 182);
			this.btnPayWithCard.Margin = new System.Windows.Forms.Padding(4, 0, 4, 5);
			this.btnPayWithCard.Name = "btnPayWithCard";
			this.btnPayWithCard.Size = new System.Drawing.Size(210, 154);
			this.btnPayWithCard.TabIndex = 2;
			this.btnPayWithCard.Text = "Platební &kartou";
			this.btnPayWithCard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnPayWithCard.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnPayWithCard.UseVisualStyleBackColor = true;
			this.btnPayWithCard.Click += new System.EventHandler(this.btnPayWithCard_Click);
			// 
			// btnPayInCash
			// 
			this.btnPayInCash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPayInCash.Image = global::SyroFen.CytaVik.Properties.Resources.coins_64x64;
			this.btnPayInCash.Location = new System.Drawing.Point(486, 182);
			this.btnPayInCash.Margin = new System.Windows.Forms.Padding(4, 0, 0, 5);
			this.btnPayInCash.Name = "btnPayInCash";
			this.btnPayInCash.Size = new System.Drawing.Size(210, 154);
			this.btnPayInCash.TabIndex = 3;
			this.btnPayInCash.Text = "&Hotově";
			this.btnPayInCash.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnPayInCash.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnPayInCash.UseVisualStyleBackColor = true;
			this.btnPayInCash.Click += new System.EventHandler(this.btnPayInCash_Click);
			// 
			// picRead
			// 
			this.picRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.picRead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.picRead.Image = global::SyroFen.CytaVik.Properties.Resources.error_64x64;
			this.picRead.Location = new System.Drawing.Point(486, 109);
			this.picRead.Margin = new System.Windows.Forms.Padding(4, 23, 4, 23);
			this.picRead.Name = "picRead";
			this.picRead.Size = new System.Drawing.Size(48, 49);
			this.picRead.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picRead.TabIndex = 106;
			this.picRead.TabStop = false;
			this.picRead.Visible = false;
			this.picRead.Click += new System.EventHandler(this.lblRead_Click);
			// 
			// lblRead
			// 
			this.lblRead.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.lblRead.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblRead.Font = new System.Drawing.Font("Segoe UI Semibold", 11.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblRead.Location = new System.Drawing.Point(538, 109);
			this.lblRead.Margin = new System.Windows.Forms.Padding(0, 23, 0, 23);
			this.lblRead.Name = "lblRead";
			this.lblRead.Size = new System.Drawing.Size(156, 49);
			this.lblRead.TabIndex = 107;
			this.lblRead.Text = "Nevydaná";
			this.lblRead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblRead.Visible = false;
			this.lblRead.Click += new System.EventHandler(this.lblRead_Click);
			// 
			// PaymentMethodForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(744, 497);
			this.Controls.Add(this.lblCustomer);
			this.Controls.Add(this.lblRead);
			this.Controls.Add(this.picRead);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblSelectedCustomer);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.btnInvoice);
			this.Controls.Add(this.btnPayCombined);
			this.Controls.Add(this.btnPayWithTickets);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPayWithCard);
			this.Controls.Add(this.btnPayInCash);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PaymentMethodForm";
			this.Padding = new System.Windows.Forms.Padding(48, 37, 48, 37);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Způsob placení";
			this.Shown += new System.EventHandler(this.PaymentMethodForm_Shown);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaymentMethodForm_Paint);
			((System.ComponentModel.ISupportInitialize)(this.picRead)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button btnPayInCash;
		private System.Windows.Forms.Button btnPayWithCard;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnPayWithTickets;
		private System.Windows.Forms.Button btnPayCombined;
		private System.Windows.Forms.Button btnInvoice;
		private System.Windows.Forms.Label lblCustomer;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.Label lblSelectedCustomer;
		private System.Windows.Forms.PictureBox picRead;
		private System.Windows.Forms.Label lblRead;
	}
}
