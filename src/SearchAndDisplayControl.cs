/*
 * A WinForms user control that fetches the account's scan records through Program, shows them ten
 * to a page in a grid, and lets the user search, page, preview, download, open or delete each one.
 * All handlers share pagedBindingList and read it by grid row index, so grid rows and list items
 * must stay aligned. Each item's Percentage holds its download state: -2 means not downloadable,
 * -1 means downloadable but not on disk, 0 to 99 means in progress, and 100 means extracted under
 * Documents\3DFaces. UpdateFileInfo must finish once before the other handlers have a list to
 * read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using _MELNERIA_DOWNLOADER.Properties;

namespace _MELNERIA_DOWNLOADER
{
	public class SearchAndDisplayControl : UserControl
	{
		/// <summary>
		/// Owns the components created with it, such as the context menu, and is disposed in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		internal DataGridView dataGridView;
		internal TextBox searchTextBox;
		internal Label lblPageNumber;
		internal Label lblAccount;
		internal PictureBox picAccountSetting;
		internal ContextMenuStrip contextMenuAccountSetting;
		internal PictureBox picDisplay;
		internal PictureBox picSearch;
		internal PictureBox picNext;
		internal PictureBox picBack;
		internal PictureBox picRefresh;
		internal CustomPanel panelSearch;
		/// <summary>
		/// Stays null until the first UpdateFileInfo finishes its fetch, and is replaced on each
		/// refresh.
		/// </summary>
		public PagedBindingList<FileInfo> pagedBindingList;
		/// <summary>
		/// Set back to true on logout.
		/// </summary>
		private bool firstTime = true;
		public event EventHandler Logout;
		public event EventHandler LogoutAll;

		public SearchAndDisplayControl()
		{
			InitializeComponent();
			this.Paint += new PaintEventHandler(BorderUserControl_Paint);
		}

		/// <summary>
		/// Shrinks the client rectangle by one pixel in each direction because DrawRectangle also
		/// paints the right and bottom edge, which would otherwise fall outside the client area.
		/// </summary>
		private void BorderUserControl_Paint(object sender, PaintEventArgs e)
		{
			Control control = sender as Control;
			if (control != null)
			{
				Rectangle rect = control.ClientRectangle;
				rect.Width--;
				rect.Height--;
				e.Graphics.DrawRectangle(Pens.Azure, rect);
			}
		}

		/// <summary>
		/// Maps each raw record to a FileInfo and derives the download state from whether the
		/// extract folder already exists on disk. The method is async void and callers do not await
		/// it, so a failed fetch is not reported back to them.
		/// </summary>
		public async void UpdateFileInfo()
		{
			var rawFileInfoList = await Program.GetFileInfos();
			var fileList = rawFileInfoList.Select(rawFile => {
				// CreateTime is in Unix milliseconds, so 0 becomes 1970-01-01 00:00 UTC, shown in
				// local time.
				DateTimeOffset dateTimeOffset = DateTimeOffset.FromUnixTimeMilliseconds(rawFile.CreateTime);
				DateTime dateTime = dateTimeOffset.ToLocalTime().DateTime;

				string fileName = Path.GetFileNameWithoutExtension(rawFile.FileName);
				string extractPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\3DFaces\" + fileName;
				return new FileInfo
				{
					FileName = fileName,
					UploadTimeStr = rawFile.UploadTimeStr,
					CreateTime = dateTime,
					CustomerName = rawFile.Name,
					Birthday = rawFile.Birthday,
					Phone = rawFile.Phone,
					Sex = rawFile.Sex,
					DownloadAble = rawFile.DownloadAble,
					Downloaded = Directory.Exists(extractPath),
					Percentage = Directory.Exists(extractPath) ? 100 : (rawFile.DownloadAble ? -1 : -2),
				};
			}).ToList();

			int pageSize = 10;
			pagedBindingList = new PagedBindingList<FileInfo>(fileList, pageSize);
			// Each refresh builds a new list and subscribes this handler to that new list.
			pagedBindingList.PageChanged += PagedBindingList_PageChanged;
			if (firstTime)
			{
				dataGridView.DataSource = pagedBindingList;

				firstTime = false;
			}
			dataGridView.DataSource = pagedBindingList;

			// startItem is a zero-based offset, so page 2 with a page size of 10 starts at 10, and
			// endItem adds the row count.
			int startItem = (pagedBindingList.CurrentPage - 1) * pagedBindingList.PageSize;
			int endItem = startItem + pagedBindingList.Count;
			lblPageNumber.Text = $"{startItem}-{endItem}/{pagedBindingList.TotalItems}";

			UpdateDataGridViewIcons();
		}

		/// <summary>
		/// Sets only the unbound Download cell. The 0 to 99 case gets the download icon, but
		/// CellPainting draws a progress ring over it.
		/// </summary>
		private void UpdateDataGridViewIcons()
		{
			foreach (DataGridViewRow row in dataGridView.Rows)
			{
				var fileInfo = row.DataBoundItem as FileInfo;
				if (fileInfo != null)
				{
					if (fileInfo.Percentage == -2)
					{
						row.Cells["Download"].Value = Resources.NotDlAbleIcon;
					}
					else if (fileInfo.Percentage == -1)
					{
						row.Cells["Download"].Value = Resources.DownloadIcon;
					}
					else if (fileInfo.Percentage == 100)
					{
						row.Cells["Download"].Value = Resources.FolderIcon;
					}
					else
					{
						row.Cells["Download"].Value = Resources.DownloadIcon;
					}
				}
			}
		}

		/// <summary>
		/// This handler is wired to CellContentClick. Row e.RowIndex is read as item e.RowIndex of
		/// the current page.
		/// </summary>
		private async void DataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 &&
				e.RowIndex < dataGridView.Rows.Count)
			{
				var selectedFile = pagedBindingList[e.RowIndex];
				string extractPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\3DFaces\" + selectedFile.FileName + @"\";
				string imagePath = extractPath + @"\C_00001.jpg";

				if (dataGridView.Columns["Download"] != null && e.ColumnIndex == dataGridView.Columns["Download"].Index)
				{
					if (selectedFile.Percentage == -1)
					{
						// Moving off -1 before the await means further clicks during the download
						// match neither branch. It also makes CellPainting draw the ring for this
						// row.
						selectedFile.Percentage = 0;
						dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Resources.DownloadingIcon;
						try
						{
							await Program.DownloadFile(selectedFile.UploadTimeStr, selectedFile.FileName, pagedBindingList, e.RowIndex, dataGridView);
							selectedFile.Downloaded = true;
							// Shows the first extracted image as soon as the download completes.
							DisplayImage(imagePath);
						}
						catch (Exception ex)
						{
							// Going back to -1 lets the user retry after a failure. The file is the one clicked,
							// even if the page or the list changed during the download.
							selectedFile.Percentage = -1;
							UpdateDataGridViewIcons();
							MessageBox.Show("Error downloading: " + ex.Message);
						}
					}
					else if (selectedFile.Percentage == 100)
					{
						try
						{
							OpenFolder(extractPath);

							if (!string.IsNullOrEmpty(extractPath))
							{
								if (this.InvokeRequired)
								{
									this.Invoke(new MethodInvoker(() =>
									{
									}));
								}
							}
							else
							{
								MessageBox.Show("extractPath is null or empty.");
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show("Error updating clipboard: " + ex.Message);
						}
					}
				}
				else if (dataGridView.Columns["Delete"] != null && e.ColumnIndex == dataGridView.Columns["Delete"].Index)
				{
					try
					{
						// If a local copy exists, only that copy is removed. Confirmation is asked
						// for only when the file cannot be downloaded again. With no local copy,
						// the record is deleted from the cloud after confirmation.
						if (Directory.Exists(extractPath))
						{
							if (!selectedFile.DownloadAble && (MessageBox.Show("Không thể tải lại nếu xóa!", "Thông báo", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel))
							{
								return;
							}

							Directory.Delete(extractPath, true);
							DisplayImage(null);

							pagedBindingList[e.RowIndex].Downloaded = false;
							// Restores the state the record had before download: -1 if it is
							// downloadable, -2 if not.
							pagedBindingList[e.RowIndex].Percentage = pagedBindingList[e.RowIndex].DownloadAble ? -1 : -2;
							var originalIndex = pagedBindingList.IndexOf(selectedFile);
							pagedBindingList[originalIndex].Downloaded = false;
							UpdateDataGridViewIcons();
						}
						else
						{
							if (MessageBox.Show("Xóa vĩnh viễn khỏi cloud?", "Thông báo", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
							{
								// Program.DeleteFile is awaited before the list changes, so a
								// failed call is caught below and the row stays in the list.
								await Program.DeleteFile(selectedFile.UploadTimeStr);

								pagedBindingList.Remove(selectedFile);
								pagedBindingList.Remove(selectedFile);
							}
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("Lỗi: " + ex.Message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Previews the row's first image. If the file is missing, DisplayImage catches the error
		/// and clears the preview.
		/// </summary>
		private void DataGridView_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.RowIndex < dataGridView.Rows.Count)
			{
				var selectedFile = pagedBindingList[e.RowIndex];
				string extractPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\3DFaces\";
				string imagePath = extractPath + @"\" + selectedFile.FileName + @"\C_00001.jpg";
				DisplayImage(imagePath);
			}
		}

		/// <summary>
		/// Paints only Download cells in progress (0 to 99) and sets Handled to suppress the
		/// default image. The ring is drawn into a bitmap the size of the cell and copied to the
		/// cell's location. For that reason DrawCircularProgressBar uses only the width and height
		/// of bounds.
		/// </summary>
		private void DataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (dataGridView.Columns["Download"] != null &&
				e.ColumnIndex == dataGridView.Columns["Download"].Index &&
				e.RowIndex >= 0 && e.RowIndex < dataGridView.Rows.Count &&
				pagedBindingList[e.RowIndex].Percentage >= 0 && pagedBindingList[e.RowIndex].Percentage < 100)
			{
				e.PaintBackground(e.CellBounds, true);
				int percentage = pagedBindingList[e.RowIndex].Percentage;

				using (Bitmap bmp = new Bitmap(e.CellBounds.Width, e.CellBounds.Height))
				{
					using (Graphics g = Graphics.FromImage(bmp))
					{
						DrawCircularProgressBar(g, e.CellBounds, percentage);
					}
					e.Graphics.DrawImage(bmp, e.CellBounds.Location);
				}

				e.Handled = true;
			}
		}

		/// <summary>
		/// For a 90 by 40 cell, radius is 20 and the center is at (45, 20). The white disc is 39
		/// pixels wide at x 25, and the inner white disc of radius 10 leaves a 10-pixel ring.
		/// </summary>
		private void DrawCircularProgressBar(Graphics g, Rectangle bounds, int percentage)
		{
			int width = bounds.Width;
			int height = bounds.Height;
			int radius = Math.Min(width, height) / 2;
			int centerX = width / 2;
			int centerY = height / 2;

			using SolidBrush unProgressBrush = new SolidBrush(Color.FromArgb(255, 202, 236, 252));
			using SolidBrush progressBrush = new SolidBrush(Color.FromArgb(255, 0, 180, 210));

			g.FillEllipse(Brushes.White, centerX - radius, 0, height - 1, height - 1);
			// The sweep starts at -90, the top, and runs clockwise. For example, 25 percent gives
			// a 90-degree quarter ring.
			float sweepAngle = 360f * percentage / 100;
			g.FillPie(unProgressBrush, (centerX - radius), 0, height - 1, height - 1, -90, sweepAngle);

			int innerRadius = radius - 10;
			g.FillEllipse(Brushes.White, centerX - innerRadius, centerY - innerRadius, innerRadius * 2, innerRadius * 2);


			string percentageText = (percentage >= 0 && percentage < 100) ? percentage.ToString() + "%" : "";
			using Font font = new Font("Arial", 14);
			SizeF textSize = g.MeasureString(percentageText, font);
			g.DrawString(percentageText, font, progressBrush, centerX - textSize.Width / 2, centerY - textSize.Height / 2);
		}

		/// <summary>
		/// Enter runs a case-insensitive substring match on file name, customer name and phone. An
		/// empty box clears the filter.
		/// </summary>
		private void searchTextBox_KeyDown(object sender, KeyEventArgs e)

		{
			if (e.KeyCode == Keys.Enter)
			{
				if (searchTextBox.Text != "")
				{
					var searchText = searchTextBox.Text.ToLower();
					pagedBindingList.Search(f =>
						f.FileName.ToLower().Contains(searchText) ||
						f.CustomerName.ToLower().Contains(searchText) || 
						f.Phone.ToLower().Contains(searchText));
				}
				else
				{
					pagedBindingList.ClearSearch();
				}
			}
		}

		private void picAccountSetting_Click(object sender, EventArgs e)
		{
			// Opens the menu below the icon, shifted 70 pixels to the left.
			contextMenuAccountSetting.Show(picAccountSetting, new Point(-70, picAccountSetting.Height));
		}

		private void picSearch_Click(object sender, EventArgs e)
		{
			// The prompt text is no filter, so a click on the icon before typing shows every row
			if (searchTextBox.Text != "" && searchTextBox.Text != "Nhập tên hoặc số điện thoại để tìm")
			{
				var searchText = searchTextBox.Text.ToLower();
				pagedBindingList.Search(f =>
					f.FileName.ToLower().Contains(searchText) ||
					f.CustomerName.ToLower().Contains(searchText) || 
					f.Phone.ToLower().Contains(searchText));
			}
			else
			{
				pagedBindingList.ClearSearch();
			}
		}

		private void picNext_Click(object sender, EventArgs e)
		{
			pagedBindingList.NextPage();
		}

		private void picBack_Click(object sender, EventArgs e)
		{
			pagedBindingList.PreviousPage();
		}

		private void picRefresh_Click(object sender, EventArgs e)
		{
			// UpdateFileInfo binds its new list itself when the fetch completes. The next line
			// runs before that, using whichever list is current.
			UpdateFileInfo();
			dataGridView.DataSource = pagedBindingList;
		}

		private void MenuItemProfile_Click(object sender, EventArgs e)
		{
			using var form = new AccountInfoForm(Program.accountInfo);
			form.StartPosition = FormStartPosition.Manual;
			// Places the dialog at a fixed offset from this control's position within its parent.
			form.Location = new Point(this.Location.X + 840, this.Location.Y + 80);
			form.ShowDialog();
		}

		private void MenuItemSettings_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Raises Logout for the host to handle.
		/// </summary>
		private void MenuItemLogout_Click(object sender, EventArgs e)
		{
			Logout?.Invoke(this, EventArgs.Empty);
			firstTime = true;
		}

		private void MenuItemLogoutAll_Click(object sender, EventArgs e)
		{
			LogoutAll?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Any failure to open or decode the file leaves no preview; a null path fails in the same
		/// way. Callers therefore pass null to clear the preview.
		/// </summary>
		private void DisplayImage(string imagePath)
		{
			try
			{
				// The old preview is released, and the new one is a copy that needs no open file
				picDisplay.Image?.Dispose();
				using (FileStream fs = new FileStream(imagePath, FileMode.Open))
				using (Image image = Image.FromStream(fs))
				{
					picDisplay.Image = new Bitmap(image);
				}
			}
			catch (Exception)
			{
				picDisplay.Image = null;
			}
		}

		private void OpenFolder(string folderPath)
		{
			try
			{
				System.Diagnostics.Process.Start("explorer.exe", folderPath);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error: " + ex.Message);
			}
		}

		/// <summary>
		/// A 48-pixel white pen on the outer ellipse masks the image corners into a circle. A
		/// 10-pixel accent ring inset by 20 pixels is then drawn over the image.
		/// </summary>
		private void PictureBox_Paint(object sender, PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			using System.Drawing.Pen pen = new System.Drawing.Pen(Color.FromArgb(255, 255, 255, 255), 48);
			graphics.DrawEllipse(pen, 0, 0, picDisplay.Width, picDisplay.Height);

			pen.Color = Color.FromArgb(255, 0, 180, 210);
			pen.Width = 10;
			graphics.DrawEllipse(pen, 20, 20, picDisplay.Width - 45, picDisplay.Height - 45);
		}

		/// <summary>
		/// Removes the prompt text on focus so the user's typing is not appended to it.
		/// </summary>
		private void searchTextBox_GotFocus(object sender, EventArgs e)
		{
			if (searchTextBox.Text == "Nhập tên hoặc số điện thoại để tìm")
			{
				searchTextBox.Text = "";
			}
		}

		/// <summary>
		/// Puts the prompt back when the box is left empty.
		/// </summary>
		private void searchTextBox_LostFocus(object sender, EventArgs e)
		{
			if (searchTextBox.Text == "")
			{
				searchTextBox.Text = "Nhập tên hoặc số điện thoại để tìm";
			}
		}

		/// <summary>
		/// Recomputes the same range label as UpdateFileInfo. Icons are reapplied because the grid
		/// rows now show other items.
		/// </summary>
		private void PagedBindingList_PageChanged(object sender, EventArgs e)
		{
			int startItem = (pagedBindingList.CurrentPage - 1) * pagedBindingList.PageSize;
			int endItem = startItem + pagedBindingList.Count;

			lblPageNumber.Text = $"{startItem}-{endItem}/{pagedBindingList.TotalItems}";

			UpdateDataGridViewIcons();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout in code. AutoGenerateColumns is off, so the grid shows only the six
		/// bound text columns plus the Download and Delete image columns, which the handlers find
		/// by name. The Download column has no data property, so its image comes only from
		/// UpdateDataGridViewIcons. The Delete column always shows one fixed icon.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			this.lblPageNumber = new System.Windows.Forms.Label();
			this.lblAccount = new System.Windows.Forms.Label();
			this.contextMenuAccountSetting = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.picAccountSetting = new System.Windows.Forms.PictureBox();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.picDisplay = new System.Windows.Forms.PictureBox();
			this.picSearch = new System.Windows.Forms.PictureBox();
			this.picNext = new System.Windows.Forms.PictureBox();
			this.picBack = new System.Windows.Forms.PictureBox();
			this.picRefresh = new System.Windows.Forms.PictureBox();
			this.panelSearch = new _MELNERIA_DOWNLOADER.CustomPanel();

			((System.ComponentModel.ISupportInitialize)(this.picAccountSetting)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picDisplay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picSearch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picNext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBack)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picRefresh)).BeginInit();
			this.SuspendLayout();

			// searchTextBox
			this.searchTextBox.Location = new System.Drawing.Point(80, 25);
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Size = new System.Drawing.Size(320, 35);
			this.searchTextBox.Font = new Font("Segoe UI", 14, FontStyle.Regular);
			this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
			this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.searchTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.searchTextBox.Text = "Nhập tên hoặc số điện thoại để tìm";
			this.searchTextBox.GotFocus += new System.EventHandler(searchTextBox_GotFocus);
			this.searchTextBox.LostFocus += new System.EventHandler(searchTextBox_LostFocus);

			// lblPageNumber
			this.lblPageNumber.Location = new System.Drawing.Point(790, 25);
			this.lblPageNumber.Name = "lblPageNumber";
			this.lblPageNumber.Size = new System.Drawing.Size(140, 30);
			this.lblPageNumber.Font = new Font("Segoe UI", 18, FontStyle.Regular);
			this.lblPageNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblPageNumber.BackColor = Color.Transparent;
			this.lblPageNumber.ForeColor = Color.FromArgb(255, 0, 180, 210);
			this.lblPageNumber.TextAlign = ContentAlignment.MiddleRight;

			// lblAccount
			this.lblAccount.Location = new System.Drawing.Point(1070, 15);
			this.lblAccount.Name = "lblAccount";
			this.lblAccount.Size = new System.Drawing.Size(220, 30);
			this.lblAccount.Font = new Font("Segoe UI", 18, FontStyle.Regular);
			this.lblAccount.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblAccount.BackColor = Color.Transparent;
			this.lblAccount.ForeColor = Color.FromArgb(255, 0, 180, 210);
			this.lblAccount.TextAlign = ContentAlignment.MiddleRight;

			// contextMenuAccountSetting
			var menuItemProfile = new ToolStripMenuItem("Profile");
			var menuItemLogout = new ToolStripMenuItem("Đăng xuất");
			var menuItemLogoutAll = new ToolStripMenuItem("Đăng xuất máy quét");
			this.contextMenuAccountSetting.Items.AddRange(new ToolStripItem[] { menuItemProfile, menuItemLogout, menuItemLogoutAll });
			menuItemProfile.Click += new EventHandler(MenuItemProfile_Click);
			menuItemLogout.Click += new EventHandler(MenuItemLogout_Click);
			menuItemLogoutAll.Click += new EventHandler(MenuItemLogoutAll_Click);


			// picAccountSetting
			this.picAccountSetting.Location = new System.Drawing.Point(1290, 10);
			this.picAccountSetting.Name = "picAccountSetting";
			this.picAccountSetting.Size = new System.Drawing.Size(40, 40);
			this.picAccountSetting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picAccountSetting.Image = _MELNERIA_DOWNLOADER.Properties.Resources.UserNameIcon;
			this.picAccountSetting.Click += new EventHandler(picAccountSetting_Click); 

			// picDisplay
			this.picDisplay.Location = new Point(1110, 60);
			this.picDisplay.Name = "picDisplay";
			this.picDisplay.Size = new System.Drawing.Size(200, 200);
			this.picDisplay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picDisplay.Image = _MELNERIA_DOWNLOADER.Properties.Resources.UserNameIcon;
			this.picDisplay.Paint += new PaintEventHandler(PictureBox_Paint);

			// picNext
			this.picNext.Location = new Point(1040, 25);
			this.picNext.Name = "picSearch";
			this.picNext.Size = new System.Drawing.Size(30, 30);
			this.picNext.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picNext.Image = _MELNERIA_DOWNLOADER.Properties.Resources.NextIcon;
			this.picNext.BackColor = Color.Transparent;
			this.picNext.Click += new EventHandler(picNext_Click);

			// picBack
			this.picBack.Location = new Point(990, 25);
			this.picBack.Name = "picSearch";
			this.picBack.Size = new System.Drawing.Size(30, 30);
			this.picBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBack.Image = _MELNERIA_DOWNLOADER.Properties.Resources.BackIcon;
			this.picBack.BackColor = Color.Transparent;
			this.picBack.Click += new EventHandler(picBack_Click);
 
			// picRefresh
			this.picRefresh.Location = new Point(940, 25);
			this.picRefresh.Name = "picSearch";
			this.picRefresh.Size = new System.Drawing.Size(30, 30);
			this.picRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picRefresh.Image = _MELNERIA_DOWNLOADER.Properties.Resources.RefreshIcon;
			this.picRefresh.BackColor = Color.Transparent;
			this.picRefresh.Click += new EventHandler(picRefresh_Click);

			// picSearch
			this.picSearch.Location = new Point(30, 24);
			this.picSearch.Name = "picSearch";
			this.picSearch.Size = new System.Drawing.Size(33, 33);
			this.picSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picSearch.Image = _MELNERIA_DOWNLOADER.Properties.Resources.SearchIcon;
			this.picSearch.Click += new EventHandler(picSearch_Click);
			this.picSearch.BackColor = SystemColors.Window;

			// panelSearch
			this.panelSearch.BackColor = SystemColors.Window;
			this.panelSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.panelSearch.BorderColor = Color.FromArgb(255, 0, 180, 210);
			this.panelSearch.BorderThickness = 2;
			this.panelSearch.Controls.Add(this.searchTextBox);
			this.panelSearch.Controls.Add(this.lblPageNumber);
			this.panelSearch.Controls.Add(this.picSearch);
			this.panelSearch.Location = new Point(20, 20);
			this.panelSearch.Name = "panelSearch";
			this.panelSearch.Size = new System.Drawing.Size(400, 40);
			this.panelSearch.TabIndex = 10;

			// dataGridView
			this.dataGridView.EnableHeadersVisualStyles = false;
			this.dataGridView.Location = new System.Drawing.Point(20, 80);
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.Size = new System.Drawing.Size(1051, 440);

			this.dataGridView.AutoGenerateColumns = false;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridView.AllowUserToResizeColumns = false;
			this.dataGridView.AllowUserToResizeRows = false;

			this.dataGridView.Font = new Font("Segoe UI", 12, FontStyle.Regular);
			this.dataGridView.ColumnHeadersHeight = 40;
			this.dataGridView.RowTemplate.Height = 40;
			this.dataGridView.GridColor = Color.FromArgb(255, 192, 255);
			this.dataGridView.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
			this.dataGridView.DefaultCellStyle.SelectionForeColor = Color.Black;

			this.dataGridView.ColumnHeadersDefaultCellStyle.BackColor = Color.LightBlue;
			this.dataGridView.ColumnHeadersDefaultCellStyle.SelectionBackColor = Color.LightBlue;

			this.dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.RowHeadersVisible = false;
			this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridView.ReadOnly = true;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;

			var fileNameColumn = new DataGridViewTextBoxColumn
			{
				DataPropertyName = "FileName",
				HeaderText = "TÊN TỆP",
				Width = 150
			};

			var createTimeColumn = new DataGridViewTextBoxColumn
			{
				DataPropertyName = "CreateTime",
				HeaderText = "THỜI GIAN QUÉT",
				Width = 150,
				DefaultCellStyle = { Format = "MM/dd/yyyy HH:mm" }
			};

			var customerNameColumn = new DataGridViewTextBoxColumn
			{
				DataPropertyName = "CustomerName",
				HeaderText = "TÊN KHÁCH HÀNG",
				Width = 220
			};

			var birthdayColumn = new DataGridViewTextBoxColumn
			{
				DataPropertyName = "Birthday",
				HeaderText = "NGÀY SINH",
				Width = 110
			};

			var phoneColumn = new DataGridViewTextBoxColumn
			{
				DataPropertyName = "Phone",
				HeaderText = "SỐ ĐIỆN THOẠI",
				Width = 130
			};

			var sexColumn = new DataGridViewTextBoxColumn
			{
				DataPropertyName = "Sex",
				HeaderText = "GIỚI TÍNH",
				Width = 90
			};

			var downloadButtonColumn = new DataGridViewImageColumn
			{
				Name = "Download",
				HeaderText = "TẢI XUỐNG",
				ImageLayout = DataGridViewImageCellLayout.Zoom,
			};

			var deleteButtonColumn = new DataGridViewImageColumn
			{
				Name = "Delete",
				HeaderText = "XÓA",
				Image = Resources.DeleteIcon,
				ImageLayout = DataGridViewImageCellLayout.Zoom,
			};

			this.dataGridView.Columns.AddRange(new DataGridViewColumn[]
			{
				fileNameColumn,
				createTimeColumn,
				customerNameColumn,
				birthdayColumn,
				phoneColumn,
				sexColumn,
				downloadButtonColumn,
				deleteButtonColumn
			});

			foreach (DataGridViewColumn column in this.dataGridView.Columns)
			{
				column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}

			this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellClick);
			this.dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellEnter);
			this.dataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridView_CellPainting);

			this.Controls.Add(this.searchTextBox);
			this.Controls.Add(this.lblPageNumber);
			this.Controls.Add(this.lblAccount);
			this.Controls.Add(this.picAccountSetting);
			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.picDisplay);
			this.Controls.Add(this.picSearch);
			this.Controls.Add(this.picNext);
			this.Controls.Add(this.picBack);
			this.Controls.Add(this.picRefresh);
			this.Controls.Add(this.panelSearch);

			((System.ComponentModel.ISupportInitialize)(this.picAccountSetting)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picDisplay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picSearch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBack)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picRefresh)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
