namespace _MELNERIA_DOWNLOADER
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.rtbMessage = new System.Windows.Forms.RichTextBox();
            this.cuteBackground = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.cuteBackground)).BeginInit();
            this.loginControl = new LoginControl();
            this.searchAndDisplayControl = new SearchAndDisplayControl();
            this.SuspendLayout();
            // 
            // rtbMessage
            // 
            this.rtbMessage.BackColor = System.Drawing.SystemColors.Window;
            this.rtbMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbMessage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbMessage.Location = new System.Drawing.Point(30, 625);
            this.rtbMessage.Name = "cuteBackground";
            this.rtbMessage.Size = new System.Drawing.Size(1050, 105);
            this.rtbMessage.TabIndex = 8;
            this.rtbMessage.ReadOnly = true;
            this.rtbMessage.DetectUrls = true;
            this.rtbMessage.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbMessage_LinkClicked);
            this.rtbMessage.MouseEnter += new System.EventHandler(this.RtbMessage_MouseEnter);
            this.rtbMessage.MouseLeave += new System.EventHandler(this.RtbMessage_MouseLeave);
            // 
            // scrollTimer
            // 
            this.scrollTimer = new System.Windows.Forms.Timer();
            this.scrollTimer.Interval = 100;
            this.scrollTimer.Tick += new System.EventHandler(this.ScrollTimer_Tick);
            // 
            // cuteBackground
            // 
            this.cuteBackground.Location = new System.Drawing.Point(0, 0);
            this.cuteBackground.Name = "cuteBackGroundImage";
            this.cuteBackground.Size = new System.Drawing.Size(1360, 738);
            this.cuteBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cuteBackground.TabIndex = 0;
            this.cuteBackground.TabStop = false;
            // 
            // loginControl
            // 
            this.loginControl.BackColor = System.Drawing.Color.Transparent;
            this.loginControl.Location = new System.Drawing.Point(900, 200);
            this.loginControl.Margin = new System.Windows.Forms.Padding(2);
            this.loginControl.Name = "loginControl";
            this.loginControl.Size = new System.Drawing.Size(360, 360);
            this.loginControl.TabIndex = 1;
            this.loginControl.LoginSuccessful += new System.EventHandler(this.LoginControl_LoginSuccessful);
            // 
            // searchAndDisplayControl
            // 
            this.searchAndDisplayControl.Location = new System.Drawing.Point(10, 70);
            this.searchAndDisplayControl.Name = "searchAndDisplayControl";
            this.searchAndDisplayControl.Size = new System.Drawing.Size(1340, 550);
            this.searchAndDisplayControl.TabIndex = 2;
            this.searchAndDisplayControl.Visible = false;
            this.searchAndDisplayControl.Logout += new System.EventHandler(this.SearchAndDisplayControl_Logout);
            this.searchAndDisplayControl.LogoutAll += new System.EventHandler(this.SearchAndDisplayControl_LogoutAll);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1360, 738);
            this.Controls.Add(this.rtbMessage);
            this.Controls.Add(this.cuteBackground);
            this.Controls.Add(this.loginControl);
            this.Controls.Add(this.searchAndDisplayControl);
            this.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "MELNERIA Downloader";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(0, 0);
            this.cuteBackground.SendToBack();
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cuteBackground)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private LoginControl loginControl;
        private SearchAndDisplayControl searchAndDisplayControl;
        private System.Windows.Forms.PictureBox cuteBackground;
        private System.Windows.Forms.RichTextBox rtbMessage;
        private System.Windows.Forms.Timer scrollTimer;
    }
}
