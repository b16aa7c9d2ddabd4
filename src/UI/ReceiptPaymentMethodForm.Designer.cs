namespace SyroFen.CytaVik.UI {
    partial class ReceiptPaymentMethodForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        } // Dispose

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPayWithTickets = new System.Windows.Forms.Button();
            this.btnPayWithCard = new System.Windows.Forms.Button();
            this.btnPayInCash = new System.Windows.Forms.Button();
            this.btnPayCombined = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(324, 130);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 36);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Zrušit";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnPayWithTickets
            // 
            this.btnPayWithTickets.Image = global::SyroFen.CytaVik.Properties.Resources.barcode_64x64;
            this.btnPayWithTickets.Location = new System.Drawing.Point(32, 24);
            this.btnPayWithTickets.Margin = new System.Windows.Forms.Padding(0, 0, 3, 3);
            this.btnPayWithTickets.Name = "btnPayWithTickets";
            this.btnPayWithTickets.Size = new System.Drawing.Size(140, 100);
            this.btnPayWithTickets.TabIndex = 1;
            this.btnPayWithTickets.Text = "&Stravenkami";
            this.btnPayWithTickets.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPayWithTickets.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPayWithTickets.UseVisualStyleBackColor = true;
            this.btnPayWithTickets.Click += new System.EventHandler(this.btnPayWithTickets_Click);
            // 
            // btnPayWithCard
            // 
            this.btnPayWithCard.Image = global::SyroFen.CytaVik.Properties.Resources.credit_card_64x64;
            this.btnPayWithCard.Location = new System.Drawing.Point(178, 24);
            this.btnPayWithCard.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnPayWithCard.Name = "btnPayWithCard";
            this.btnPayWithCard.Size = new System.Drawing.Size(140, 100);
            this.btnPayWithCard.TabIndex = 2;
            this.btnPayWithCard.Text = "Platební &kartou";
            this.btnPayWithCard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPayWithCard.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPayWithCard.UseVisualStyleBackColor = true;
            this.btnPayWithCard.Click += new System.EventHandler(this.btnPayWithCard_Click);
            // 
            // btnPayInCash
            // 
            this.btnPayInCash.Image = global::SyroFen.CytaVik.Properties.Resources.coins_64x64;
            this.btnPayInCash.Location = new System.Drawing.Point(324, 24);
            this.btnPayInCash.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.btnPayInCash.Name = "btnPayInCash";
            this.btnPayInCash.Size = new System.Drawing.Size(140, 100);
            this.btnPayInCash.TabIndex = 3;
            this.btnPayInCash.Text = "&Hotově";
            this.btnPayInCash.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPayInCash.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPayInCash.UseVisualStyleBackColor = true;
            this.btnPayInCash.Click += new System.EventHandler(this.btnPayInCash_Click);
            // 
            // btnPayCombined
            // 
            this.btnPayCombined.Location = new System.Drawing.Point(178, 130);
            this.btnPayCombined.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnPayCombined.Name = "btnPayCombined";
            this.btnPayCombined.Size = new System.Drawing.Size(140, 36);
            this.btnPayCombined.TabIndex = 9;
            this.btnPayCombined.Text = "Ko&mbinovaně";
            this.btnPayCombined.UseVisualStyleBackColor = true;
            this.btnPayCombined.Click += new System.EventHandler(this.btnPayCombined_Click);
            // 
            // ReceiptPaymentMethodForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(496, 190);
            this.Controls.Add(this.btnPayCombined);
            this.Controls.Add(this.btnPayWithTickets);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPayWithCard);
            this.Controls.Add(this.btnPayInCash);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReceiptPaymentMethodForm";
            this.Padding = new System.Windows.Forms.Padding(32, 24, 32, 24);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Změna platební metody";
            this.Shown += new System.EventHandler(this.ReceiptPaymentMethodForm_Shown);
            this.ResumeLayout(false);

        } // InitializeComponent        

        #endregion Windows Form Designer generated code        

        private System.Windows.Forms.Button btnPayInCash;
        private System.Windows.Forms.Button btnPayWithCard;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPayWithTickets;
        private System.Windows.Forms.Button btnPayCombined;
    } // class ReceiptPaymentMethodForm
} // SyroFen.CytaVik.UI
