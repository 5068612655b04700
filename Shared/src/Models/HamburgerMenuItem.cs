/*
 * Describes one menu entry: its id, text, icon, visibility, badge text and action. Only
 * visibility, action and badge raise change notifications. IsMenuItemNew reads or writes whether
 * the entry was visited, stored in MainPageMenuService under MainPageMenuID.
 */
using Shared.Enums;
using Shared.Services;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Shared.Models
{
    public class HamburgerMenuItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Key for the visited flag, so two items with the same id share that flag.
        /// </summary>
        public MainPageMenuEnum MainPageMenuID { get; set; }
        public string MenuItemText { get; set; }
        public FontImageSource MenuItemIcon { get; set; }

        private bool _menuItemIsVisable = true;
        public bool MenuItemIsVisable
        {
            get
            {
                return _menuItemIsVisable;
            }
            set
            {
                _menuItemIsVisable = value;
                OnPropertyChanged();
            }
        }
        private System.Action _menuAction;
        public System.Action MenuAction
        {
            get
            {
                return _menuAction;
            }
            set
            {
                _menuAction = value;
                OnPropertyChanged();
            }
        }

        private string _menuItemBadgeText;
        public string MenuItemBadgeText
        {
            get
            {
                return _menuItemBadgeText;
            }
            set
            {
                _menuItemBadgeText = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passing a value writes the state and returns false; passing nothing reads it.
        /// IsMenuItemNew(false) records the item as visited, after which IsMenuItemNew() returns
        /// false. IsMenuItemNew(true) clears the visited flag, so the next read returns true.
        /// </summary>
        public bool IsMenuItemNew(bool? isNew = null)
        {
            if (isNew.HasValue)
            {
                // The service stores "visited", which is the inverse of "new".
                MainPageMenuService.SetAlreadyVisited(MainPageMenuID, !isNew.Value);
                return false;
            }
            else
            {
                return !MainPageMenuService.GetAlreadyVisited(MainPageMenuID);
            }
        }
    }
}
