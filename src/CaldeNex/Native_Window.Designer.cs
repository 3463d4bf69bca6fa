namespace CaldeNex
{
    partial class Native_Window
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
            DeskAppConstants dac = DeskAppConstants.instance();
            this.components = new System.ComponentModel.Container();
            this.apptop = new System.Windows.Forms.Panel();
            this.logo = new System.Windows.Forms.PictureBox();
            this.update_pictureBox = new System.Windows.Forms.PictureBox();
            this.Logout_button = new System.Windows.Forms.Button();
            this.minimize = new System.Windows.Forms.PictureBox();
            this.close = new System.Windows.Forms.PictureBox();
            this.Feedback = new System.Windows.Forms.Label();
            this.innerPanel = new System.Windows.Forms.Panel();
            this.showLabel = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.refresh = new System.Windows.Forms.PictureBox();
            this.datagrid = new System.Windows.Forms.DataGridView();
            this.appbottom = new System.Windows.Forms.Panel();
            this.timeLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.apptop.SuspendLayout();
            this.innerPanel.SuspendLayout();
            this.appbottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagrid)).BeginInit();
            this.SuspendLayout();
            // 
            // apptop
            // 
            this.apptop.BackgroundImage = Properties.Resources.app_top_margin;
            this.apptop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.apptop.Controls.Add(this.update_pictureBox);
            this.apptop.Controls.Add(this.Logout_button);
            this.apptop.Controls.Add(this.minimize);
            this.apptop.Controls.Add(this.close);
            this.apptop.Controls.Add(this.Feedback);
            this.apptop.Controls.Add(this.logo);
            this.apptop.Location = new System.Drawing.Point(dac.apptop_l_width, dac.apptop_l_height);
            this.apptop.Name = "apptop";
            this.apptop.Size = new System.Drawing.Size(dac.apptop_width, dac.apptop_height);
            this.apptop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.apptop_MouseDown);
            this.apptop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.apptop_MouseMove);
            this.apptop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.apptop_MouseUp);
            // 
            // logo
            // 
            this.logo.Image = Properties.Resources.logo;
            this.logo.Location = new System.Drawing.Point(dac.logo_l_width, dac.logo_l_height);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(dac.logo_width, dac.logo_height);
            // 
            // update_pictureBox
            // 
            this.update_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.update_pictureBox.Image = Properties.Resources.alert_icon_normal;
            this.update_pictureBox.Location = new System.Drawing.Point(dac.update_pictureBox_l_width, dac.update_pictureBox_l_height);
            this.update_pictureBox.Name = "update_pictureBox";
            this.update_pictureBox.Size = new System.Drawing.Size(dac.update_pictureBox_width, dac.update_pictureBox_height);
            this.update_pictureBox.Visible = false;
            this.update_pictureBox.Click += new System.EventHandler(this.update_pictureBox_Click);
            // 
            // Logout_button
            // 
            this.Logout_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Logout_button.FlatAppearance.BorderSize = 0;
            this.Logout_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Logout_button.Image = Properties.Resources.logout_btn;
            this.Logout_button.Location = new System.Drawing.Point(dac.Logout_button_l_width, dac.Logout_button_l_height);
            this.Logout_button.Name = "Logout_button";
            this.Logout_button.Size = new System.Drawing.Size(dac.Logout_button_width, dac.Logout_button_height);
            this.Logout_button.Text = "Logout";
            this.Logout_button.Click += new System.EventHandler(this.Logout_button_Click);
            // 
            // minimize
            // 
            this.minimize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.minimize.Image = Properties.Resources.DN_Minimize;
            this.minimize.Location = new System.Drawing.Point(dac.minimize_l_width, dac.minimize_l_height);
            this.minimize.Name = "minimize";
            this.minimize.Size = new System.Drawing.Size(dac.minimize_width, dac.minimize_height);
            this.minimize.Click += new System.EventHandler(this.minimize_Click);
            // 
            // close
            // 
            this.close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.close.Image = Properties.Resources.DN_Close;
            this.close.Location = new System.Drawing.Point(dac.close_l_width, dac.close_l_height);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(dac.close_width, dac.close_height);
            this.close.Click += new System.EventHandler(this.close_Click);
            // 
            // Feedback
            // 
            this.Feedback.AutoSize = true;
            this.Feedback.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Feedback.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.Feedback.Location = new System.Drawing.Point(dac.Feedback_l_width, dac.Feedback_l_height);
            this.Feedback.Name = "Feedback";
            this.Feedback.Size = new System.Drawing.Size(dac.Feedback_width, dac.Feedback_height);
            this.Feedback.Text = "Feedback";
            this.Feedback.Click += new System.EventHandler(this.Feedback_Label_Click);
            // 
            // innerPanel
            // 
            this.innerPanel.BackColor = System.Drawing.Color.White;
            this.innerPanel.Controls.Add(this.showLabel);
            this.innerPanel.Controls.Add(this.comboBox);
            this.innerPanel.Controls.Add(this.refresh);
            this.innerPanel.Controls.Add(this.datagrid);
            this.innerPanel.Location = new System.Drawing.Point(dac.innerPanel_l_width, dac.innerPanel_l_Height);
            this.innerPanel.Name = "innerPanel";
            this.innerPanel.Size = new System.Drawing.Size(dac.innerPanel_width, dac.innerPanel_Height);
            // 
            // showLabel
            // 
            this.showLabel.Location = new System.Drawing.Point(dac.showLabel_l_width, dac.showlabel_l_height);
            this.showLabel.Name = "showLabel";
            this.showLabel.Size = new System.Drawing.Size(dac.showLabel_width, dac.showlabel_height);
            this.showLabel.Text = "Show";
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Location = new System.Drawing.Point(dac.comboBox_l_width, dac.comboBox_l_height);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(dac.comboBox_width, dac.comboBox_height);
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // refresh
            // 
            this.refresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refresh.Image = Properties.Resources.refresh_icon;
            this.refresh.Location = new System.Drawing.Point(dac.refresh_l_width, dac.refresh_l_height);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(dac.refresh_width, dac.refresh_height);
            this.refresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // datagrid
            // 
            this.datagrid.AllowUserToAddRows = false;
            this.datagrid.AllowUserToDeleteRows = false;
            this.datagrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.datagrid.BackgroundColor = System.Drawing.Color.White;
            this.datagrid.Columns.Add("name", "Name");
            this.datagrid.Columns.Add("mtype", "Type");
            this.datagrid.Columns.Add("status", "Status");
            this.datagrid.Columns.Add("rspvalue", "Response");
            this.datagrid.Columns.Add("downReason", "Down Reason");
            this.datagrid.Columns.Add("tDwn", "Down Since");
            this.datagrid.Location = new System.Drawing.Point(dac.datagrid_l_width, dac.datagrid_l_height);
            this.datagrid.Name = "datagrid";
            this.datagrid.ReadOnly = true;
            this.datagrid.RowHeadersVisible = false;
            this.datagrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.datagrid.Size = new System.Drawing.Size(dac.datagrid_width, dac.datagrid_height);
            // 
            // appbottom
            // 
            this.appbottom.BackgroundImage = Properties.Resources.app_bottom_margin;
            this.appbottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.appbottom.Controls.Add(this.timeLabel);
            this.appbottom.Controls.Add(this.statusLabel);
            this.appbottom.Location = new System.Drawing.Point(dac.appbottom_l_width, dac.appbottom_l_height);
            this.appbottom.Name = "appbottom";
            this.appbottom.Size = new System.Drawing.Size(dac.appbottom_width, dac.appbottom_height);
            // 
            // timeLabel
            // 
            this.timeLabel.AutoSize = true;
            this.timeLabel.Location = new System.Drawing.Point(dac.timeLabel_l_width, dac.timeLabel_l_height - dac.appbottom_l_height);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(dac.timeLabel_width, dac.timeLabel_height);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.statusLabel.Location = new System.Drawing.Point(dac.statusLabel_l_width, dac.statusLabel_l_height - dac.appbottom_l_height);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(dac.statusLabel_width, dac.statusLabel_height);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = Properties.Resources.DN_monitor_up;
            this.notifyIcon.Text = "Evsavo DeskApp";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // Native_Window
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(dac.Native_Window_width, dac.Native_Window_height);
            this.Controls.Add(this.apptop);
            this.Controls.Add(this.innerPanel);
            this.Controls.Add(this.appbottom);
            this.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = Properties.Resources.DN_Launcher;
            this.Name = "Native_Window";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Evsavo DeskApp";
            this.Load += new System.EventHandler(this.Native_Window_Load);
            this.apptop.ResumeLayout(false);
            this.apptop.PerformLayout();
            this.innerPanel.ResumeLayout(false);
            this.appbottom.ResumeLayout(false);
            this.appbottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datagrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel apptop;
        private System.Windows.Forms.PictureBox logo;
        internal System.Windows.Forms.PictureBox update_pictureBox;
        private System.Windows.Forms.Button Logout_button;
        private System.Windows.Forms.PictureBox minimize;
        private System.Windows.Forms.PictureBox close;
        private System.Windows.Forms.Label Feedback;
        private System.Windows.Forms.Panel innerPanel;
        private System.Windows.Forms.Label showLabel;
        internal System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.PictureBox refresh;
        internal System.Windows.Forms.DataGridView datagrid;
        private System.Windows.Forms.Panel appbottom;
        internal System.Windows.Forms.Label timeLabel;
        internal System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.NotifyIcon notifyIcon;
    }
}
