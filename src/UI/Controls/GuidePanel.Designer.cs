using System;
using System.Windows.Forms;
using SyroFen.CytaVik.Data;

namespace SyroFen.CytaVik.UI.Controls
{
    partial class GuidePanel : UserControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GuidePanel));
            this.picGuideLogo = new System.Windows.Forms.PictureBox();
            this.lblGuidePlazaroApiKeyError = new System.Windows.Forms.Label();
            this.picPlazaroLogo = new System.Windows.Forms.PictureBox();
            this.btnGuideConnectPlazaro = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.lblGuidePlazaroApiKey = new SyroFen.CytaVik.UI.Controls.FormLabel();
            this.txtGuidePlazaroApiKey = new SyroFen.CytaVik.UI.Controls.CustomTextBox();
            this.btnCompanyTypeRestaurant = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.btnCompanyTypeRetailOrServices = new SyroFen.CytaVik.UI.Controls.DefaultButton();
            this.lblGuideWelcomeMessage2 = new SyroFen.CytaVik.UI.Controls.TextLabel();
            this.lblGuideWelcomeMessage1 = new SyroFen.CytaVik.UI.Controls.TextLabel();
            System.Windows.Forms.Label lblGuideTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picGuideLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlazaroLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // picGuideLogo
            // 
            this.picGuideLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.picGuideLogo.Image = global::SyroFen.CytaVik.Properties.Resources.logo_white;
            this.picGuideLogo.Location = new System.Drawing.Point(0, 82);
            this.picGuideLogo.Margin = new System.Windows.Forms.Padding(0, 0, 33, 0);
            this.picGuideLogo.Name = "picGuideLogo";
            this.picGuideLogo.Size = new System.Drawing.Size(800, 87);
            this.picGuideLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picGuideLogo.TabIndex = 509;
            this.picGuideLogo.TabStop = false;
            // 
            // lblGuideTitle
            // 
            lblGuideTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            lblGuideTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            lblGuideTitle.ForeColor = System.Drawing.Color.White;
            lblGuideTitle.Location = new System.Drawing.Point(0, 192);
            lblGuideTitle.Margin = new System.Windows.Forms.Padding(0, 23, 0, 23);
            lblGuideTitle.Name = "lblGuideTitle";
            lblGuideTitle.Size = new System.Drawing.Size(800, 37);
            lblGuideTitle.TabIndex = 507;
            lblGuideTitle.Text = "Vítejte v pokladním systému CytaVik";
            lblGuideTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblGuidePlazaroApiKeyError
            // 
            this.lblGuidePlazaroApiKeyError.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGuidePlazaroApiKeyError.AutoSize = true;
            this.lblGuidePlazaroApiKeyError.Location = new System.Drawing.Point(361, 377);
            this.lblGuidePlazaroApiKeyError.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblGuidePlazaroApiKeyError.Name = "lblGuidePlazaroApiKeyError";
            this.lblGuidePlazaroApiKeyError.Size = new System.Drawing.Size(40, 15);
            this.lblGuidePlazaroApiKeyError.TabIndex = 517;
            this.lblGuidePlazaroApiKeyError.Text = "{error}";
            this.lblGuidePlazaroApiKeyError.Visible = false;
            // 
            // picPlazaroLogo
            // 
            this.picPlazaroLogo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picPlazaroLogo.Image = ((System.Drawing.Image)(resources.GetObject("picPlazaroLogo.Image")));
            this.picPlazaroLogo.Location = new System.Drawing.Point(152, 315);
            this.picPlazaroLogo.Margin = new System.Windows.Forms.Padding(0, 0, 0, 28);
            this.picPlazaroLogo.Name = "picPlazaroLogo";
            this.picPlazaroLogo.Size = new System.Drawing.Size(196, 91);
            this.picPlazaroLogo.TabIndex = 516;
            this.picPlazaroLogo.TabStop = false;
            this.picPlazaroLogo.Visible = false;
            // 
            // btnGuideConnectPlazaro
            // 
            this.btnGuideConnectPlazaro.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGuideConnectPlazaro.FlatAppearance.BorderSize = 0;
            this.btnGuideConnectPlazaro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuideConnectPlazaro.Location = new System.Drawing.Point(364, 422);
            this.btnGuideConnectPlazaro.Margin = new System.Windows.Forms.Padding(0, 28, 0, 0);
            this.btnGuideConnectPlazaro.Name = "btnGuideConnectPlazaro";
            this.btnGuideConnectPlazaro.Size = new System.Drawing.Size(117, 33);
            this.btnGuideConnectPlazaro.TabIndex = 515;
            this.btnGuideConnectPlazaro.Text = "Propojit";
            this.btnGuideConnectPlazaro.UseVisualStyleBackColor = true;
            this.btnGuideConnectPlazaro.Visible = false;
            this.btnGuideConnectPlazaro.Click += new System.EventHandler(this.btnGuideConnectPlazaro_Click);
            // 
            // lblGuidePlazaroApiKey
            // 
            this.lblGuidePlazaroApiKey.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblGuidePlazaroApiKey.ForeColor = System.Drawing.Color.White;
            this.lblGuidePlazaroApiKey.Location = new System.Drawing.Point(361, 322);
            this.lblGuidePlazaroApiKey.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblGuidePlazaroApiKey.Name = "lblGuidePlazaroApiKey";
            this.lblGuidePlazaroApiKey.Size = new System.Drawing.Size(140, 18);
            this.lblGuidePlazaroApiKey.TabIndex = 513;
            this.lblGuidePlazaroApiKey.Text = "API klíč:";
            this.lblGuidePlazaroApiKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblGuidePlazaroApiKey.Visible = false;
            // 
            // txtGuidePlazaroApiKey
            // 
            this.txtGuidePlazaroApiKey.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtGuidePlazaroApiKey.Location = new System.Drawing.Point(364, 345);
            this.txtGuidePlazaroApiKey.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.txtGuidePlazaroApiKey.Name = "txtGuidePlazaroApiKey";
            this.txtGuidePlazaroApiKey.ReadOnly = false;
            this.txtGuidePlazaroApiKey.Size = new System.Drawing.Size(290, 27);
            this.txtGuidePlazaroApiKey.TabIndex = 514;
            this.txtGuidePlazaroApiKey.UseSystemPasswordChar = false;
            this.txtGuidePlazaroApiKey.Visible = false;
            // 
            // btnCompanyTypeRestaurant
            // 
            this.btnCompanyTypeRestaurant.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCompanyTypeRestaurant.FlatAppearance.BorderSize = 0;
            this.btnCompanyTypeRestaurant.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompanyTypeRestaurant.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCompanyTypeRestaurant.Image = ((System.Drawing.Image)(resources.GetObject("btnCompanyTypeRestaurant.Image")));
            this.btnCompanyTypeRestaurant.Location = new System.Drawing.Point(218, 315);
            this.btnCompanyTypeRestaurant.Margin = new System.Windows.Forms.Padding(0, 28, 3, 0);
            this.btnCompanyTypeRestaurant.Name = "btnCompanyTypeRestaurant";
            this.btnCompanyTypeRestaurant.Size = new System.Drawing.Size(180, 140);
            this.btnCompanyTypeRestaurant.TabIndex = 512;
            this.btnCompanyTypeRestaurant.Tag = "";
            this.btnCompanyTypeRestaurant.Text = "\r\nRestaurace, bar, kavárna";
            this.btnCompanyTypeRestaurant.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCompanyTypeRestaurant.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCompanyTypeRestaurant.UseVisualStyleBackColor = true;
            this.btnCompanyTypeRestaurant.Visible = false;
            this.btnCompanyTypeRestaurant.Click += new System.EventHandler(this.btnCompanyTypeRestaurant_Click);
            // 
            // btnCompanyTypeRetailOrServices
            // 
            this.btnCompanyTypeRetailOrServices.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCompanyTypeRetailOrServices.FlatAppearance.BorderSize = 0;
            this.btnCompanyTypeRetailOrServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCompanyTypeRetailOrServices.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCompanyTypeRetailOrServices.Image = ((System.Drawing.Image)(resources.GetObject("btnCompanyTypeRetailOrServices.Image")));
            this.btnCompanyTypeRetailOrServices.Location = new System.Drawing.Point(401, 315);
            this.btnCompanyTypeRetailOrServices.Margin = new System.Windows.Forms.Padding(0, 28, 0, 0);
            this.btnCompanyTypeRetailOrServices.Name = "btnCompanyTypeRetailOrServices";
            this.btnCompanyTypeRetailOrServices.Size = new System.Drawing.Size(180, 140);
            this.btnCompanyTypeRetailOrServices.TabIndex = 511;
            this.btnCompanyTypeRetailOrServices.Tag = "";
            this.btnCompanyTypeRetailOrServices.Text = "\r\nProdej zboží nebo služeb";
            this.btnCompanyTypeRetailOrServices.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCompanyTypeRetailOrServices.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCompanyTypeRetailOrServices.UseVisualStyleBackColor = true;
            this.btnCompanyTypeRetailOrServices.Visible = false;
            this.btnCompanyTypeRetailOrServices.Click += new System.EventHandler(this.btnCompanyTypeRetailOrServices_Click);
            // 
            // lblGuideWelcomeMessage2
            // 
            this.lblGuideWelcomeMessage2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGuideWelcomeMessage2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(155)))), ((int)(((byte)(162)))));
            this.lblGuideWelcomeMessage2.Location = new System.Drawing.Point(0, 272);
            this.lblGuideWelcomeMessage2.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblGuideWelcomeMessage2.Name = "lblGuideWelcomeMessage2";
            this.lblGuideWelcomeMessage2.Size = new System.Drawing.Size(800, 15);
            this.lblGuideWelcomeMessage2.TabIndex = 510;
            this.lblGuideWelcomeMessage2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblGuideWelcomeMessage1
            // 
            this.lblGuideWelcomeMessage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGuideWelcomeMessage1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(148)))), ((int)(((byte)(155)))), ((int)(((byte)(162)))));
            this.lblGuideWelcomeMessage1.Location = new System.Drawing.Point(0, 252);
            this.lblGuideWelcomeMessage1.Margin = new System.Windows.Forms.Padding(0);
            this.lblGuideWelcomeMessage1.Name = "lblGuideWelcomeMessage1";
            this.lblGuideWelcomeMessage1.Size = new System.Drawing.Size(800, 15);
            this.lblGuideWelcomeMessage1.TabIndex = 508;
            this.lblGuideWelcomeMessage1.Text = "Děkujeme, že jste se rozhodli vyzkoušet pokladní systém CytaVik.";
            this.lblGuideWelcomeMessage1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GuidePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblGuidePlazaroApiKeyError);
            this.Controls.Add(this.picPlazaroLogo);
            this.Controls.Add(this.btnGuideConnectPlazaro);
            this.Controls.Add(this.lblGuidePlazaroApiKey);
            this.Controls.Add(this.txtGuidePlazaroApiKey);
            this.Controls.Add(this.btnCompanyTypeRestaurant);
            this.Controls.Add(this.btnCompanyTypeRetailOrServices);
            this.Controls.Add(this.lblGuideWelcomeMessage2);
            this.Controls.Add(this.picGuideLogo);
            this.Controls.Add(this.lblGuideWelcomeMessage1);
            this.Controls.Add(lblGuideTitle);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "GuidePanel";
            this.Size = new System.Drawing.Size(800, 540);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.GuidePanel_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.picGuideLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlazaroLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TextLabel lblGuideWelcomeMessage1;
        private PictureBox picGuideLogo;
        private TextLabel lblGuideWelcomeMessage2;
        private DefaultButton btnCompanyTypeRetailOrServices;
        private DefaultButton btnCompanyTypeRestaurant;
        private Label lblGuidePlazaroApiKeyError;
        private PictureBox picPlazaroLogo;
        private DefaultButton btnGuideConnectPlazaro;
        private FormLabel lblGuidePlazaroApiKey;
        private CustomTextBox txtGuidePlazaroApiKey;
    }
}
