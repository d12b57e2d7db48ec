namespace _MELNERIA_DOWNLOADER
{
    partial class AccountInfoForm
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
            this.txtAccountNo = new System.Windows.Forms.TextBox();
            this.txtExpiryTime = new System.Windows.Forms.TextBox();
            this.txtCreateTime = new System.Windows.Forms.TextBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtActivationTime = new System.Windows.Forms.TextBox();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtOrganizationName = new System.Windows.Forms.TextBox();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblAccountNo = new System.Windows.Forms.Label();
            this.lblExpiryTime = new System.Windows.Forms.Label();
            this.lblCreateTime = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblActivationTime = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblOrganizationName = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.Location = new System.Drawing.Point(150, 20);
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.ReadOnly = true;
            this.txtAccountNo.Size = new System.Drawing.Size(200, 20);
            this.txtAccountNo.TabIndex = 0;
            // 
            // txtExpiryTime
            // 
            this.txtExpiryTime.Location = new System.Drawing.Point(150, 60);
            this.txtExpiryTime.Name = "txtExpiryTime";
            this.txtExpiryTime.ReadOnly = true;
            this.txtExpiryTime.Size = new System.Drawing.Size(200, 20);
            this.txtExpiryTime.TabIndex = 1;
            // 
            // txtCreateTime
            // 
            this.txtCreateTime.Location = new System.Drawing.Point(150, 100);
            this.txtCreateTime.Name = "txtCreateTime";
            this.txtCreateTime.ReadOnly = true;
            this.txtCreateTime.Size = new System.Drawing.Size(200, 20);
            this.txtCreateTime.TabIndex = 2;
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(150, 140);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(200, 20);
            this.txtPhone.TabIndex = 3;
            // 
            // txtActivationTime
            // 
            this.txtActivationTime.Location = new System.Drawing.Point(150, 180);
            this.txtActivationTime.Name = "txtActivationTime";
            this.txtActivationTime.ReadOnly = true;
            this.txtActivationTime.Size = new System.Drawing.Size(200, 20);
            this.txtActivationTime.TabIndex = 4;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(150, 220);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.Size = new System.Drawing.Size(200, 20);
            this.txtUserName.TabIndex = 5;
            // 
            // txtOrganizationName
            // 
            this.txtOrganizationName.Location = new System.Drawing.Point(150, 260);
            this.txtOrganizationName.Name = "txtOrganizationName";
            this.txtOrganizationName.ReadOnly = true;
            this.txtOrganizationName.Size = new System.Drawing.Size(200, 20);
            this.txtOrganizationName.TabIndex = 6;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(150, 300);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(200, 20);
            this.txtAddress.TabIndex = 7;
            // 
            // lblAccountNo
            // 
            this.lblAccountNo.AutoSize = true;
            this.lblAccountNo.Location = new System.Drawing.Point(30, 23);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new System.Drawing.Size(65, 13);
            this.lblAccountNo.TabIndex = 8;
            this.lblAccountNo.Text = "Account No:";
            // 
            // lblExpiryTime
            // 
            this.lblExpiryTime.AutoSize = true;
            this.lblExpiryTime.Location = new System.Drawing.Point(30, 63);
            this.lblExpiryTime.Name = "lblExpiryTime";
            this.lblExpiryTime.Size = new System.Drawing.Size(63, 13);
            this.lblExpiryTime.TabIndex = 9;
            this.lblExpiryTime.Text = "Expiry Time:";
            // 
            // lblCreateTime
            // 
            this.lblCreateTime.AutoSize = true;
            this.lblCreateTime.Location = new System.Drawing.Point(30, 103);
            this.lblCreateTime.Name = "lblCreateTime";
            this.lblCreateTime.Size = new System.Drawing.Size(66, 13);
            this.lblCreateTime.TabIndex = 10;
            this.lblCreateTime.Text = "Create Time:";
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(30, 143);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(41, 13);
            this.lblPhone.TabIndex = 11;
            this.lblPhone.Text = "Phone:";
            // 
            // lblActivationTime
            // 
            this.lblActivationTime.AutoSize = true;
            this.lblActivationTime.Location = new System.Drawing.Point(30, 183);
            this.lblActivationTime.Name = "lblActivationTime";
            this.lblActivationTime.Size = new System.Drawing.Size(81, 13);
            this.lblActivationTime.TabIndex = 12;
            this.lblActivationTime.Text = "Activation Time:";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(30, 223);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(60, 13);
            this.lblUserName.TabIndex = 13;
            this.lblUserName.Text = "User Name:";
            // 
            // lblOrganizationName
            // 
            this.lblOrganizationName.AutoSize = true;
            this.lblOrganizationName.Location = new System.Drawing.Point(30, 263);
            this.lblOrganizationName.Name = "lblOrganizationName";
            this.lblOrganizationName.Size = new System.Drawing.Size(98, 13);
            this.lblOrganizationName.TabIndex = 14;
            this.lblOrganizationName.Text = "Organization Name:";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(30, 303);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(48, 13);
            this.lblAddress.TabIndex = 15;
            this.lblAddress.Text = "Address:";
            // 
            // AccountInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.lblOrganizationName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblActivationTime);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.lblCreateTime);
            this.Controls.Add(this.lblExpiryTime);
            this.Controls.Add(this.lblAccountNo);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.txtOrganizationName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtActivationTime);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.txtCreateTime);
            this.Controls.Add(this.txtExpiryTime);
            this.Controls.Add(this.txtAccountNo);
            this.Name = "AccountInfoForm";
            this.Text = "Account Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.TextBox txtAccountNo;
        private System.Windows.Forms.TextBox txtExpiryTime;
        private System.Windows.Forms.TextBox txtCreateTime;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.TextBox txtActivationTime;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.TextBox txtOrganizationName;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblAccountNo;
        private System.Windows.Forms.Label lblExpiryTime;
        private System.Windows.Forms.Label lblCreateTime;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblActivationTime;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblOrganizationName;
        private System.Windows.Forms.Label lblAddress;
    }
}
