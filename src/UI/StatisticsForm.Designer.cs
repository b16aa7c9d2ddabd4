using SyroFen.CytaVik.UI.Settings.Controls;

namespace SyroFen.CytaVik.UI
{
	partial class StatisticsForm
	{
		#region Components
		private System.ComponentModel.IContainer components = null;
		private ListView ItemsList;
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
			components = new System.ComponentModel.Container();
			ItemsList = new ListView();
			System.Windows.Forms.Panel BottomPanel = new System.Windows.Forms.Panel();
			System.Windows.Forms.Button CloseButton = new System.Windows.Forms.Button();
			BottomPanel.SuspendLayout();
			SuspendLayout();
			// 
			// BottomPanel
			// 
			BottomPanel.BackColor = System.Drawing.Color.WhiteSmoke;
			BottomPanel.Controls.Add(CloseButton);
			BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			BottomPanel.Location = new System.Drawing.Point(0, 426);
			BottomPanel.Margin = new System.Windows.Forms.Padding(0);
			BottomPanel.Name = "BottomPanel";
			BottomPanel.Size = new System.Drawing.Size(705, 60);
			BottomPanel.TabIndex = 9;
			// 
			// CloseButton
			// 
			CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			CloseButton.BackColor = System.Drawing.SystemColors.Control;
			CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			CloseButton.Location = new System.Drawing.Point(611, 12);
			CloseButton.Name = "CloseButton";
			CloseButton.Size = new System.Drawing.Size(82, 36);
			CloseButton.TabIndex = 101;
			CloseButton.Text = "Zavřít";
			CloseButton.UseVisualStyleBackColor = true;
			// 
			// ItemsList
			// 
			ItemsList.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right;
			ItemsList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			ItemsList.FullRowSelect = true;
			ItemsList.HideSelection = false;
			ItemsList.Location = new System.Drawing.Point(0, 0);
			ItemsList.Margin = new System.Windows.Forms.Padding(0);
			ItemsList.MultiSelect = false;
			ItemsList.Name = "ItemsList";
			ItemsList.ShowGroups = false;
			ItemsList.Size = new System.Drawing.Size(705, 426);
			ItemsList.TabIndex = 82;
			ItemsList.UseCompatibleStateImageBehavior = false;
			ItemsList.View = System.Windows.Forms.View.Details;
			ItemsList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(ItemsList_ColumnClick);
			ItemsList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(ItemsList_ItemSelectionChanged);
			// 
			// StatisticsForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			CancelButton = CloseButton;
			ClientSize = new System.Drawing.Size(705, 486);
			Controls.Add(ItemsList);
			Controls.Add(BottomPanel);
			MaximizeBox = false;
			MinimizeBox = false;
			MinimumSize = new System.Drawing.Size(721, 325);
			Name = "StatisticsForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Statistika prodeje od poslední uzávěrky";
			BottomPanel.ResumeLayout(false);
			ResumeLayout(false);

		}

		#endregion
	}
}
