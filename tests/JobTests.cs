/*
 * End-to-end checks of the main window's jobs, each run on the shared UI thread through Ui.Run. A
 * test opens Form1 with Ui.Start and signs in through the real LoginControl with Ui.SignIn. It
 * then drives buttons, grid cells and context-menu items and asserts on the controls and the bound
 * PagedBindingList. Modal dialogs are answered by arming Ui.Answer before the click that opens
 * them, and asynchronous effects are awaited with Ui.Until instead of fixed delays. Tests across
 * the assembly run one at a time, because they share one UI thread, the server's account state and
 * the scans folder under Ui.Faces.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using _MELNERIA_DOWNLOADER.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _MELNERIA_DOWNLOADER.Tests
{
    // Each job from the main window, against the server stand-in that test.sh starts.
    // "demo" has 12 scans, two of them not downloadable; "khoa" has 3.
    [Collection("UI")]
    public class JobTests
    {
        /// <summary>
        /// Start has already waited for the bundled background to be replaced, so the corner pixel
        /// here is the downloaded image's. The message text is compared with trailing whitespace
        /// ignored.
        /// </summary>
        [Fact]
        public void StartShowsVersionDownloadedBackgroundAndScrollingMessage() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                Assert.Equal("MELNERIA Downloader - Version " + typeof(Form1).Assembly.GetName().Version, form.Text);
                var background = (Bitmap)Ui.Field<PictureBox>(form, "cuteBackground").Image;
                Assert.Equal(Color.FromArgb(0xEA, 0xF6, 0xFB).ToArgb(), background.GetPixel(0, 0).ToArgb());
                string message = File.ReadAllText(Ui.Stubs("data/downloads/Messages/messages.txt"));
                Assert.Equal(message.TrimEnd(), Ui.Field<RichTextBox>(form, "rtbMessage").Text.TrimEnd());
                // Waited for rather than asserted, since the scroll position only advances on
                // timer ticks after Start returns.
                await Ui.Until(() => Ui.Field<int>(form, "scrollPosition") > 2);
            }
        });

        /// <summary>
        /// Answer is armed before the wrong-password click, so the error box is closed as soon as
        /// it opens. The wait needs both the caption and a re-enabled button, because the button is
        /// only re-enabled in the finally block after the box closes.
        /// </summary>
        [Fact]
        public void SignInRefusesAWrongPasswordThenOpensTheAccount() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var login = Ui.Field<LoginControl>(form, "loginControl");
                Ui.Click(login.chkShowPassWord);
                // The check box starts unchecked, so one click unmasks the password field.
                Assert.False(login.txtPassWord.UseSystemPasswordChar);

                login.txtAccountNo.Text = "demo";
                login.txtPassWord.Text = "sai";
                string caption = null;
                Ui.Answer(DialogResult.OK, dialog => caption = dialog.Text);
                login.btnLogin.PerformClick();
                await Ui.Until(() => caption != null && login.btnLogin.Enabled);
                Assert.Equal("Lỗi", caption);
                Assert.True(login.Visible);

                // SignIn only returns once a new list is bound, so reaching here means the second
                // attempt succeeded; the two panels have then swapped visibility.
                var view = await Ui.SignIn(form, "demo", "123456");
                Assert.False(login.Visible);
                Assert.True(view.Visible);
                Assert.Equal("Nguyễn Thị Lan", view.lblAccount.Text);
            }
        });

        [Fact]
        public void GridListsTheScansWithTheirStateIcons() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "demo", "123456");
                // The page size is 10, so the 12 scans give a first page labelled 0-10/12 with ten
                // rows.
                Assert.Equal("0-10/12", view.lblPageNumber.Text);
                Assert.Equal(10, view.dataGridView.Rows.Count);
                var download = view.dataGridView.Rows[Ui.Row(view, "Nguyễn Văn An")].Cells["Download"].Value;
                var notDownloadable = view.dataGridView.Rows[Ui.Row(view, "Phạm Thu Dung")].Cells["Download"].Value;
                // SameImage compares one pixel, which tells the flat-coloured icons apart.
                Assert.True(Ui.SameImage(download, Resources.DownloadIcon));
                Assert.True(Ui.SameImage(notDownloadable, Resources.NotDlAbleIcon));
            }
        });

        /// <summary>
        /// From page one, Next shows items 10 to 12 (two rows). A second Next on the last page
        /// leaves the label unchanged, and Back returns to page one.
        /// </summary>
        [Fact]
        public void NextAndBackTurnThePages() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "demo", "123456");
                Ui.Click(view.picNext);
                Assert.Equal("10-12/12", view.lblPageNumber.Text);
                Assert.Equal(2, view.dataGridView.Rows.Count);
                Ui.Click(view.picNext);
                Assert.Equal("10-12/12", view.lblPageNumber.Text);
                Ui.Click(view.picBack);
                Assert.Equal("0-10/12", view.lblPageNumber.Text);
            }
        });

        [Fact]
        public void SearchFindsByNameCustomerOrPhoneAndEmptyTextShowsAll() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "demo", "123456");
                view.searchTextBox.Text = "QUỲNH";
                // Enter is raised by calling the protected OnKeyDown, the same path as a key
                // press; the search button is exercised below through its OnClick.
                Ui.Call(view.searchTextBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("Lý Thị Quỳnh", view.pagedBindingList.Single().CustomerName);

                // Each query must match exactly one scan, since Single throws on zero or several
                // matches.
                view.searchTextBox.Text = "0901234505";
                Ui.Click(view.picSearch);
                Assert.Equal("Hoàng Minh Đức", view.pagedBindingList.Single().CustomerName);

                view.searchTextBox.Text = "dovanminh";
                Ui.Click(view.picSearch);
                Assert.Equal("Đỗ Văn Minh", view.pagedBindingList.Single().CustomerName);

                // Empty text restores the full, unfiltered list from its first page.
                view.searchTextBox.Text = "";
                Ui.Call(view.searchTextBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("0-10/12", view.lblPageNumber.Text);
            }
        });

        [Fact]
        public void RefreshReloadsTheList() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "demo", "123456");
                // -1 means no local copy exists yet.
                Assert.Equal(-1, view.pagedBindingList[Ui.Row(view, "Hoàng Minh Đức")].Percentage);
                // The scan is unpacked outside the program; refresh shows it as local
                Directory.CreateDirectory(Ui.Faces + "20261106125800_HoangMinhDuc");
                var old = view.pagedBindingList;
                Ui.Click(view.picRefresh);
                // The refresh replaces the bound list object, so the test waits for a new
                // reference that is also the grid's DataSource before reading it.
                await Ui.Until(() => view.pagedBindingList != old && view.dataGridView.DataSource == view.pagedBindingList);
                Assert.Equal(100, view.pagedBindingList[Ui.Row(view, "Hoàng Minh Đức")].Percentage);
                Assert.True(Ui.SameImage(view.dataGridView.Rows[Ui.Row(view, "Hoàng Minh Đức")].Cells["Download"].Value, Resources.FolderIcon));
            }
        });

        /// <summary>
        /// The download runs asynchronously after the cell click, so completion is awaited through
        /// the item's own Percentage and Downloaded.
        /// </summary>
        [Fact]
        public void DownloadUnpacksTheScanShowsItAndTurnsToTheFolderIcon() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "demo", "123456");
                int row = Ui.Row(view, "Trần Thị Bình");
                var file = view.pagedBindingList[row];
                Ui.ClickCell(view, "Download", row);
                await Ui.Until(() => file.Percentage == 100 && file.Downloaded);
                // The archive is unpacked into a folder named after FileName.
                Assert.True(File.Exists(Ui.Faces + file.FileName + @"\C_00001.jpg"));
                Assert.NotNull(view.picDisplay.Image);
                // The row is looked up again by customer name instead of reusing the earlier
                // index.
                Assert.True(Ui.SameImage(view.dataGridView.Rows[Ui.Row(view, "Trần Thị Bình")].Cells["Download"].Value, Resources.FolderIcon));
            }
        });

        [Fact]
        public void EnteringARowPreviewsItsLocalImage() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                // The image is copied before sign-in so that the list is built with this scan
                // already marked as local.
                Directory.CreateDirectory(Ui.Faces + "20261107090500_VuThiGiang");
                File.Copy(Ui.Stubs("data/scans/20261107090500_VuThiGiang/C_00001.jpg"), Ui.Faces + @"20261107090500_VuThiGiang\C_00001.jpg", true);
                var view = await Ui.SignIn(form, "demo", "123456");
                // Setting CurrentCell enters the row, which loads the preview from the local
                // folder.
                view.dataGridView.CurrentCell = view.dataGridView.Rows[Ui.Row(view, "Vũ Thị Giang")].Cells[0];
                Assert.NotNull(view.picDisplay.Image);
                // This row has no local copy, so entering it clears the preview.
                view.dataGridView.CurrentCell = view.dataGridView.Rows[Ui.Row(view, "Lê Hoàng Cường")].Cells[0];
                Assert.Null(view.picDisplay.Image);
            }
        });

        /// <summary>
        /// No Answer is armed, so the test can only finish if deleting a local copy of a
        /// downloadable scan opens no modal dialog.
        /// </summary>
        [Fact]
        public void DeleteRemovesTheLocalCopyAndOffersTheDownloadAgain() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                // Created before sign-in so the item starts at 100.
                string folder = Ui.Faces + "20261108101200_DangQuocHung";
                Directory.CreateDirectory(folder);
                var view = await Ui.SignIn(form, "demo", "123456");
                var file = view.pagedBindingList[Ui.Row(view, "Đặng Quốc Hùng")];
                Assert.Equal(100, file.Percentage);

                Ui.ClickCell(view, "Delete", Ui.Row(view, "Đặng Quốc Hùng"));
                // Deleting the local copy sends the item back to -1 and the download icon.
                await Ui.Until(() => !file.Downloaded);
                Assert.False(Directory.Exists(folder));
                Assert.Equal(-1, file.Percentage);
                Assert.True(Ui.SameImage(view.dataGridView.Rows[Ui.Row(view, "Đặng Quốc Hùng")].Cells["Download"].Value, Resources.DownloadIcon));
            }
        });

        /// <summary>
        /// This account's first row has no local copy, so Delete goes to the cloud after a
        /// confirmation box that is answered OK.
        /// </summary>
        [Fact]
        public void DeleteFromTheCloudAfterOk() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "khoa", "abc123");
                int before = view.pagedBindingList.TotalItems;
                var file = view.pagedBindingList[0];
                string caption = null;
                Ui.Answer(DialogResult.OK, dialog => caption = dialog.Text);
                Ui.ClickCell(view, "Delete", 0);
                // Success is measured by the list's total shrinking by one, not by the visible
                // page.
                await Ui.Until(() => view.pagedBindingList.TotalItems == before - 1);
                Assert.Equal("Thông báo", caption);
                Assert.DoesNotContain(file, view.pagedBindingList);
                // The server's own list is queried as well, matched by UploadTimeStr, to confirm
                // the scan is gone remotely.
                Assert.DoesNotContain((await Program.GetFileInfos()), f => f.UploadTimeStr == file.UploadTimeStr);
            }
        });

        /// <summary>
        /// PerformClick returns only after the profile dialog closes, and Answer reads the
        /// organisation field before closing it, so the value is set when it is checked.
        /// </summary>
        [Fact]
        public void ProfileShowsTheAccount() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "demo", "123456");
                string organization = null;
                Ui.Answer(DialogResult.OK, dialog => organization = dialog.Controls["txtOrganizationName"].Text);
                ((ToolStripMenuItem)view.contextMenuAccountSetting.Items[0]).PerformClick();
                Assert.Equal("Phòng khám Ánh Dương", organization);
            }
        });

        /// <summary>
        /// The second menu item logs out: the sign-in panel returns and the grid is unbound.
        /// </summary>
        [Fact]
        public void LogoutReturnsToSignIn() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "demo", "123456");
                ((ToolStripMenuItem)view.contextMenuAccountSetting.Items[1]).PerformClick();
                Assert.True(Ui.Field<LoginControl>(form, "loginControl").Visible);
                Assert.False(view.Visible);
                Assert.Null(view.dataGridView.DataSource);

                // A second sign-in on the same form must rebuild the first page from scratch.
                view = await Ui.SignIn(form, "demo", "123456");
                Assert.Equal("0-10/12", view.lblPageNumber.Text);
            }
        });

        /// <summary>
        /// The third menu item ends every session of the account after a confirmation box.
        /// </summary>
        [Fact]
        public void LogoutAllScannersEndsEverySessionOfTheAccount() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "khoa", "abc123");
                bool answered = false;
                Ui.Answer(DialogResult.OK, dialog => answered = true);
                ((ToolStripMenuItem)view.contextMenuAccountSetting.Items[2]).PerformClick();
                await Ui.Until(() => answered && Ui.Field<LoginControl>(form, "loginControl").Visible);
                // The program still holds its session after the logout, and the server now refuses
                // it.
                await Assert.ThrowsAsync<HttpRequestException>(() => Program.GetFileInfos());
            }
        });
    }
}
