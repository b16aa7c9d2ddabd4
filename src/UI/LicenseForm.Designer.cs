using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SyroFen.CytaVik.UI {
    public partial class LicenseForm : Form {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.btnClose = new System.Windows.Forms.Button();
			this.lblExpirationDate = new System.Windows.Forms.Label();
			this.lblHint = new System.Windows.Forms.Label();
			this.lblCustomerSupportMail = new System.Windows.Forms.Label();
			this.lblCustomerSupportPhone = new System.Windows.Forms.Label();
			this.lblCustomerSupportContact = new System.Windows.Forms.Label();
			this.btnExtend = new System.Windows.Forms.Button();
			this.lblCustomerSupport = new System.Windows.Forms.Label();
			this.lblCompanyIC = new System.Windows.Forms.Label();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.lblKey = new System.Windows.Forms.Label();
			this.lblRemainingDays = new System.Windows.Forms.Label();
			this.lblLicense = new System.Windows.Forms.Label();
			this.lblCustomerServiceDescription = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblPricing = new System.Windows.Forms.Label();
			this.lblLicensedTo = new System.Windows.Forms.Label();
			this.lblLicenseKey = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.ForeColor = System.Drawing.Color.White;
			this.btnClose.Location = new System.Drawing.Point( 477, 298 );
			this.btnClose.Margin = new System.Windows.Forms.Padding( 3, 30, 3, 3 );
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size( 75, 36 );
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Pokračovat";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// lblExpirationDate
			// 
			this.lblExpirationDate.AutoSize = true;
			this.lblExpirationDate.BackColor = System.Drawing.Color.Black;
			this.lblExpirationDate.Font = new System.Drawing.Font( "Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.lblExpirationDate.ForeColor = System.Drawing.Color.White;
			this.lblExpirationDate.Location = new System.Drawing.Point( 13, 191 );
			this.lblExpirationDate.Name = "lblExpirationDate";
			this.lblExpirationDate.Size = new System.Drawing.Size( 103, 21 );
			this.lblExpirationDate.TabIndex = 3;
			this.lblExpirationDate.Text = "po, 1. 1. 2016";
			// 
			// lblHint
			// 
			this.lblHint.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.lblHint.AutoSize = true;
			this.lblHint.ForeColor = System.Drawing.Color.Gray;
			this.lblHint.Location = new System.Drawing.Point( 14, 310 );
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size( 328, 13 );
			this.lblHint.TabIndex = 5;
			this.lblHint.Text = "Licenci lze také prodloužit na adrese https://licensing.example/licence";
			this.lblHint.Visible = false;
			// 
			// lblCustomerSupportMail
			// 
			this.lblCustomerSupportMail.AutoSize = true;
			this.lblCustomerSupportMail.BackColor = System.Drawing.Color.Black;
			this.lblCustomerSupportMail.ForeColor = System.Drawing.Color.Gray;
			this.lblCustomerSupportMail.Location = new System.Drawing.Point( 268, 202 );
			this.lblCustomerSupportMail.Name = "lblCustomerSupportMail";
			this.lblCustomerSupportMail.Size = new System.Drawing.Size( 114, 13 );
			this.lblCustomerSupportMail.TabIndex = 18;
			this.lblCustomerSupportMail.Text = "podpora@licensing.example";
			// 
			// lblCustomerSupportPhone
			// 
			this.lblCustomerSupportPhone.AutoSize = true;
			this.lblCustomerSupportPhone.BackColor = System.Drawing.Color.Black;
			this.lblCustomerSupportPhone.Font = new System.Drawing.Font( "Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.lblCustomerSupportPhone.ForeColor = System.Drawing.Color.White;
			this.lblCustomerSupportPhone.Location = new System.Drawing.Point( 265, 169 );
			this.lblCustomerSupportPhone.Name = "lblCustomerSupportPhone";
			this.lblCustomerSupportPhone.Size = new System.Drawing.Size( 248, 33 );
			this.lblCustomerSupportPhone.TabIndex = 16;
			this.lblCustomerSupportPhone.Text = "+420 000 000 000";
			// 
			// lblCustomerSupportContact
			// 
			this.lblCustomerSupportContact.AutoSize = true;
			this.lblCustomerSupportContact.BackColor = System.Drawing.Color.Black;
			this.lblCustomerSupportContact.Font = new System.Drawing.Font( "Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.lblCustomerSupportContact.ForeColor = System.Drawing.Color.White;
			this.lblCustomerSupportContact.Location = new System.Drawing.Point( 268, 152 );
			this.lblCustomerSupportContact.Margin = new System.Windows.Forms.Padding( 3, 6, 3, 0 );
			this.lblCustomerSupportContact.Name = "lblCustomerSupportContact";
			this.lblCustomerSupportContact.Size = new System.Drawing.Size( 110, 17 );
			this.lblCustomerSupportContact.TabIndex = 17;
			this.lblCustomerSupportContact.Text = "Jméno Příjmení";
			// 
			// btnExtend
			// 
			this.btnExtend.FlatAppearance.BorderSize = 0;
			this.btnExtend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExtend.ForeColor = System.Drawing.Color.White;
			this.btnExtend.Location = new System.Drawing.Point( 17, 224 );
			this.btnExtend.Margin = new System.Windows.Forms.Padding( 3, 12, 3, 0 );
			this.btnExtend.Name = "btnExtend";
			this.btnExtend.Size = new System.Drawing.Size( 189, 44 );
			this.btnExtend.TabIndex = 19;
			this.btnExtend.Text = "Prodloužit platnost licence";
			this.btnExtend.UseVisualStyleBackColor = true;
			this.btnExtend.Click += new System.EventHandler( this.btnExtend_Click );
			// 
			// lblCustomerSupport
			// 
			this.lblCustomerSupport.AutoSize = true;
			this.lblCustomerSupport.BackColor = System.Drawing.Color.Black;
			this.lblCustomerSupport.Font = new System.Drawing.Font( "Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.lblCustomerSupport.ForeColor = System.Drawing.Color.Red;
			this.lblCustomerSupport.Location = new System.Drawing.Point( 266, 88 );
			this.lblCustomerSupport.Name = "lblCustomerSupport";
			this.lblCustomerSupport.Size = new System.Drawing.Size( 156, 25 );
			this.lblCustomerSupport.TabIndex = 20;
			this.lblCustomerSupport.Text = "Zákaznický servis";
			// 
			// lblCompanyIC
			// 
			this.lblCompanyIC.AutoSize = true;
			this.lblCompanyIC.BackColor = System.Drawing.Color.Black;
			this.lblCompanyIC.Font = new System.Drawing.Font( "Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.lblCompanyIC.ForeColor = System.Drawing.Color.White;
			this.lblCompanyIC.Location = new System.Drawing.Point( 13, 135 );
			this.lblCompanyIC.Name = "lblCompanyIC";
			this.lblCompanyIC.Size = new System.Drawing.Size( 100, 21 );
			this.lblCompanyIC.TabIndex = 22;
			this.lblCompanyIC.Text = "IČ 12345678";
			// 
			// lblCompanyName
			// 
			this.lblCompanyName.AutoSize = true;
			this.lblCompanyName.BackColor = System.Drawing.Color.Black;
			this.lblCompanyName.ForeColor = System.Drawing.Color.White;
			this.lblCompanyName.Location = new System.Drawing.Point( 14, 156 );
			this.lblCompanyName.Name = "lblCompanyName";
			this.lblCompanyName.Size = new System.Drawing.Size( 111, 13 );
			this.lblCompanyName.TabIndex = 23;
			this.lblCompanyName.Text = "Vzorová provozovna";
			// 
			// lblKey
			// 
			this.lblKey.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.lblKey.Font = new System.Drawing.Font( "Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.lblKey.ForeColor = System.Drawing.Color.Gray;
			this.lblKey.Location = new System.Drawing.Point( 381, 31 );
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size( 171, 21 );
			this.lblKey.TabIndex = 25;
			this.lblKey.Text = "ff9d36b7";
			this.lblKey.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblRemainingDays
			// 
			this.lblRemainingDays.AutoSize = true;
			this.lblRemainingDays.BackColor = System.Drawing.Color.Black;
			this.lblRemainingDays.ForeColor = System.Drawing.Color.Gray;
			this.lblRemainingDays.Location = new System.Drawing.Point( 14, 178 );
			this.lblRemainingDays.Margin = new System.Windows.Forms.Padding( 3, 9, 3, 0 );
			this.lblRemainingDays.Name = "lblRemainingDays";
			this.lblRemainingDays.Size = new System.Drawing.Size( 165, 13 );
			this.lblRemainingDays.TabIndex = 26;
			this.lblRemainingDays.Text = "Platnost licence vyprší za X dní:";
			// 
			// lblLicense
			// 
			this.lblLicense.AutoSize = true;
			this.lblLicense.BackColor = System.Drawing.Color.Black;
			this.lblLicense.Font = new System.Drawing.Font( "Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.lblLicense.ForeColor = System.Drawing.Color.Red;
			this.lblLicense.Location = new System.Drawing.Point( 12, 88 );
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new System.Drawing.Size( 75, 25 );
			this.lblLicense.TabIndex = 27;
			this.lblLicense.Text = "Licence";
			// 
			// lblCustomerServiceDescription
			// 
			this.lblCustomerServiceDescription.AutoSize = true;
			this.lblCustomerServiceDescription.BackColor = System.Drawing.Color.Black;
			this.lblCustomerServiceDescription.ForeColor = System.Drawing.Color.Gray;
			this.lblCustomerServiceDescription.Location = new System.Drawing.Point( 268, 113 );
			this.lblCustomerServiceDescription.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 20 );
			this.lblCustomerServiceDescription.Name = "lblCustomerServiceDescription";
			this.lblCustomerServiceDescription.Size = new System.Drawing.Size( 266, 13 );
			this.lblCustomerServiceDescription.TabIndex = 28;
			this.lblCustomerServiceDescription.Text = "Licence, rozšíření o další pokladny a zařízení apod.";
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font( "Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.lblTitle.ForeColor = System.Drawing.Color.White;
			this.lblTitle.Location = new System.Drawing.Point( 12, 9 );
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size( 92, 30 );
			this.lblTitle.TabIndex = 29;
			this.lblTitle.Text = "CytaVik";
			// 
			// lblPricing
			// 
			this.lblPricing.AutoSize = true;
			this.lblPricing.ForeColor = System.Drawing.Color.Gray;
			this.lblPricing.Location = new System.Drawing.Point( 14, 39 );
			this.lblPricing.Margin = new System.Windows.Forms.Padding( 3, 0, 3, 36 );
			this.lblPricing.Name = "lblPricing";
			this.lblPricing.Size = new System.Drawing.Size( 77, 13 );
			this.lblPricing.TabIndex = 30;
			this.lblPricing.Text = "799 Kč / měsíc";
			// 
			// lblLicensedTo
			// 
			this.lblLicensedTo.AutoSize = true;
			this.lblLicensedTo.BackColor = System.Drawing.Color.Black;
			this.lblLicensedTo.ForeColor = System.Drawing.Color.Gray;
			this.lblLicensedTo.Location = new System.Drawing.Point( 14, 122 );
			this.lblLicensedTo.Margin = new System.Windows.Forms.Padding( 3, 9, 3, 0 );
			this.lblLicensedTo.Name = "lblLicensedTo";
			this.lblLicensedTo.Size = new System.Drawing.Size( 175, 13 );
			this.lblLicensedTo.TabIndex = 21;
			this.lblLicensedTo.Text = "Tato pokladna je licencována na:";
			// 
			// lblLicenseKey
			// 
			this.lblLicenseKey.ForeColor = System.Drawing.Color.Gray;
			this.lblLicenseKey.Location = new System.Drawing.Point( 378, 20 );
			this.lblLicenseKey.Name = "lblLicenseKey";
			this.lblLicenseKey.Size = new System.Drawing.Size( 174, 13 );
			this.lblLicenseKey.TabIndex = 31;
			this.lblLicenseKey.Text = "Licenční číslo:";
			this.lblLicenseKey.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LicenseForm
			// 
			this.AcceptButton = this.btnExtend;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size( 564, 346 );
			this.Controls.Add( this.lblLicenseKey );
			this.Controls.Add( this.lblPricing );
			this.Controls.Add( this.lblTitle );
			this.Controls.Add( this.lblCustomerServiceDescription );
			this.Controls.Add( this.lblLicense );
			this.Controls.Add( this.lblRemainingDays );
			this.Controls.Add( this.lblKey );
			this.Controls.Add( this.lblCompanyName );
			this.Controls.Add( this.lblCompanyIC );
			this.Controls.Add( this.lblLicensedTo );
			this.Controls.Add( this.lblCustomerSupport );
			this.Controls.Add( this.btnExtend );
			this.Controls.Add( this.lblCustomerSupportMail );
			this.Controls.Add( this.lblCustomerSupportPhone );
			this.Controls.Add( this.lblCustomerSupportContact );
			this.Controls.Add( this.lblHint );
			this.Controls.Add( this.lblExpirationDate );
			this.Controls.Add( this.btnClose );
			this.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte) ( 238 ) ) );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Licence";
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.ExpirationForm_Paint );
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private Button btnClose;
		private Label lblExpirationDate;
		private Label lblHint;
		private Label lblCustomerSupportMail;
		private Label lblCustomerSupportPhone;
		private Label lblCustomerSupportContact;
		private Button btnExtend;
		private Label lblCustomerSupport;
		private Label lblCompanyIC;
		private Label lblCompanyName;
		private Label lblKey;
		private Label lblRemainingDays;
		private Label lblLicense;
		private Label lblCustomerServiceDescription;
		private Label lblTitle;
		private Label lblPricing;
		private Label lblLicensedTo;
		private Label lblLicenseKey;
	}
}
