using _MELNERIA_DOWNLOADER.Properties;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Deployment.Application;

namespace _MELNERIA_DOWNLOADER
{
    public partial class Form1 : Form
    {
        private const int WM_VSCROLL = 0x0115;
        private const int SB_THUMBTRACK = 5;
        private const int SB_VERT = 1;
        private int scrollPosition ; // Vị trí cuộn hiện tại
        private int maxScroll; // Vị trí cuộn tối đa
        private int stopTime = ST_TIME;
        private const int ST_TIME = 50;
        private FileService fileService;
        private AccountData accountInfo;
        private int maxScrollx;


        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        [DllImport("user32.dll")]
        private static extern int GetScrollPos(IntPtr hWnd, int nBar);

        [DllImport("user32.dll")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        public Form1()
        {
            InitializeComponent();

            // A ClickOnce install shows the published version. A build run directly shows the
            // assembly version instead.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                // Nếu ứng dụng đã được triển khai, lấy phiên bản từ ApplicationDeployment
                System.Version version = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion;
                this.Text = $"MELNERIA Downloader - Version {version.Major}.{version.Minor}.{version.Build}.{version.Revision}";
            }
            else
            {
                // Nếu ứng dụng chưa được triển khai, lấy phiên bản từ AssemblyInfo
                System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
                this.Text = $"MELNERIA Downloader - Version {version}";
            }

            // Thiết lập backgroudline
            cuteBackground.Image = Resources.BackGroundImage;
            string url = ConfigurationManager.AppSettings["DownloadsUrl"] + "/images/downloaderBackground.png";
            string urlMessage = ConfigurationManager.AppSettings["DownloadsUrl"] + "/Messages/messages.txt";
            // The handle exists before the downloads start, so Invoke always runs on the UI thread.
            CreateHandle();
            // Both downloads run on the thread pool, so controls are touched only through Invoke.
            // The bundled image stays visible until the remote one arrives, or for good if the
            // download fails.
            Task.Run(async () =>
            {
                try
                {
                    // Lấy hình ảnh từ URL
                    Image image = await LoadImageFromUrlAsync(url);

                    // Hiển thị hình ảnh trên PictureBox
                    this.Invoke((System.Windows.Forms.MethodInvoker)(() =>
                    {
                        cuteBackground.Image = image;
                    }));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Lỗi kết nối internet: " + ex.Message);
                }
            });
            // Any failure here is swallowed. The message box stays empty and the scroll timer does
            // not start.
            Task.Run(async () =>
            {
                try
                {
                    // Tải nội dung từ URL
                    string textContent = await DownloadTextFileAsync(urlMessage);

                    // Gán nội dung vào RichTextBox trên UI thread
                    this.Invoke((MethodInvoker)(() =>
                    {
                        rtbMessage.Text = textContent;

                        // Tính toán lại vị trí cuộn tối đa sau khi gán nội dung
                        int lineHeight = TextRenderer.MeasureText("Test", rtbMessage.Font).Height; // Đo chiều cao của một dòng
                        int totalLines = rtbMessage.GetLineFromCharIndex(rtbMessage.Text.Length) + 1; // Tổng số dòng trong RichTextBox
                        // This is an estimated overflow height in pixels. For example, 10 lines ×
                        // 21 px − 105 px visible = 105. When the text fits (zero or less), the
                        // timer is not started and the message stays still.
                        maxScroll = totalLines * lineHeight - rtbMessage.ClientSize.Height;

                        if (maxScroll > 0)
                        {
                            scrollTimer.Start(); // Bắt đầu cuộn tự động nếu nội dung vượt quá khung
                        }
                        
                    }));
                }
                catch (Exception)
                {
                }
            });
        }

        private void LoginControl_LoginSuccessful(object sender, EventArgs e)
        {
            // Chuyển sang SearchAndDisplayControl
            EnterDownLoadForm();
        }

        private void EnterDownLoadForm()
        {
            loginControl.Visible = false;
            searchAndDisplayControl.Visible = true;
            searchAndDisplayControl.UpdateFileInfo();
            // Program.accountInfo must already be filled in by the time LoginSuccessful fires.
            searchAndDisplayControl.lblAccount.Text = Program.accountInfo.UserName;
        }

        private async void SearchAndDisplayControl_Logout(object sender, EventArgs e)
        {
            // Quay lại LoginControl
            loginControl.Visible = true;
            searchAndDisplayControl.Visible = false;
            // The grid is cleared so the next sign-in does not see the previous user's file list.
            searchAndDisplayControl.dataGridView.DataSource = null; // Xóa dữ liệu hiển thị trong DataGridView
        }

