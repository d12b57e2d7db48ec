/*
 * Holds raw records and turns them into display rows in a BindingList, so bound controls see each
 * new row. ConvertToFileInfos first sorts rawFiles by name in descending order and replaces the
 * list with the sorted copy. It then converts each record's millisecond Unix CreateTime to local
 * time. It marks a row as downloaded when a folder named after the file already exists under the
 * 3DFaces directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq; // 导入 LINQ 命名空间

namespace _MELNERIA_DOWNLOADER
{
    // 提供文件服务类，用于存储和转换文件信息
    public class FileService
    {
        //原始文件列表
        public List<RawFileInfo> rawFiles { get; set; }
        // 文件信息列表，使用 BindingList<T> 以支持数据绑定
        public BindingList<FileInfo> files { get; set; }

        // 构造函数，初始化文件信息列表
        public FileService()
        {
            rawFiles = new List<RawFileInfo>();
            files = new BindingList<FileInfo>();
        }

        // 将原文件转换为界面所需的文件信息，并按文件名降序排序
        public void ConvertToFileInfos()
        {
            // 使用 LINQ 进行排序：按文件名降序排序
            rawFiles = rawFiles.OrderByDescending(x=>x.FileName).ToList();

            // This is two levels above the working directory. For example, C:\app\bin\Debug gives
            // C:\app.
            string baseDir = Path.GetDirectoryName(Path.GetDirectoryName(Directory.GetCurrentDirectory()));

            foreach (var item in rawFiles)
            {
                DateTimeOffset dateTimeOffset = DateTimeOffset.FromUnixTimeMilliseconds(item.CreateTime);
                DateTime date = dateTimeOffset.ToLocalTime().DateTime; // 转换为本地时间的 DateTime

                string fileName = Path.GetFileNameWithoutExtension(item.FileName);
                // The extension is dropped, so a.zip maps to the folder C:\app\3DFaces\a.
                string folder = baseDir + "\\3DFaces\\" + fileName;

                FileInfo fileinfo = new FileInfo
                {
                    FileName = fileName,
                    UploadTimeStr = item.UploadTimeStr,
                    CreateTime = date,
                    CustomerName = item.Name,
                    Birthday = item.Birthday,
                    Phone = item.Phone,
                    Sex = item.Sex,
                    DownloadAble = item.DownloadAble,
                    Downloaded = Directory.Exists(folder),
                    Percentage = Directory.Exists(folder)?100:-1,
                };
                // The rows are appended without clearing the list first, so each call adds the
                // full set again.
                files.Add(fileinfo);
            }
        }
    }
}
