/*
 * Describes one menu entry: its id, name, icon, whether it shows, an action and a badge. The badge
 * text is the value set on the item when that value is non-empty. Otherwise it comes from
 * MainPageMenuService, looked up by MainPageMenuID.
 */
using System;
using System.ComponentModel;

using Xamarin.Forms;

using Shared.Enums;
using Shared.Services;

namespace Shared.Models
{
    public class BannerMenuModel : INotifyPropertyChanged
    {
        #region #region Private Variables

        private Action _menuItemAction;

        #endregion #region Private Variables

        #region Public Properties

        public MainPageMenuEnum MainPageMenuID { get; set; }

        public string Name { get; set; }

        public FontImageSource Icon { get; set; }

        public bool ShowForCurrentApp { get; set; }

        public string BadgeText
        {
            get
            {
                // Any value other than the empty string wins, so assigning null makes this return
                // null instead of the service text, and assigning "" brings the fallback back.
                if (_BadgeText != string.Empty)
                    return _BadgeText;

                return MainPageMenuService.GetMenuBadgeText(MainPageMenuID);

            }

            set
            {
                _BadgeText = value;
                OnPropertyChanged(nameof(BadgeText));
            }
        }

        public Action MenuItemAction
        {
            get { return _menuItemAction; }
            set { _menuItemAction = value; }
        }


        #endregion Public Properties

        #region Implement INPC

        #region Event Definition
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;


        #endregion Implement INPC

        #region All Other Methods Here

        /// <summary>
        /// This backing value is public and has no notification, so writing it directly skips
        /// PropertyChanged. Only the BadgeText setter announces a change.
        /// </summary>
        public string _BadgeText { get; set; } = string.Empty;


        #endregion All Other Methods Here
    }
}
