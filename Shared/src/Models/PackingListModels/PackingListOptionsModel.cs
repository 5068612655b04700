/*
 * Carries a packing-list page's layout, list view, page id, two group collections and callback
 * actions together as one settable object. It holds no logic, and every member stays null until a
 * caller assigns it.
 */
using System;
using Shared.Models.PackingListModels;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Shared.Models.PackingListModels
{
    public class PackingListOptionsModel
    {
        public AbsoluteLayout AbsoluteLayout { get; set; }
        public ListView GroupedListView { get; set; }
        public string PageId { get; set; }
        public ObservableCollection<PackingItemGroup> ExpandedGroups { get; set; }
        public ObservableCollection<PackingItemGroup> AllGroups { get; set; }
        public Action AddGroupAction { get; set; }
        public Action<string> AddItemAction { get; set; }
        public Action UpdateListContentAction { get; set; }
        public Action GeneratePdfAction { get; set; }
    }
}
