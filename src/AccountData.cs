namespace _MELNERIA_DOWNLOADER
{
    /// <summary>
    /// Plain property bag with public setters so a JSON library can fill it.
    /// The times are long, likely Unix-millisecond values like the scan
    /// times elsewhere, though nothing here converts them.
    /// </summary>
    public class AccountData
    {
        public int Id { get; set; }
        public string AccountNo { get; set; }
        public string PassWord { get; set; }
        public long ExpiryTime { get; set; }
        public string Remark { get; set; }
        public long CreateTime { get; set; }
        public long UpdateTime { get; set; }
        public string Phone { get; set; }
        public long ActivationTime { get; set; }
        public int DayNum { get; set; }
        public int SurplusDayNum { get; set; }
        public string UserName { get; set; }
        public string OrganizationName { get; set; }
        public string Address { get; set; }
        public string ExcelPassWord { get; set; }
        public string InitPassword { get; set; }
        public int IpadSwitch { get; set; }
        public string HeadImage { get; set; }
        public string Sid { get; set; }
        public string AccoStatus { get; set; }
        public string Num { get; set; }
        public int Status { get; set; }
    }
}
