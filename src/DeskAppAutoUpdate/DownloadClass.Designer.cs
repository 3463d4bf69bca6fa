namespace CaldeNex
{
    partial class DownloadClass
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadClass));
            this.updateLabel = new System.Windows.Forms.Label();
            this.mainFormPB = new System.Windows.Forms.PictureBox();
            this.innerPanel = new System.Windows.Forms.Panel();
            this.updateNow_button = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mainFormPB)).BeginInit();
            this.innerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateNow_button)).BeginInit();
            this.SuspendLayout();
            // 
            // updateLabel
            // 
            this.updateLabel.BackColor = System.Drawing.Color.White;
            this.updateLabel.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.updateLabel.Location = new System.Drawing.Point(10, 11);
            this.updateLabel.Name = "updateLabel";
            this.updateLabel.Size = new System.Drawing.Size(233, 31);
            this.updateLabel.TabIndex = 0;
            // 
            // mainFormPB
            // 
            this.mainFormPB.Image = ((System.Drawing.Image)(resources.GetObject("mainFormPB.Image")));
            this.mainFormPB.Location = new System.Drawing.Point(0, 1);
            this.mainFormPB.Name = "mainFormPB";
            this.mainFormPB.Size = new System.Drawing.Size(252, 135);
            this.mainFormPB.TabIndex = 4;
            this.mainFormPB.TabStop = false;
            this.mainFormPB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mainFormPB_MouseDown);
            this.mainFormPB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mainFormPB_MouseMove);
            this.mainFormPB.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mainFormPB_MouseUp);
            // 
            // innerPanel
            // 
            this.innerPanel.BackColor = System.Drawing.Color.White;
            this.innerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.innerPanel.Controls.Add(this.label1);
            this.innerPanel.Controls.Add(this.updateNow_button);
            this.innerPanel.Controls.Add(this.updateLabel);
            this.innerPanel.Location = new System.Drawing.Point(1, 27);
            this.innerPanel.Name = "innerPanel";
            this.innerPanel.Size = new System.Drawing.Size(250, 110);
            this.innerPanel.TabIndex = 5;
            // 
            // updateNow_button
            // 
            this.updateNow_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.updateNow_button.Image = global::CaldeNex.Properties.Resources.updatenow_btn;
            this.updateNow_button.Location = new System.Drawing.Point(75, 70);
            this.updateNow_button.Name = "updateNow_button";
            this.updateNow_button.Size = new System.Drawing.Size(103, 29);
            this.updateNow_button.TabIndex = 2;
            this.updateNow_button.TabStop = false;
            this.updateNow_button.Click += new System.EventHandler(this.updateNow_button_Click);
            this.updateNow_button.MouseLeave += new System.EventHandler(this.updateNow_button_MouseLeave);
            this.updateNow_button.MouseHover += new System.EventHandler(this.updateNow_button_MouseHover);
            this.updateNow_button.MouseMove += new System.Windows.Forms.MouseEventHandler(this.updateNow_button_MouseMove);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(233, 25);
            this.label1.TabIndex = 3;
            // 
            // DownloadClass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(252, 139);
            this.Controls.Add(this.innerPanel);
            this.Controls.Add(this.mainFormPB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadClass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Evsavo DeskApp";
            this.Load += new System.EventHandler(this.DownloadClass_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mainFormPB)).EndInit();
            this.innerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.updateNow_button)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label updateLabel;
        private System.Windows.Forms.PictureBox mainFormPB;
        private System.Windows.Forms.Panel innerPanel;
        private System.Windows.Forms.PictureBox updateNow_button;
        private System.Windows.Forms.Label label1;

    }
}
