/*
 * Represents one packing-list entry bound to the UI. Its names and callbacks are plain properties,
 * but its checked state lives in PackingListService under a key built from page, group and item
 * name. Setting ItemName or IsChecked raises PropertyChanged so that bound views refresh.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Shared.Models.PackingListModels.ViewCells;
using Xamarin.Forms;

namespace Shared.Models.PackingListModels
{
    public class PackingItem : INotifyPropertyChanged
    {
        String _item;

        public PackingItem(string pageId)
        {
            PageId = pageId;
            // Despite its name, the command only flips IsChecked, which stores the new value and
            // raises the change.
            MakePicFullScreenCommand = new Command(() =>
            {
                IsChecked = !IsChecked;
            });
        }

        public ItemTypeEnum ItemType { get; set; }
        public Action UpdateListContent { get; set; }
        public Action<object, EventArgs> AddItem { get; set; }
        public Action<object, EventArgs> DeleteItem { get; set; }
        public Action<object, EventArgs> EditItemName { get; set; }
        public string Name { get; set; }
        public string Group { get; set; }
        public string Description { get; set; }
        public string Icon { get; set; }

        public string ItemName
        {
            get { return this._item; }
            set
            {
                this._item = value;
                OnPropertyChanged("ItemName");
            }
        }

        /// <summary>
        /// The key is plain concatenation with no separator: page "p1", group "Bags" and name
        /// "Socks" give "p1BagsSocks". Changing Group or ItemName changes this key, so IsChecked
        /// then reads a different stored value.
        /// </summary>
        public string ItemId
        {
            get
            {
                return PageId + Group + ItemName;
            }
        }

        public string GroupId
        {
            get
            {
                return PageId + Group;
            }
        }

        /// <summary>
        /// Nothing is cached here; every read asks PackingListService for the value stored under
        /// the current ItemId.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return PackingListService.GetPackingItemCheckedValue(this.ItemId);
            }
            set
            {
                PackingListService.SetPackingItemCheckedValue(this.ItemId, value);
                OnPropertyChanged("IsChecked");
            }
        }



        public Command MakePicFullScreenCommand { get; }
        public string PageId { get; }

        /// <summary>
        /// CallerMemberName fills in the name when no argument is given; the setters pass it
        /// explicitly.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
