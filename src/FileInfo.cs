/*
 * Holds one file row's metadata for display. Only Downloaded notifies bound views when it changes;
 * every other property, Percentage included, changes without notice.
 */
using System;
using System.ComponentModel;

namespace _MELNERIA_DOWNLOADER
{
    public class FileInfo : INotifyPropertyChanged
{
    public string FileName { get; set; }
    public string UploadTimeStr { get; set; }
    public DateTime CreateTime { get; set; }
    public string CustomerName { get; set; }
    public string Birthday { get; set; }
    public string Phone { get; set; }
    public string Sex { get; set; }
    public bool DownloadAble { get; set; }
    private bool downloaded;
    public bool Downloaded
    {
        get { return downloaded; }
        set
        {
            // Assigning the same value again raises nothing, so setting true twice fires
            // PropertyChanged once.
            if (downloaded != value)
            {
                downloaded = value;
                OnPropertyChanged("Downloaded");
            }
        }
    }
    public int Percentage { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The null-conditional call skips the event when no handler is attached.
    /// </summary>
    protected void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

}
