namespace SyroFen.CytaVik.UI {
    partial class CurrencyForm {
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
            this.EurButton = new System.Windows.Forms.Button();
            this.CzkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(181, 130);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(140, 36);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Zrušit";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // EurButton
            // 
            this.EurButton.Location = new System.Drawing.Point(181, 27);
            this.EurButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.EurButton.Name = "EurButton";
            this.EurButton.Size = new System.Drawing.Size(140, 100);
            this.EurButton.TabIndex = 9;
            this.EurButton.Text = "&EUR";
            this.EurButton.UseVisualStyleBackColor = true;
            this.EurButton.Click += new System.EventHandler(this.EurButton_Click);
            // 
            // CzkButton
            // 
            this.CzkButton.Location = new System.Drawing.Point(35, 27);
            this.CzkButton.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.CzkButton.Name = "CzkButton";
            this.CzkButton.Size = new System.Drawing.Size(140, 100);
            this.CzkButton.TabIndex = 10;
            this.CzkButton.Text = "&CZK";
            this.CzkButton.UseVisualStyleBackColor = true;
            this.CzkButton.Click += new System.EventHandler(this.CzkButton_Click);
            // 
            // CurrencyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(356, 190);
            this.Controls.Add(this.CzkButton);
            this.Controls.Add(this.EurButton);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CurrencyForm";
            this.Padding = new System.Windows.Forms.Padding(32, 24, 32, 24);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Měna vrácení pěnez";
            this.Shown += new System.EventHandler(this.CurrencyForm_Shown);
            this.ResumeLayout(false);

        } // InitializeComponent        

        #endregion Windows Form Designer generated code        

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button EurButton;
        private System.Windows.Forms.Button CzkButton;
    } // class CurrencyForm
} // SyroFen.CytaVik.UI
