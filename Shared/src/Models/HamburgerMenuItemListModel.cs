/*
 * A group of menu items with a heading. The class is itself a list of items and also has a
 * separate HambergerMenuItems list; the two are independent. Only Heading and HambergerMenuItems
 * raise PropertyChanged, not Add or Remove on the list itself.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Shared.Models
{
    public class HamburgerMenuItemListModel : List<HamburgerMenuItem>, INotifyPropertyChanged
    {
        private string heading;
        public string Heading
        {
            get
            {
                return heading;
            }
            set
            {
                heading = value;
                OnPropertyChanged();
            }
        }

        private List<HamburgerMenuItem> hambergerMenuItems;
        public List<HamburgerMenuItem> HambergerMenuItems
        {
            get
            {
                return hambergerMenuItems;
            }
            set
            {
                // Replacing the whole list notifies listeners; changing items inside it does not.
                hambergerMenuItems = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
