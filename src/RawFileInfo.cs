namespace _MELNERIA_DOWNLOADER
{
    /// <summary>
    /// One scan as the cloud lists it, filled from JSON like AccountData. CreateTime is in Unix
    /// milliseconds; FileName still carries the archive's extension.
    /// </summary>
    public class RawFileInfo
    {
        public string FileName { get; set; }
        public string UploadTimeStr { get; set; }
        public long CreateTime { get; set; }
        public string Name { get; set; }
        public string Birthday { get; set; }
        public string Phone { get; set; }
        public string Sex { get; set; }
        public bool DownloadAble { get; set; }
    }
}
