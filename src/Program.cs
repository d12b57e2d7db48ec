using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace _MELNERIA_DOWNLOADER
{
    /// <summary>
    /// Starts the main window and holds the signed-in account, its session token and the calls to
    /// the cloud at the ApiUrl setting. A refused request throws HttpRequestException with the
    /// server's reason.
    /// </summary>
    static class Program
    {
        // Tài khoản đang đăng nhập và token của phiên
        public static AccountData accountInfo;
        public static string token;

        private static readonly HttpClient client = new HttpClient();

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        public static async Task Login(string accountNo, string passWord)
        {
            string body = JsonConvert.SerializeObject(new { accountNo, passWord });
            JObject result = JObject.Parse(await SendAsync(HttpMethod.Post, "/login", new StringContent(body, Encoding.UTF8, "application/json")));
            token = (string)result["token"];
            accountInfo = result["data"].ToObject<AccountData>();
        }

        public static async Task<List<RawFileInfo>> GetFileInfos()
        {
            return JsonConvert.DeserializeObject<List<RawFileInfo>>(await SendAsync(HttpMethod.Get, "/files"));
        }

        public static async Task DeleteFile(string uploadTimeStr)
        {
            await SendAsync(HttpMethod.Delete, "/files/" + Uri.EscapeDataString(uploadTimeStr));
        }

        // Mọi token của tài khoản, kể cả token của máy quét, hết hiệu lực
        public static async Task LogoutFromAll()
        {
            await SendAsync(HttpMethod.Post, "/logoutAll");
        }

        /// <summary>
        /// Streams the zip, showing 0 to 99 percent in the row's ring as bytes arrive, then unpacks
        /// it into Documents\3DFaces\fileName, the folder the grid checks, and sets 100.
        /// </summary>
        public static async Task DownloadFile(string uploadTimeStr, string fileName, PagedBindingList<FileInfo> pagedBindingList, int rowIndex, DataGridView dataGridView)
        {
            // Tệp của dòng được lấy ngay, trước khi đổi trang hay làm mới gán dòng đó cho tệp khác
            FileInfo file = pagedBindingList[rowIndex];
            string zipPath = Path.GetTempFileName();
            try
            {
                using (HttpResponseMessage response = await SendRequestAsync(HttpMethod.Get, "/files/" + Uri.EscapeDataString(uploadTimeStr) + "/download", null, HttpCompletionOption.ResponseHeadersRead))
                using (Stream input = await response.Content.ReadAsStreamAsync())
                using (FileStream output = File.Create(zipPath))
                {
                    long total = response.Content.Headers.ContentLength ?? 0;
                    long received = 0;
                    byte[] buffer = new byte[8192];
                    int read;
                    while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await output.WriteAsync(buffer, 0, read);
                        received += read;
                        if (total > 0)
                        {
                            SetPercentage(file, dataGridView, (int)(received * 99 / total));
                        }
                    }
                }

                string extractPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\3DFaces\" + fileName;
                ZipFile.ExtractToDirectory(zipPath, extractPath);
            }
            finally
            {
                File.Delete(zipPath);
            }
            SetPercentage(file, dataGridView, 100);
        }

        // Percentage không báo thay đổi, nên cột tải xuống được vẽ lại tại đây, ở trang nào cũng vậy
        private static void SetPercentage(FileInfo file, DataGridView dataGridView, int percentage)
        {
            file.Percentage = percentage;
            dataGridView.InvalidateColumn(dataGridView.Columns["Download"].Index);
        }

        private static async Task<string> SendAsync(HttpMethod method, string path, HttpContent content = null)
        {
            using (HttpResponseMessage response = await SendRequestAsync(method, path, content, HttpCompletionOption.ResponseContentRead))
            {
                return await response.Content.ReadAsStringAsync();
            }
        }

        private static async Task<HttpResponseMessage> SendRequestAsync(HttpMethod method, string path, HttpContent content, HttpCompletionOption completionOption)
        {
            var request = new HttpRequestMessage(method, ConfigurationManager.AppSettings["ApiUrl"] + path) { Content = content };
            if (token != null)
            {
                request.Headers.Add("token", token);
            }
            HttpResponseMessage response = await client.SendAsync(request, completionOption);
            if (!response.IsSuccessStatusCode)
            {
                // Máy chủ trả lý do từ chối trong trường "message"
                string body = await response.Content.ReadAsStringAsync();
                response.Dispose();
                string message = body.StartsWith("{") ? (string)JObject.Parse(body)["message"] : null;
                throw new HttpRequestException(message ?? $"{(int)response.StatusCode} {response.ReasonPhrase}");
            }
            return response;
        }
    }
}
