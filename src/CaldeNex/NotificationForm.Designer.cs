namespace CaldeNex
{
    partial class NotificationForm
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
            this.popup_head_panel = new System.Windows.Forms.Panel();
            this.popup_close = new System.Windows.Forms.PictureBox();
            this.popup_head_picBox = new System.Windows.Forms.PictureBox();
            this.DownMCount = new System.Windows.Forms.Label();
            this.DownTimeReason = new System.Windows.Forms.Label();
            this.popup_head_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popup_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup_head_picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // popup_head_panel
            // 
            this.popup_head_panel.Controls.Add(this.popup_close);
            this.popup_head_panel.Controls.Add(this.popup_head_picBox);
            this.popup_head_panel.Location = new System.Drawing.Point(0, 0);
            this.popup_head_panel.Name = "popup_head_panel";
            this.popup_head_panel.Size = new System.Drawing.Size(294, 26);
            this.popup_head_panel.TabIndex = 0;
            // 
            // popup_close
            // 
            this.popup_close.BackColor = System.Drawing.Color.Gray;
            this.popup_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.popup_close.Image = global::CaldeNex.Properties.Resources.DN_Popup_Close;
            this.popup_close.Location = new System.Drawing.Point(269, 5);
            this.popup_close.Name = "popup_close";
            this.popup_close.Size = new System.Drawing.Size(12, 12);
            this.popup_close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.popup_close.TabIndex = 1;
            this.popup_close.TabStop = false;
            this.popup_close.Click += new System.EventHandler(this.popup_close_Click);
            this.popup_close.MouseLeave += new System.EventHandler(this.popup_close_MouseLeave);
            this.popup_close.MouseHover += new System.EventHandler(this.popup_close_MouseHover);
            this.popup_close.MouseMove += new System.Windows.Forms.MouseEventHandler(this.popup_close_MouseMove);
            // 
            // popup_head_picBox
            // 
            this.popup_head_picBox.Image = global::CaldeNex.Properties.Resources.DN_PopupBg;
            this.popup_head_picBox.Location = new System.Drawing.Point(0, 0);
            this.popup_head_picBox.Name = "popup_head_picBox";
            this.popup_head_picBox.Size = new System.Drawing.Size(289, 26);
            this.popup_head_picBox.TabIndex = 0;
            this.popup_head_picBox.TabStop = false;
            this.popup_head_picBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.popup_head_picBox_MouseDown);
            this.popup_head_picBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.popup_head_picBox_MouseMove);
            this.popup_head_picBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.popup_head_picBox_MouseUp);
            // 
            // DownMCount
            // 
            this.DownMCount.AutoSize = true;
            this.DownMCount.Location = new System.Drawing.Point(15, 39);
            this.DownMCount.Name = "DownMCount";
            this.DownMCount.Size = new System.Drawing.Size(0, 14);
            this.DownMCount.TabIndex = 0;
            // 
            // DownTimeReason
            // 
            this.DownTimeReason.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.DownTimeReason.AutoSize = true;
            this.DownTimeReason.Location = new System.Drawing.Point(15, 64);
            this.DownTimeReason.MaximumSize = new System.Drawing.Size(0, 500);
            this.DownTimeReason.Name = "DownTimeReason";
            this.DownTimeReason.Size = new System.Drawing.Size(0, 14);
            this.DownTimeReason.TabIndex = 2;
            // 
            // NotificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(288, 84);
            this.Controls.Add(this.DownTimeReason);
            this.Controls.Add(this.DownMCount);
            this.Controls.Add(this.popup_head_panel);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximumSize = new System.Drawing.Size(288, 500);
            this.Name = "NotificationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Evsavo DeskApp";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.NotificationForm_Load);
            this.popup_head_panel.ResumeLayout(false);
            this.popup_head_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popup_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popup_head_picBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel popup_head_panel;
        private System.Windows.Forms.PictureBox popup_head_picBox;
        private System.Windows.Forms.PictureBox popup_close;
        public System.Windows.Forms.Label DownMCount;
        public System.Windows.Forms.Label DownTimeReason;
    }
}
