using System.Windows.Forms;

namespace SyroFen.CytaVik.UI
{
	partial class NewStatementForm
	{
		#region Components
		private System.ComponentModel.IContainer components = null;
		private ComboBox ReferUserComboBox;
		private Label UsernameLabel;
		private Label BalanceLabel;
		#endregion

		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ReferUserComboBox = new System.Windows.Forms.ComboBox();
			this.UsernameLabel = new System.Windows.Forms.Label();
			this.BalanceLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Panel BottomPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Button SaveButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Button CancelButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Label ReferUserLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label UserLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label CashInHandLabel = new System.Windows.Forms.Label();
			BottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// BottomPanel
			// 
			BottomPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			BottomPanel.Controls.Add(SaveButton);
			BottomPanel.Controls.Add(CancelButton);
			BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			BottomPanel.Location = new System.Drawing.Point(0, 108);
			BottomPanel.Margin = new System.Windows.Forms.Padding(0);
			BottomPanel.Name = "BottomPanel";
			BottomPanel.Size = new System.Drawing.Size(288, 47);
			BottomPanel.TabIndex = 33;
			// 
			// SaveButton
			// 
			SaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			SaveButton.BackColor = System.Drawing.SystemColors.Control;
			SaveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			SaveButton.Location = new System.Drawing.Point(120, 12);
			SaveButton.Name = "SaveButton";
			SaveButton.Size = new System.Drawing.Size(75, 23);
			SaveButton.TabIndex = 100;
			SaveButton.Text = "Uložit";
			SaveButton.UseVisualStyleBackColor = true;
			SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
			// 
			// CancelButton
			// 
			CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			CancelButton.BackColor = System.Drawing.SystemColors.Control;
			CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			CancelButton.Location = new System.Drawing.Point(201, 12);
			CancelButton.Name = "CancelButton";
			CancelButton.Size = new System.Drawing.Size(75, 23);
			CancelButton.TabIndex = 101;
			CancelButton.Text = "Zrušit";
			CancelButton.UseVisualStyleBackColor = true;
			// 
			// ReferUserComboBox
			// 
			this.ReferUserComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ReferUserComboBox.FormattingEnabled = true;
			this.ReferUserComboBox.Location = new System.Drawing.Point(122, 33);
			this.ReferUserComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 24);
			this.ReferUserComboBox.Name = "ReferUserComboBox";
			this.ReferUserComboBox.Size = new System.Drawing.Size(154, 21);
			this.ReferUserComboBox.TabIndex = 0;
			// 
			// ReferUserLabel
			// 
			ReferUserLabel.AutoSize = true;
			ReferUserLabel.Location = new System.Drawing.Point(12, 36);
			ReferUserLabel.Name = "ReferUserLabel";
			ReferUserLabel.Size = new System.Drawing.Size(59, 13);
			ReferUserLabel.TabIndex = 37;
			ReferUserLabel.Text = "Přebírající";
			// 
			// UserLabel
			// 
			UserLabel.AutoSize = true;
			UserLabel.Location = new System.Drawing.Point(12, 13);
			UserLabel.Name = "UserLabel";
			UserLabel.Size = new System.Drawing.Size(64, 13);
			UserLabel.TabIndex = 38;
			UserLabel.Text = "Předávající";
			// 
			// CashInHandLabel
			// 
			CashInHandLabel.AutoSize = true;
			CashInHandLabel.Location = new System.Drawing.Point(12, 82);
			CashInHandLabel.Name = "CashInHandLabel";
			CashInHandLabel.Size = new System.Drawing.Size(106, 13);
			CashInHandLabel.TabIndex = 39;
			CashInHandLabel.Text = "Hotovost v pokladně";
			// 
			// UsernameLabel
			// 
			this.UsernameLabel.Location = new System.Drawing.Point(122, 9);
			this.UsernameLabel.Name = "UsernameLabel";
			this.UsernameLabel.Size = new System.Drawing.Size(161, 21);
			this.UsernameLabel.TabIndex = 40;
			this.UsernameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// BalanceLabel
			// 
			this.BalanceLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.BalanceLabel.Location = new System.Drawing.Point(125, 78);
			this.BalanceLabel.Name = "AmountLabel";
			this.BalanceLabel.Size = new System.Drawing.Size(151, 21);
			this.BalanceLabel.TabIndex = 41;
			this.BalanceLabel.Text = "0,00 Kč";
			this.BalanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NewStatementForm
			// 
			this.AcceptButton = SaveButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = CancelButton;
			this.ClientSize = new System.Drawing.Size(288, 155);
			this.Controls.Add(this.BalanceLabel);
			this.Controls.Add(this.UsernameLabel);
			this.Controls.Add(CashInHandLabel);
			this.Controls.Add(UserLabel);
			this.Controls.Add(ReferUserLabel);
			this.Controls.Add(this.ReferUserComboBox);
			this.Controls.Add(BottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewStatementForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Uzávěrka";
			BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
