/*
 * Collects an account number and password and awaits Program.Login with them. It raises
 * LoginSuccessful only when that call completes without throwing; otherwise the exception's
 * message is shown in an error box and the panel stays put. The show-password box switches masking
 * on the password field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _MELNERIA_DOWNLOADER
{
	/// <summary>
	/// Sign-in panel. A successful Program.Login raises LoginSuccessful; a refused one shows the
	/// server's reason and stays on this panel.
	/// </summary>
	public class LoginControl : UserControl
	{
		private System.ComponentModel.IContainer components = null;
		internal Label lblTitle;
		internal Label lblAccountNo;
		internal Label lblPassWord;
		internal TextBox txtAccountNo;
		internal TextBox txtPassWord;
		internal CustomPanel panelAccountNo;
		internal CustomPanel panelPassWord;
		internal CustomCheckBox chkShowPassWord;
		internal CustomButton btnLogin;
		public event EventHandler LoginSuccessful;

		public LoginControl()
		{
			InitializeComponent();
		}

		private async void btnLogin_Click(object sender, EventArgs e)
		{
			// Khóa nút trong lúc chờ máy chủ để không gửi hai lần
			btnLogin.Enabled = false;
			try
			{
				await Program.Login(txtAccountNo.Text, txtPassWord.Text);
				// Reached only when Login did not throw, so subscribers never see a refused
				// sign-in.
				LoginSuccessful?.Invoke(this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Đăng nhập thất bại: " + ex.Message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Runs after the modal error box is closed as well as after success, so the button
				// comes back in both cases.
				btnLogin.Enabled = true;
			}
		}

		private void chkShowPassWord_CheckedChanged(object sender, EventArgs e)
		{
			// Hiện hoặc ẩn mật khẩu
			txtPassWord.UseSystemPasswordChar = !chkShowPassWord.Checked;
		}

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
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblAccountNo = new System.Windows.Forms.Label();
			this.lblPassWord = new System.Windows.Forms.Label();
			this.txtAccountNo = new System.Windows.Forms.TextBox();
			this.txtPassWord = new System.Windows.Forms.TextBox();
			this.panelAccountNo = new _MELNERIA_DOWNLOADER.CustomPanel();
			this.panelPassWord = new _MELNERIA_DOWNLOADER.CustomPanel();
			this.chkShowPassWord = new _MELNERIA_DOWNLOADER.CustomCheckBox();
			this.btnLogin = new _MELNERIA_DOWNLOADER.CustomButton();
			this.SuspendLayout();

			// lblTitle
			this.lblTitle.Location = new System.Drawing.Point(30, 10);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(300, 50);
			this.lblTitle.Font = new Font("Segoe UI", 22, FontStyle.Bold);
			this.lblTitle.BackColor = Color.Transparent;
			this.lblTitle.ForeColor = Color.FromArgb(255, 0, 180, 210);
			this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			this.lblTitle.Text = "ĐĂNG NHẬP";

			// lblAccountNo
			this.lblAccountNo.Location = new System.Drawing.Point(30, 70);
			this.lblAccountNo.Name = "lblAccountNo";
			this.lblAccountNo.Size = new System.Drawing.Size(300, 25);
			this.lblAccountNo.Font = new Font("Segoe UI", 12, FontStyle.Regular);
			this.lblAccountNo.BackColor = Color.Transparent;
			this.lblAccountNo.ForeColor = Color.FromArgb(255, 0, 180, 210);
			this.lblAccountNo.Text = "Tài khoản";

			// txtAccountNo
			this.txtAccountNo.Location = new System.Drawing.Point(20, 7);
			this.txtAccountNo.Name = "txtAccountNo";
			this.txtAccountNo.Size = new System.Drawing.Size(260, 28);
			this.txtAccountNo.Font = new Font("Segoe UI", 14, FontStyle.Regular);
			this.txtAccountNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtAccountNo.BackColor = System.Drawing.SystemColors.Window;
			this.txtAccountNo.TabIndex = 0;

			// panelAccountNo
			this.panelAccountNo.BackColor = SystemColors.Window;
			this.panelAccountNo.BorderColor = Color.FromArgb(255, 0, 180, 210);
			this.panelAccountNo.BorderThickness = 2;
			this.panelAccountNo.Controls.Add(this.txtAccountNo);
			this.panelAccountNo.Location = new Point(30, 95);
			this.panelAccountNo.Name = "panelAccountNo";
			this.panelAccountNo.Size = new System.Drawing.Size(300, 40);
			this.panelAccountNo.TabIndex = 0;

			// lblPassWord
			this.lblPassWord.Location = new System.Drawing.Point(30, 145);
			this.lblPassWord.Name = "lblPassWord";
			this.lblPassWord.Size = new System.Drawing.Size(300, 25);
			this.lblPassWord.Font = new Font("Segoe UI", 12, FontStyle.Regular);
			this.lblPassWord.BackColor = Color.Transparent;
			this.lblPassWord.ForeColor = Color.FromArgb(255, 0, 180, 210);
			this.lblPassWord.Text = "Mật khẩu";

			// txtPassWord
			this.txtPassWord.Location = new System.Drawing.Point(20, 7);
			this.txtPassWord.Name = "txtPassWord";
			this.txtPassWord.Size = new System.Drawing.Size(260, 28);
			this.txtPassWord.Font = new Font("Segoe UI", 14, FontStyle.Regular);
			this.txtPassWord.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtPassWord.BackColor = System.Drawing.SystemColors.Window;
			this.txtPassWord.UseSystemPasswordChar = true;
			this.txtPassWord.TabIndex = 1;

			// panelPassWord
			this.panelPassWord.BackColor = SystemColors.Window;
			this.panelPassWord.BorderColor = Color.FromArgb(255, 0, 180, 210);
			this.panelPassWord.BorderThickness = 2;
			this.panelPassWord.Controls.Add(this.txtPassWord);
			this.panelPassWord.Location = new Point(30, 170);
			this.panelPassWord.Name = "panelPassWord";
			this.panelPassWord.Size = new System.Drawing.Size(300, 40);
			this.panelPassWord.TabIndex = 1;

			// chkShowPassWord
			this.chkShowPassWord.Location = new System.Drawing.Point(30, 220);
			this.chkShowPassWord.Name = "chkShowPassWord";
			this.chkShowPassWord.Size = new System.Drawing.Size(200, 30);
			this.chkShowPassWord.Font = new Font("Segoe UI", 11, FontStyle.Regular);
			this.chkShowPassWord.BackColor = SystemColors.Window;
			this.chkShowPassWord.BoxColor = Color.FromArgb(255, 0, 180, 210);
			this.chkShowPassWord.CheckColor = Color.FromArgb(255, 0, 180, 210);
			this.chkShowPassWord.ForeColor = Color.FromArgb(255, 0, 180, 210);
			this.chkShowPassWord.Text = "Hiện mật khẩu";
			this.chkShowPassWord.TabIndex = 2;
			this.chkShowPassWord.CheckedChanged += new EventHandler(chkShowPassWord_CheckedChanged);

			// btnLogin
			this.btnLogin.Location = new System.Drawing.Point(30, 270);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(300, 50);
			this.btnLogin.Font = new Font("Segoe UI", 14, FontStyle.Bold);
			this.btnLogin.BackgroundColor = Color.FromArgb(255, 0, 180, 210);
			this.btnLogin.BorderColor = Color.FromArgb(255, 0, 180, 210);
			this.btnLogin.ForeColor = Color.White;
			this.btnLogin.Text = "Đăng nhập";
			this.btnLogin.TabIndex = 3;
			this.btnLogin.Click += new EventHandler(btnLogin_Click);

			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblAccountNo);
			this.Controls.Add(this.panelAccountNo);
			this.Controls.Add(this.lblPassWord);
			this.Controls.Add(this.panelPassWord);
			this.Controls.Add(this.chkShowPassWord);
			this.Controls.Add(this.btnLogin);

			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
