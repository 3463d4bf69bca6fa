namespace CaldeNex
{
    partial class Login_Form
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login_Form));
            this.inner_window = new System.Windows.Forms.Panel();
            this.cmbDatacentre = new System.Windows.Forms.ComboBox();
            this.btnAuthenticate = new System.Windows.Forms.Button();
            this.connect_button = new System.Windows.Forms.Button();
            this.updateLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.version_label = new System.Windows.Forms.Label();
            this.proxy_panel = new System.Windows.Forms.Panel();
            this.proxy_password_textBox = new System.Windows.Forms.TextBox();
            this.proxy_username_textBox = new System.Windows.Forms.TextBox();
            this.proxy_password_label = new System.Windows.Forms.Label();
            this.proxy_username_label = new System.Windows.Forms.Label();
            this.port_textBox = new System.Windows.Forms.TextBox();
            this.port_label = new System.Windows.Forms.Label();
            this.server_name_textBox = new System.Windows.Forms.TextBox();
            this.server_name_label = new System.Windows.Forms.Label();
            this.proxy_head_panel = new System.Windows.Forms.Panel();
            this.use_proxy_checkBox = new System.Windows.Forms.CheckBox();
            this.use_proxy_label = new System.Windows.Forms.Label();
            this.rememberMe_checkBox = new System.Windows.Forms.CheckBox();
            this.email_textBox = new System.Windows.Forms.TextBox();
            this.email_label = new System.Windows.Forms.Label();
            this.login_middle_right = new System.Windows.Forms.PictureBox();
            this.login_middle_left = new System.Windows.Forms.PictureBox();
            this.login_bottom = new System.Windows.Forms.PictureBox();
            this.login_top = new System.Windows.Forms.PictureBox();
            this.close_button = new System.Windows.Forms.PictureBox();
            this.updateCheck = new System.Windows.Forms.Timer(this.components);
            this.inner_window.SuspendLayout();
            this.proxy_panel.SuspendLayout();
            this.proxy_head_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.login_middle_right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.login_middle_left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.login_bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.login_top)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.close_button)).BeginInit();
            this.SuspendLayout();
            // 
            // inner_window
            // 
            this.inner_window.BackColor = System.Drawing.Color.White;
            this.inner_window.Controls.Add(this.cmbDatacentre);
            this.inner_window.Controls.Add(this.btnAuthenticate);
            this.inner_window.Controls.Add(this.connect_button);
            this.inner_window.Controls.Add(this.updateLabel);
            this.inner_window.Controls.Add(this.panel1);
            this.inner_window.Controls.Add(this.version_label);
            this.inner_window.Controls.Add(this.proxy_panel);
            this.inner_window.Controls.Add(this.rememberMe_checkBox);
            this.inner_window.Controls.Add(this.email_textBox);
            this.inner_window.Controls.Add(this.email_label);
            this.inner_window.Controls.Add(this.login_middle_right);
            this.inner_window.Controls.Add(this.login_middle_left);
            this.inner_window.Controls.Add(this.login_bottom);
            this.inner_window.Location = new System.Drawing.Point(0, 69);
            this.inner_window.Name = "inner_window";
            this.inner_window.Size = new System.Drawing.Size(430, 415);
            this.inner_window.TabIndex = 1;
            // 
            // cmbDatacentre
            // 
            this.cmbDatacentre.FormattingEnabled = true;
            this.cmbDatacentre.Location = new System.Drawing.Point(23, 57);
            this.cmbDatacentre.Name = "cmbDatacentre";
            this.cmbDatacentre.Size = new System.Drawing.Size(186, 21);
            this.cmbDatacentre.TabIndex = 13;
            this.cmbDatacentre.SelectedIndexChanged += new System.EventHandler(this.cmbDatacentre_SelectedIndexChanged);
            // 
            // btnAuthenticate
            // 
            this.btnAuthenticate.Location = new System.Drawing.Point(224, 57);
            this.btnAuthenticate.Name = "btnAuthenticate";
            this.btnAuthenticate.Size = new System.Drawing.Size(177, 23);
            this.btnAuthenticate.TabIndex = 12;
            this.btnAuthenticate.Text = "Authenticate";
            this.btnAuthenticate.UseVisualStyleBackColor = true;
            this.btnAuthenticate.Click += new System.EventHandler(this.btnAuthenticate_Click);
            // 
            // connect_button
            // 
            this.connect_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.connect_button.FlatAppearance.BorderSize = 0;
            this.connect_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.connect_button.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.connect_button.Image = Properties.Resources.connect_button;
            this.connect_button.Location = new System.Drawing.Point(332, 327);
            this.connect_button.Name = "connect_button";
            this.connect_button.Size = new System.Drawing.Size(78, 28);
            this.connect_button.TabIndex = 5;
            this.connect_button.UseVisualStyleBackColor = true;
            this.connect_button.Click += new System.EventHandler(this.connect_button_Click);
            this.connect_button.MouseLeave += new System.EventHandler(this.connect_button_MouseLeave);
            // 
            // updateLabel
            // 
            this.updateLabel.AutoSize = true;
            this.updateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.updateLabel.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.updateLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.updateLabel.Location = new System.Drawing.Point(20, 340);
            this.updateLabel.Name = "updateLabel";
            this.updateLabel.Size = new System.Drawing.Size(0, 12);
            this.updateLabel.TabIndex = 11;
            this.updateLabel.Click += new System.EventHandler(this.updateLabel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(207, 381);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(110, 18);
            this.panel1.TabIndex = 0;
            this.panel1.Visible = false;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // version_label
            // 
            this.version_label.AutoSize = true;
            this.version_label.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.version_label.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.version_label.ForeColor = System.Drawing.Color.White;
            this.version_label.Location = new System.Drawing.Point(335, 384);
            this.version_label.Name = "version_label";
            this.version_label.Size = new System.Drawing.Size(0, 12);
            this.version_label.TabIndex = 10;
            // 
            // proxy_panel
            // 
            this.proxy_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.proxy_panel.Controls.Add(this.proxy_password_textBox);
            this.proxy_panel.Controls.Add(this.proxy_username_textBox);
            this.proxy_panel.Controls.Add(this.proxy_password_label);
            this.proxy_panel.Controls.Add(this.proxy_username_label);
            this.proxy_panel.Controls.Add(this.port_textBox);
            this.proxy_panel.Controls.Add(this.port_label);
            this.proxy_panel.Controls.Add(this.server_name_textBox);
            this.proxy_panel.Controls.Add(this.server_name_label);
            this.proxy_panel.Controls.Add(this.proxy_head_panel);
            this.proxy_panel.Location = new System.Drawing.Point(20, 144);
            this.proxy_panel.Name = "proxy_panel";
            this.proxy_panel.Size = new System.Drawing.Size(390, 170);
            this.proxy_panel.TabIndex = 9;
            // 
            // proxy_password_textBox
            // 
            this.proxy_password_textBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.proxy_password_textBox.Location = new System.Drawing.Point(202, 135);
            this.proxy_password_textBox.Name = "proxy_password_textBox";
            this.proxy_password_textBox.PasswordChar = '*';
            this.proxy_password_textBox.Size = new System.Drawing.Size(178, 21);
            this.proxy_password_textBox.TabIndex = 9;
            // 
            // proxy_username_textBox
            // 
            this.proxy_username_textBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.proxy_username_textBox.Location = new System.Drawing.Point(10, 135);
            this.proxy_username_textBox.Name = "proxy_username_textBox";
            this.proxy_username_textBox.Size = new System.Drawing.Size(178, 21);
            this.proxy_username_textBox.TabIndex = 8;
            // 
            // proxy_password_label
            // 
            this.proxy_password_label.AutoSize = true;
            this.proxy_password_label.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.proxy_password_label.Location = new System.Drawing.Point(200, 105);
            this.proxy_password_label.Name = "proxy_password_label";
            this.proxy_password_label.Size = new System.Drawing.Size(98, 13);
            this.proxy_password_label.TabIndex = 6;
            this.proxy_password_label.Text = "Proxy Password";
            // 
            // proxy_username_label
            // 
            this.proxy_username_label.AutoSize = true;
            this.proxy_username_label.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.proxy_username_label.Location = new System.Drawing.Point(10, 105);
            this.proxy_username_label.Name = "proxy_username_label";
            this.proxy_username_label.Size = new System.Drawing.Size(102, 13);
            this.proxy_username_label.TabIndex = 5;
            this.proxy_username_label.Text = "Proxy Username";
            // 
            // port_textBox
            // 
            this.port_textBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.port_textBox.Location = new System.Drawing.Point(280, 70);
            this.port_textBox.Name = "port_textBox";
            this.port_textBox.Size = new System.Drawing.Size(100, 21);
            this.port_textBox.TabIndex = 7;
            this.port_textBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.port_textBox_KeyDown);
            this.port_textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.port_textBox_KeyPress);
            // 
            // port_label
            // 
            this.port_label.AutoSize = true;
            this.port_label.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.port_label.Location = new System.Drawing.Point(280, 44);
            this.port_label.Name = "port_label";
            this.port_label.Size = new System.Drawing.Size(30, 13);
            this.port_label.TabIndex = 3;
            this.port_label.Text = "Port";
            // 
            // server_name_textBox
            // 
            this.server_name_textBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.server_name_textBox.Location = new System.Drawing.Point(10, 70);
            this.server_name_textBox.Name = "server_name_textBox";
            this.server_name_textBox.Size = new System.Drawing.Size(250, 21);
            this.server_name_textBox.TabIndex = 6;
            // 
            // server_name_label
            // 
            this.server_name_label.AutoSize = true;
            this.server_name_label.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.server_name_label.Location = new System.Drawing.Point(10, 45);
            this.server_name_label.Name = "server_name_label";
            this.server_name_label.Size = new System.Drawing.Size(83, 13);
            this.server_name_label.TabIndex = 1;
            this.server_name_label.Text = "Server Name";
            // 
            // proxy_head_panel
            // 
            this.proxy_head_panel.BackColor = System.Drawing.Color.Gainsboro;
            this.proxy_head_panel.Controls.Add(this.use_proxy_checkBox);
            this.proxy_head_panel.Controls.Add(this.use_proxy_label);
            this.proxy_head_panel.Location = new System.Drawing.Point(1, 0);
            this.proxy_head_panel.Name = "proxy_head_panel";
            this.proxy_head_panel.Size = new System.Drawing.Size(386, 30);
            this.proxy_head_panel.TabIndex = 0;
            // 
            // use_proxy_checkBox
            // 
            this.use_proxy_checkBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.use_proxy_checkBox.Location = new System.Drawing.Point(364, 8);
            this.use_proxy_checkBox.Name = "use_proxy_checkBox";
            this.use_proxy_checkBox.Size = new System.Drawing.Size(15, 15);
            this.use_proxy_checkBox.TabIndex = 5;
            this.use_proxy_checkBox.UseVisualStyleBackColor = true;
            this.use_proxy_checkBox.CheckedChanged += new System.EventHandler(this.use_proxy_checkBox_CheckedChanged);
            // 
            // use_proxy_label
            // 
            this.use_proxy_label.AutoSize = true;
            this.use_proxy_label.Location = new System.Drawing.Point(10, 8);
            this.use_proxy_label.Name = "use_proxy_label";
            this.use_proxy_label.Size = new System.Drawing.Size(73, 13);
            this.use_proxy_label.TabIndex = 0;
            this.use_proxy_label.Text = "Use Proxy";
            // 
            // rememberMe_checkBox
            // 
            this.rememberMe_checkBox.AutoSize = true;
            this.rememberMe_checkBox.Checked = true;
            this.rememberMe_checkBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rememberMe_checkBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rememberMe_checkBox.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.rememberMe_checkBox.ForeColor = System.Drawing.Color.FromArgb(71, 71, 71);
            this.rememberMe_checkBox.Location = new System.Drawing.Point(21, 103);
            this.rememberMe_checkBox.Name = "rememberMe_checkBox";
            this.rememberMe_checkBox.Size = new System.Drawing.Size(109, 17);
            this.rememberMe_checkBox.TabIndex = 3;
            this.rememberMe_checkBox.Text = "Remember Me";
            this.rememberMe_checkBox.UseVisualStyleBackColor = true;
            this.rememberMe_checkBox.Visible = false;
            // 
            // email_textBox
            // 
            this.email_textBox.Location = new System.Drawing.Point(398, 16);
            this.email_textBox.Name = "email_textBox";
            this.email_textBox.Size = new System.Drawing.Size(10, 21);
            this.email_textBox.TabIndex = 1;
            this.email_textBox.TabStop = false;
            this.email_textBox.Visible = false;
            // 
            // email_label
            // 
            this.email_label.AutoSize = true;
            this.email_label.Location = new System.Drawing.Point(20, 24);
            this.email_label.Name = "email_label";
            this.email_label.Size = new System.Drawing.Size(341, 13);
            this.email_label.TabIndex = 3;
            this.email_label.Text = "Please select the datacentre and click authenticate";
            // 
            // login_middle_right
            // 
            this.login_middle_right.Image = (System.Drawing.Image)resources.GetObject("login_middle_right.Image");
            this.login_middle_right.Location = new System.Drawing.Point(417, 0);
            this.login_middle_right.Name = "login_middle_right";
            this.login_middle_right.Size = new System.Drawing.Size(13, 366);
            this.login_middle_right.TabIndex = 2;
            this.login_middle_right.TabStop = false;
            // 
            // login_middle_left
            // 
            this.login_middle_left.Image = (System.Drawing.Image)resources.GetObject("login_middle_left.Image");
            this.login_middle_left.Location = new System.Drawing.Point(0, 0);
            this.login_middle_left.Name = "login_middle_left";
            this.login_middle_left.Size = new System.Drawing.Size(8, 366);
            this.login_middle_left.TabIndex = 1;
            this.login_middle_left.TabStop = false;
            // 
            // login_bottom
            // 
            this.login_bottom.Image = (System.Drawing.Image)resources.GetObject("login_bottom.Image");
            this.login_bottom.Location = new System.Drawing.Point(0, 366);
            this.login_bottom.Name = "login_bottom";
            this.login_bottom.Size = new System.Drawing.Size(430, 52);
            this.login_bottom.TabIndex = 0;
            this.login_bottom.TabStop = false;
            // 
            // login_top
            // 
            this.login_top.BackColor = System.Drawing.Color.Transparent;
            this.login_top.Image = Properties.Resources.login_top;
            this.login_top.Location = new System.Drawing.Point(0, 0);
            this.login_top.Name = "login_top";
            this.login_top.Size = new System.Drawing.Size(430, 69);
            this.login_top.TabIndex = 3;
            this.login_top.TabStop = false;
            this.login_top.MouseDown += new System.Windows.Forms.MouseEventHandler(this.login_top_MouseDown);
            this.login_top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.login_top_MouseMove);
            this.login_top.MouseUp += new System.Windows.Forms.MouseEventHandler(this.login_top_MouseUp);
            // 
            // close_button
            // 
            this.close_button.BackColor = System.Drawing.Color.FromArgb(83, 84, 83);
            this.close_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.close_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.close_button.Image = Properties.Resources.DN_Close;
            this.close_button.Location = new System.Drawing.Point(410, 6);
            this.close_button.Name = "close_button";
            this.close_button.Size = new System.Drawing.Size(13, 13);
            this.close_button.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.close_button.TabIndex = 4;
            this.close_button.TabStop = false;
            this.close_button.Click += new System.EventHandler(this.close_button_Click);
            this.close_button.MouseLeave += new System.EventHandler(this.close_button_MouseLeave);
            this.close_button.MouseHover += new System.EventHandler(this.close_button_MouseHover);
            // 
            // updateCheck
            // 
            this.updateCheck.Interval = 86400000;
            this.updateCheck.Tick += new System.EventHandler(this.updateCheck_Tick);
            // 
            // Login_Form
            // 
            this.AcceptButton = this.connect_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(430, 480);
            this.Controls.Add(this.close_button);
            this.Controls.Add(this.login_top);
            this.Controls.Add(this.inner_window);
            this.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Name = "Login_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login Credentials";
            this.Load += new System.EventHandler(this.Login_Form_Load);
            this.inner_window.ResumeLayout(false);
            this.inner_window.PerformLayout();
            this.proxy_panel.ResumeLayout(false);
            this.proxy_panel.PerformLayout();
            this.proxy_head_panel.ResumeLayout(false);
            this.proxy_head_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.login_middle_right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.login_middle_left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.login_bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.login_top)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.close_button)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel inner_window;
        private System.Windows.Forms.PictureBox login_bottom;
        private System.Windows.Forms.PictureBox login_middle_right;
        private System.Windows.Forms.PictureBox login_middle_left;
        private System.Windows.Forms.TextBox email_textBox;
        private System.Windows.Forms.Label email_label;
        private System.Windows.Forms.CheckBox rememberMe_checkBox;
        private System.Windows.Forms.Panel proxy_panel;
        private System.Windows.Forms.Panel proxy_head_panel;
        private System.Windows.Forms.Label use_proxy_label;
        private System.Windows.Forms.CheckBox use_proxy_checkBox;
        private System.Windows.Forms.TextBox server_name_textBox;
        private System.Windows.Forms.Label server_name_label;
        private System.Windows.Forms.Label proxy_password_label;
        private System.Windows.Forms.Label proxy_username_label;
        private System.Windows.Forms.TextBox port_textBox;
        private System.Windows.Forms.Label port_label;
        private System.Windows.Forms.TextBox proxy_password_textBox;
        private System.Windows.Forms.TextBox proxy_username_textBox;
        private System.Windows.Forms.Label version_label;
        private System.Windows.Forms.PictureBox login_top;
        private System.Windows.Forms.PictureBox close_button;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Label updateLabel;
        private System.Windows.Forms.Timer updateCheck;
        private System.Windows.Forms.Button connect_button;
        private System.Windows.Forms.Button btnAuthenticate;
        private System.Windows.Forms.ComboBox cmbDatacentre;
    }
}