        private async void SearchAndDisplayControl_LogoutAll(object sender, EventArgs e)
        {
            // The view switches back to login only if LogoutFromAll completes without an
            // exception. On any failure the user stays on the file view.
            try
            {
                // Gọi hàm đăng xuất tất cả máy quét sử dụng token từ Program
                await Program.LogoutFromAll();

                // Chỉ hiển thị thông báo nếu không có ngoại lệ
                MessageBox.Show("Đăng xuất máy quét thành công");

                // Quay lại LoginControl
                loginControl.Visible = true;
                searchAndDisplayControl.Visible = false;

                // Xóa dữ liệu hiển thị trong DataGridView nếu cần
                searchAndDisplayControl.dataGridView.DataSource = null;
            }
            catch (HttpRequestException httpEx)
            {
                // Xử lý lỗi HTTP request
                MessageBox.Show("Lỗi kết nối mạng hoặc máy chủ: " + httpEx.Message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // Xử lý ngoại lệ chung
                MessageBox.Show("Lỗi không xác định khi đăng xuất: " + ex.Message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Clipboard.SetText("Hello");
        }


        /// <summary>
        /// Hiển thị background
        /// </summary>
        /// <param name="imagePath"></param>
        private void DisplayImage(string imagePath)
        {
            try
            {
                using (FileStream stream = new FileStream(imagePath, FileMode.Open))
                {
                    Image image = Image.FromStream(stream);
                    cuteBackground.Image = image;
                }
            }
            catch (Exception)
            {
                // Gán không có background nếu không tải được hình ảnh
                this.BackgroundImage = null;
            }
        }

        /// <summary>
        /// The temporary file has the same name as the target, and the copy overwrites any existing
        /// file at filePath.
        /// </summary>
        private void SaveImageToFile(Image image, string filePath)
        {
            // Lưu Image vào một tệp tin tạm thời
            string tempFilePath = Path.Combine(Path.GetTempPath(), Path.GetFileName(filePath));
            image.Save(tempFilePath, ImageFormat.Png);

            // Sao chép tệp tin tạm thời vào thư mục chứa tệp exe
            File.Copy(tempFilePath, filePath, true);

            // Xóa tệp tin tạm thời
            File.Delete(tempFilePath);
        }

        private async Task<Image> LoadImageFromUrlAsync(string url)
        {
            using (HttpClient httpClient = new HttpClient())
            {
                // Tải nội dung byte từ URL
                byte[] imageBytes = await httpClient.GetByteArrayAsync(url);

                // Chuyển đổi byte thành hình ảnh
                // The copy needs no stream, so the picture box can draw it after ms is closed
                using (MemoryStream ms = new MemoryStream(imageBytes))
                using (Image image = Image.FromStream(ms))
                {
                    return new Bitmap(image);
                }
            }
        }

        /// <summary>
        /// A non-success status code throws HttpRequestException instead of returning the error
        /// body.
        /// </summary>
        private async Task<string> DownloadTextFileAsync(string url)
        {
            using (HttpClient client = new HttpClient())
            {
                // Gửi yêu cầu GET đến URL
                var response = await client.GetAsync(url);

                // Kiểm tra phản hồi và đảm bảo thành công
                response.EnsureSuccessStatusCode();

                // Đọc nội dung trả về dưới dạng chuỗi
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>
        /// Any text that DetectUrls recognises as a link is handed to the shell to open.
        /// </summary>
        private void rtbMessage_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Mở liên kết trong trình duyệt mặc định
            Process.Start(new ProcessStartInfo(e.LinkText) { UseShellExecute = true });
        }

        /// <summary>
        /// Scrolling pauses under the mouse so a link can be clicked before it moves away.
        /// </summary>
        private void RtbMessage_MouseEnter(object sender, EventArgs e)
        {
            // Dừng cuộn tự động
            scrollTimer.Stop();
        }

        private void RtbMessage_MouseLeave(object sender, EventArgs e)
        {
            // Tiếp tục cuộn tự động, chỉ khi nội dung vượt quá khung
            if (maxScroll > 0)
            {
                scrollTimer.Start();
            }
        }

        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            // The position is re-read on every tick, so scrolling continues from wherever the user
            // last left the box.
            scrollPosition = GetScrollPos(rtbMessage.Handle, SB_VERT); // Lấy vị trí cuộn hiện tại
            scrollPosition++; // Tăng vị trí cuộn

            // Past the end, the box holds for ST_TIME ticks before jumping back to the top. With
            // the 100 ms timer interval, that is 50 × 100 ms = 5 s.
            if (scrollPosition > maxScroll)
            {
                if (stopTime > 0)
                {
                    stopTime--;
                    return;
                }
                stopTime = ST_TIME;
                scrollPosition = 0; // Đặt lại vị trí cuộn về 0
            }

            SetScrollPos(rtbMessage.Handle, SB_VERT, scrollPosition, true); // Thiết lập vị trí cuộn mới
            // wParam packs SB_THUMBTRACK in the low word and the position in the high word. For
            // example, position 3 gives 5 + 0x10000 × 3 = 0x30005.
            SendMessage(rtbMessage.Handle, WM_VSCROLL, SB_THUMBTRACK + 0x10000 * scrollPosition, 0); // Gửi thông điệp cuộn
        }
       
    }
}
