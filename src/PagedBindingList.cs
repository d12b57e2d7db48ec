/*
 * Shows a long list one page at a time. The full data sits in originalList, currentList holds all
 * of it or a searched subset, and this list itself holds only the current page's slice. Changing
 * page, page size or search refills that slice through UpdateItems, which then raises PageChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace _MELNERIA_DOWNLOADER
{
    public class PagedBindingList<T> : BindingList<T> where T : INotifyPropertyChanged
    {
        /// <summary>
        /// Full data set; the constructor replaces this initial instance with one built from the
        /// given list.
        /// </summary>
        public  BindingList<T> originalList = new BindingList<T>();
        /// <summary>
        /// Copy of originalList, whole or filtered by Search, that pages are cut from.
        /// </summary>
        public List<T> currentList;
        private int pageSize;
        private int currentPage;

        public event EventHandler PageChanged;

        public PagedBindingList(List<T> list, int pageSize)
        {
            originalList = new BindingList<T>(list);
            currentList = originalList.ToList();
            this.pageSize = pageSize;
            this.currentPage = 1;
            // Keeps the page in step when items are added to or removed from the full list.
            originalList.ListChanged += OriginalList_ListChanged;
            UpdateItems();
        }

        private void OriginalList_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Taking every item here drops any filter set by Search.
            currentList = originalList.ToList();
            UpdateItems(); // Update items to reflect changes in the original list
        }
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            T item = (T)sender;
            int index = originalList.IndexOf(item);
            if (index >= 0)
            {
                originalList[index] = item; // Update the original list to reflect the changes in the item
            }
        }
        public int PageSize
        {
            get => pageSize;
            set
            {
                if (pageSize != value)
                {
                    pageSize = value;
                    UpdateItems();
                }
            }
        }

        public int CurrentPage
        {
            get => currentPage;
            set
            {
                if (currentPage != value)
                {
                    currentPage = value;
                    UpdateItems();
                }
            }
        }

        /// <summary>
        /// Rounds up so a partial last page counts, e.g. 25 items with page size 10 gives (25 + 9)
        /// / 10 = 3.
        /// </summary>
        public int TotalPages => (currentList.Count + pageSize - 1) / pageSize;
        public int TotalItems => currentList.Count;
        private void UpdateItems()
        {
            this.ClearItems();
            // Page 3 with page size 10 skips 20 items and takes up to the next 10; a page past the
            // end gives an empty page.
            foreach (var item in currentList.Skip((currentPage - 1) * pageSize).Take(pageSize).ToList())
            {
                this.Add(item);
            }
            OnPageChanged(EventArgs.Empty);
        }

        protected virtual void OnPageChanged(EventArgs e)
        {
            PageChanged?.Invoke(this, e);
        }

        public void NextPage()
        {
            if (currentPage < TotalPages)
            {
                // Goes through the property so its setter refills the page.
                CurrentPage++;
            }
        }

        public void PreviousPage()
        {
            if (currentPage > 1)
            {
                CurrentPage--;
            }
        }

        public void Search(Func<T, bool> predicate)
        {
            currentList = originalList.Where(predicate).ToList();
            // Sets the field directly so the page is refilled once, by the next line.
            currentPage = 1;
            UpdateItems();
        }

        public void ClearSearch()
        {
            currentList = originalList.ToList();
            currentPage = 1;
            UpdateItems();
        }

        public new bool Remove(T item)
        {
            bool removed = base.Remove(item);
            if (removed)
            {
                // Removing from originalList raises its ListChanged, which rebuilds currentList
                // and the current page.
                originalList.Remove(item);
            }
            return removed;
        }
    }
}
