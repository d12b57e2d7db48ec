/*
 * Shows one account's details in read-only text boxes. The constructor first builds the controls,
 * then turns the three millisecond Unix timestamps into local times and copies every field into
 * its box.
 */
using System;
using System.Windows.Forms;

namespace _MELNERIA_DOWNLOADER
{
    public partial class AccountInfoForm : Form
    {
        public AccountInfoForm(AccountData account)
        {
            // This must run first, because the text boxes are null until it creates them.
            InitializeComponent();

            // Chuyển thời gian Unix (mili giây) sang giờ địa phương
            DateTime expiryTime = DateTimeOffset.FromUnixTimeMilliseconds(account.ExpiryTime).ToLocalTime().DateTime;
            DateTime createTime = DateTimeOffset.FromUnixTimeMilliseconds(account.CreateTime).ToLocalTime().DateTime;
            DateTime activationTime = DateTimeOffset.FromUnixTimeMilliseconds(account.ActivationTime).ToLocalTime().DateTime;

            txtAccountNo.Text = account.AccountNo;
            // A timestamp of 0 shows as the local time of 1970-01-01 00:00 UTC, and ToString
            // formats it in the current culture.
            txtExpiryTime.Text = expiryTime.ToString();
            txtCreateTime.Text = createTime.ToString();
            txtPhone.Text = account.Phone;
            txtActivationTime.Text = activationTime.ToString();
            txtUserName.Text = account.UserName;
            txtOrganizationName.Text = account.OrganizationName;
            txtAddress.Text = account.Address;
        }
    }
}
