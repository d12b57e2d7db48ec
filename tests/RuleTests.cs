/*
 * Checks the rules the jobs rely on. Paging, search and removal run directly on PagedBindingList
 * built by Files, and the file list is checked on FileService in a throwaway directory tree.
 * Refusals go through the real program: a refused sign-in, a download whose session is rejected,
 * and a cancelled delete, the last two driven on the UI thread like JobTests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace _MELNERIA_DOWNLOADER.Tests
{
    // The rules the jobs rest on: paging, search and removal, the file list, and refusals.
    [Collection("UI")]
    public class RuleTests
    {
        /// <summary>
        /// Items F1..Fn with customer Cn and phone Pn, ten per page.
        /// </summary>
        static PagedBindingList<FileInfo> Files(int count) => new PagedBindingList<FileInfo>(
            Enumerable.Range(1, count).Select(i => new FileInfo { FileName = "F" + i, CustomerName = "C" + i, Phone = "P" + i }).ToList(), 10);

        /// <summary>
        /// 25 items at 10 per page make 3 pages. PreviousPage on page 1 stays at 1, three NextPage
        /// calls stop at 3, and the last page holds the remaining five.
        /// </summary>
        [Fact]
        public void PagingStaysWithinThePages()
        {
            var list = Files(25);
            Assert.Equal(3, list.TotalPages);
            list.PreviousPage();
            Assert.Equal(1, list.CurrentPage);
            list.NextPage();
            list.NextPage();
            list.NextPage();
            Assert.Equal(3, list.CurrentPage);
            Assert.Equal(new[] { "F21", "F22", "F23", "F24", "F25" }, list.Select(f => f.FileName));
        }

        /// <summary>
        /// Searching from page 2 resets to page 1. The prefix F1 matches F1 and F10 to F19, 11
        /// items, of which the first page shows 10.
        /// </summary>
        [Fact]
        public void SearchStartsAtPageOneAndClearingShowsAll()
        {
            var list = Files(25);
            list.NextPage();
            list.Search(f => f.FileName.StartsWith("F1"));
            Assert.Equal(1, list.CurrentPage);
            Assert.Equal(11, list.TotalItems);
            Assert.Equal(10, list.Count);
            list.ClearSearch();
            Assert.Equal(25, list.TotalItems);
        }

        /// <summary>
        /// The prefix F2 matches F2 and F20 to F25. Removing list[0] takes it out of the original
        /// list, and TotalItems then counts all 24 remaining items rather than the filtered 6.
        /// </summary>
        [Fact]
        public void RemoveTakesTheItemFromEveryPageAndDropsTheSearch()
        {
            var list = Files(25);
            list.Search(f => f.FileName.StartsWith("F2"));
            var removed = list[0];
            Assert.True(list.Remove(removed));
            Assert.Equal(24, list.TotalItems);
            Assert.DoesNotContain(removed, list.originalList);
            // A second removal of the same item finds nothing and returns false.
            Assert.False(list.Remove(removed));
        }

        [Fact]
        public void FileServiceSortsByNameDescendingAndMarksLocalCopies()
        {
            // The working directory sits two levels below root, with a 3DFaces folder at root
            // holding a local copy of B only.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string working = Path.Combine(root, "bin", "Debug");
            Directory.CreateDirectory(working);
            Directory.CreateDirectory(Path.Combine(root, "3DFaces", "B"));
            string current = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(working);
                var service = new FileService
                {
                    rawFiles = new List<RawFileInfo>
                    {
                        new RawFileInfo { FileName = "A.zip", CreateTime = 1000 },
                        new RawFileInfo { FileName = "B.zip", CreateTime = 2000 },
                    }
                };
                service.ConvertToFileInfos();
                // The .zip extension is dropped and the names are sorted descending, so B comes
                // before A.
                Assert.Equal(new[] { "B", "A" }, service.files.Select(f => f.FileName));
                // B has a local folder and gets 100; A has none and gets -1.
                Assert.Equal(new[] { 100, -1 }, service.files.Select(f => f.Percentage));
                // CreateTime is read as Unix milliseconds and converted to local time.
                Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(2000).LocalDateTime, service.files[0].CreateTime);
            }
            finally
            {
                // Restored before the delete, since the tree being removed contains the working
                // directory.
                Directory.SetCurrentDirectory(current);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public async Task ARefusedSignInThrowsTheServersReason()
        {
            // The server's refusal message becomes the exception's Message unchanged.
            var error = await Assert.ThrowsAsync<HttpRequestException>(() => Program.Login("demo", "sai"));
            Assert.Equal("Sai tài khoản hoặc mật khẩu", error.Message);
        }

        [Fact]
        public void AFailedDownloadGoesBackToDownloadable() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                var view = await Ui.SignIn(form, "demo", "123456");
                int row = Ui.Row(view, "Ngô Thị Nga");
                var file = view.pagedBindingList[row];
                // An invalid session after sign-in makes the download request fail.
                Program.token = "expired";
                string caption = null;
                Ui.Answer(DialogResult.OK, dialog => caption = dialog.Text);
                Ui.ClickCell(view, "Download", row);
                // After the error box, the item must fall back to -1 and leave no partial folder
                // behind.
                await Ui.Until(() => caption != null && file.Percentage == -1);
                Assert.False(file.Downloaded);
                Assert.False(Directory.Exists(Ui.Faces + file.FileName));
            }
        });

        /// <summary>
        /// This scan is not downloadable, so deleting its only local copy asks first; Cancel must
        /// keep the folder.
        /// </summary>
        [Fact]
        public void DeletingTheOnlyCopyOfAScanThatCantBeDownloadedAgainCanBeCancelled() => Ui.Run(async () =>
        {
            using (Form1 form = await Ui.Start())
            {
                string folder = Ui.Faces + "20261105115100_PhamThuDung";
                Directory.CreateDirectory(folder);
                var view = await Ui.SignIn(form, "demo", "123456");
                bool asked = false;
                Ui.Answer(DialogResult.Cancel, dialog => asked = true);
                Ui.ClickCell(view, "Delete", Ui.Row(view, "Phạm Thu Dung"));
                await Ui.Until(() => asked);
                Assert.True(Directory.Exists(folder));
                // Removed by the test itself so later tests do not find a local copy.
                Directory.Delete(folder);
            }
        });
    }
}
