namespace CaldeNex
{
    partial class OauthCodeDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OauthCodeDialog));
            this.accountsLinkLabel = new System.Windows.Forms.LinkLabel();
            this.oauthLabel = new System.Windows.Forms.Label();
            this.tbCodeForOAuth = new System.Windows.Forms.TextBox();
            this.codeValidityProgressBar = new System.Windows.Forms.ProgressBar();
            this.tooltipCode = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // accountsLinkLabel
            // 
            this.accountsLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.accountsLinkLabel.Location = new System.Drawing.Point(25, 93);
            this.accountsLinkLabel.Name = "accountsLinkLabel";
            this.accountsLinkLabel.Size = new System.Drawing.Size(309, 41);
            this.accountsLinkLabel.TabIndex = 0;
            this.accountsLinkLabel.TabStop = true;
            this.accountsLinkLabel.Text = "https://accounts.vendor.example/installoauthapp/v1/userverify/system.DeskApp";
            this.accountsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.accountsLinkLabel_LinkClicked);
            // 
            // oauthLabel
            // 
            this.oauthLabel.AutoSize = true;
            this.oauthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.oauthLabel.Location = new System.Drawing.Point(29, 42);
            this.oauthLabel.Name = "oauthLabel";
            this.oauthLabel.Size = new System.Drawing.Size(309, 40);
            this.oauthLabel.TabIndex = 1;
            this.oauthLabel.Text = "Please visit the following URL and \r\nenter the code given below to authenticate";
            // 
            // tbCodeForOAuth
            // 
            this.tbCodeForOAuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCodeForOAuth.Location = new System.Drawing.Point(29, 150);
            this.tbCodeForOAuth.MaxLength = 20;
            this.tbCodeForOAuth.Multiline = true;
            this.tbCodeForOAuth.Name = "tbCodeForOAuth";
            this.tbCodeForOAuth.ReadOnly = true;
            this.tbCodeForOAuth.Size = new System.Drawing.Size(305, 87);
            this.tbCodeForOAuth.TabIndex = 2;
            this.tbCodeForOAuth.TabStop = false;
            this.tbCodeForOAuth.Text = "\r\n0 - 0 - 0 - 0 - 0 - 0";
            this.tbCodeForOAuth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbCodeForOAuth.Click += new System.EventHandler(this.tbCodeForOAuth_TextChanged);
            this.tbCodeForOAuth.TextChanged += new System.EventHandler(this.tbCodeForOAuth_TextChanged);
            this.tbCodeForOAuth.DoubleClick += new System.EventHandler(this.tbCodeForOAuth_TextChanged);
            this.tbCodeForOAuth.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbCodeForOAuth_MouseDown);
            // 
            // codeValidityProgressBar
            // 
            this.codeValidityProgressBar.Location = new System.Drawing.Point(29, 269);
            this.codeValidityProgressBar.Maximum = 600;
            this.codeValidityProgressBar.Name = "codeValidityProgressBar";
            this.codeValidityProgressBar.Size = new System.Drawing.Size(305, 23);
            this.codeValidityProgressBar.Step = -1;
            this.codeValidityProgressBar.TabIndex = 3;
            this.codeValidityProgressBar.Value = 500;
            this.codeValidityProgressBar.Click += new System.EventHandler(this.codeValidityProgressBar_Click);
            // 
            // tooltipCode
            // 
            this.tooltipCode.ToolTipTitle = "Copy";
            this.tooltipCode.Popup += new System.Windows.Forms.PopupEventHandler(this.tooltipCode_Popup);
            // 
            // OauthCodeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.codeValidityProgressBar);
            this.Controls.Add(this.tbCodeForOAuth);
            this.Controls.Add(this.oauthLabel);
            this.Controls.Add(this.accountsLinkLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OauthCodeDialog";
            this.Text = "OauthCodeDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OauthCodeDialog_FormClosed);
            this.Load += new System.EventHandler(this.OauthCodeDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.LinkLabel accountsLinkLabel;
        private System.Windows.Forms.Label oauthLabel;
        private System.Windows.Forms.TextBox tbCodeForOAuth;
        private System.Windows.Forms.ProgressBar codeValidityProgressBar;
        private System.Windows.Forms.ToolTip tooltipCode;

    }
}
