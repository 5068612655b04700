/*
 * Wraps one group name for a pick list. Selected starts true and raises PropertyChanged on every
 * set, even when the value is unchanged, while GroupName raises no notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Shared.Models.PackingListModels
{
    public class PreFillListItemsModel : INotifyPropertyChanged
    {
        bool selected = true;
        public bool Selected
        {
            get { return selected; }
            set { selected = value; OnPropertyChanged(nameof(Selected)); }
        }

        public string GroupName { get; set; }

        public PreFillListItemsModel() { }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
