/*
 * Serves as both a list section's item collection and its header model. The group's expanded state
 * is stored in PackingListService under GroupId. ToggleHeader flips that state and then asks the
 * owner, through UpdateListContent, to rebuild the list. StateIcon and GroupNameWithItemCount are
 * computed on each read, and only the Expanded setter raises change notifications for them.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Shared.Models.PackingListModels.ViewCells;
using Xamarin.Forms;

namespace Shared.Models.PackingListModels
{
    public class PackingItemGroup : ObservableCollection<PackingItem>, INotifyPropertyChanged
    {

        public PackingItemGroup(string pageId, string groupName, string shortName = "")
        {
            PageId = pageId;
            GroupName = groupName;
            ShortName = shortName;
            // If UpdateListContent is unset, a tap does nothing, so Expanded is never flipped
            // without a refresh.
            ToggleHeader = new Command(() =>
            {
                if (UpdateListContent != null)
                {
                    Expanded = !Expanded;
                    UpdateListContent();
                }

            });
        }
        public GroupTypeEnum GroupType { get; set; }

        public Command ToggleHeader { get; }

        public Action UpdateListContent { get; set; }

        public Action AddGroup { get; set; }

        public Action<object, EventArgs> DeleteGroup_Clicked { get; set; }
        public Action<object, EventArgs> EditGroupName_Clicked { get; set; }

        /// <summary>
        /// Uses the same scheme as PackingItem.GroupId: page "p1" and group "Bags" give "p1Bags".
        /// An item and its group therefore share a key when the item's Group equals GroupName.
        /// </summary>
        public string GroupId
        {
            get
            {
                return PageId + GroupName;
            }
        }

        public string PageId { get; }

        public string GroupName { get; set; }
        /// <summary>
        /// ItemCount is assigned separately from the collection's Count, so the label shows
        /// whatever the owner last set, such as "Bags (4)".
        /// </summary>
        public string GroupNameWithItemCount
        {
            get
            {
                return $"{GroupName} ({ItemCount})";
            }
        }

        public string ShortName { get; set; }

        public ImageSource StateIcon
        {
            get
            {
                if (this.Expanded == false)
                {
                    // A missing resource key, or a resource of another type, throws here.
                    return (FontImageSource)Application.Current.Resources["ChevronDownCircleW"];

                }
                else
                    return (FontImageSource)Application.Current.Resources["ChevronUpCircleW"];
            }
        }

        public int ItemCount { get; set; }

        public bool Expanded
        {
            get
            {
                return PackingListService.GetGroupExpandedValue(GroupId);
            }
            set
            {
                PackingListService.SetGroupExpandedValue(GroupId, value);
                OnPropertyChanged(nameof(Expanded));
                OnPropertyChanged(nameof(StateIcon));
            }
        }

        /// <summary>
        /// Because the class restates INotifyPropertyChanged, listeners that subscribe through the
        /// interface attach to this event, which only OnPropertyChanged(string) below raises.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
