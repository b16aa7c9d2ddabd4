using System.Windows.Forms;
using SyroFen.CytaVik.Data;
using SyroFen.CytaVik.Data.Cash;
using SyroFen.CytaVik.Repositories;
using MySql.Data.MySqlClient;

namespace SyroFen.CytaVik.UI
{
	partial class CashScreenFilterForm
	{
		#region Components
		private System.ComponentModel.IContainer components = null;
		private DateTimePicker ToDateTimePicker;
		private DateTimePicker FromDateTimePicker;
		private ComboBox TablesComboBox;
		private ComboBox FromTimeComboBox;
		private ComboBox ToTimeComboBox;
		#endregion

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
			this.ToDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.FromDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.TablesComboBox = new System.Windows.Forms.ComboBox();
			this.FromTimeComboBox = new System.Windows.Forms.ComboBox();
			this.ToTimeComboBox = new System.Windows.Forms.ComboBox();
			System.Windows.Forms.Panel BottomPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Button OkButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Button CancelButton = new System.Windows.Forms.Button();
			System.Windows.Forms.Label FromLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label ToLabel = new System.Windows.Forms.Label();
			System.Windows.Forms.Label TablesLabel = new System.Windows.Forms.Label();
			BottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// BottomPanel
			// 
			BottomPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			BottomPanel.Controls.Add(OkButton);
			BottomPanel.Controls.Add(CancelButton);
			BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			BottomPanel.Location = new System.Drawing.Point(0, 69);
			BottomPanel.Margin = new System.Windows.Forms.Padding(0);
			BottomPanel.Name = "BottomPanel";
			BottomPanel.Size = new System.Drawing.Size(462, 47);
			BottomPanel.TabIndex = 33;
			// 
			// OkButton
			// 
			OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			OkButton.BackColor = System.Drawing.SystemColors.Control;
			OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			OkButton.Location = new System.Drawing.Point(294, 12);
			OkButton.Name = "OkButton";
			OkButton.Size = new System.Drawing.Size(75, 23);
			OkButton.TabIndex = 100;
			OkButton.Text = "OK";
			OkButton.UseVisualStyleBackColor = true;
			// 
			// CancelButton
			// 
			CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			CancelButton.BackColor = System.Drawing.SystemColors.Control;
			CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			CancelButton.Location = new System.Drawing.Point(375, 12);
			CancelButton.Name = "CancelButton";
			CancelButton.Size = new System.Drawing.Size(75, 23);
			CancelButton.TabIndex = 101;
			CancelButton.Text = "Zrušit";
			CancelButton.UseVisualStyleBackColor = true;
			// 
			// FromLabel
			// 
			FromLabel.AutoSize = true;
			FromLabel.Location = new System.Drawing.Point(12, 15);
			FromLabel.Name = "FromLabel";
			FromLabel.Size = new System.Drawing.Size(21, 13);
			FromLabel.TabIndex = 36;
			FromLabel.Text = "Od";
			// 
			// ToLabel
			// 
			ToLabel.AutoSize = true;
			ToLabel.Location = new System.Drawing.Point(235, 15);
			ToLabel.Name = "ToLabel";
			ToLabel.Size = new System.Drawing.Size(19, 13);
			ToLabel.TabIndex = 37;
			ToLabel.Text = "do";
			// 
			// ToDateTimePicker
			// 
			this.ToDateTimePicker.CustomFormat = "d. MMMM yyyy";
			this.ToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ToDateTimePicker.Location = new System.Drawing.Point(260, 12);
			this.ToDateTimePicker.Name = "ToDateTimePicker";
			this.ToDateTimePicker.Size = new System.Drawing.Size(127, 20);
			this.ToDateTimePicker.TabIndex = 35;
			// 
			// FromDateTimePicker
			// 
			this.FromDateTimePicker.CustomFormat = "d. MMMM yyyy";
			this.FromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.FromDateTimePicker.Location = new System.Drawing.Point(39, 12);
			this.FromDateTimePicker.Name = "FromDateTimePicker";
			this.FromDateTimePicker.Size = new System.Drawing.Size(127, 20);
			this.FromDateTimePicker.TabIndex = 34;
			// 
			// TablesComboBox
			// 
			this.TablesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TablesComboBox.FormattingEnabled = true;
			this.TablesComboBox.Location = new System.Drawing.Point(39, 38);
			this.TablesComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.TablesComboBox.Name = "TablesComboBox";
			this.TablesComboBox.Size = new System.Drawing.Size(190, 21);
			this.TablesComboBox.TabIndex = 38;
			// 
			// TablesLabel
			// 
			TablesLabel.AutoSize = true;
			TablesLabel.Location = new System.Drawing.Point(12, 41);
			TablesLabel.Name = "TablesLabel";
			TablesLabel.Size = new System.Drawing.Size(25, 13);
			TablesLabel.TabIndex = 39;
			TablesLabel.Text = "Stůl";
			// 
			// FromTimeComboBox
			// 
			this.FromTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FromTimeComboBox.FormattingEnabled = true;
			this.FromTimeComboBox.Location = new System.Drawing.Point(172, 12);
			this.FromTimeComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.FromTimeComboBox.Name = "FromTimeComboBox";
			this.FromTimeComboBox.Size = new System.Drawing.Size(57, 21);
			this.FromTimeComboBox.TabIndex = 40;
			// 
			// ToTimeComboBox
			// 
			this.ToTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ToTimeComboBox.FormattingEnabled = true;
			this.ToTimeComboBox.Location = new System.Drawing.Point(393, 12);
			this.ToTimeComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 3, 12);
			this.ToTimeComboBox.Name = "ToTimeComboBox";
			this.ToTimeComboBox.Size = new System.Drawing.Size(57, 21);
			this.ToTimeComboBox.TabIndex = 41;
			// 
			// CashScreenFilterForm
			// 
			this.AcceptButton = OkButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = CancelButton;
			this.ClientSize = new System.Drawing.Size(462, 116);
			this.Controls.Add(this.ToTimeComboBox);
			this.Controls.Add(this.FromTimeComboBox);
			this.Controls.Add(TablesLabel);
			this.Controls.Add(this.TablesComboBox);
			this.Controls.Add(ToLabel);
			this.Controls.Add(FromLabel);
			this.Controls.Add(this.ToDateTimePicker);
			this.Controls.Add(this.FromDateTimePicker);
			this.Controls.Add(BottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CashScreenFilterForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Nastavení filtru";
			BottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
