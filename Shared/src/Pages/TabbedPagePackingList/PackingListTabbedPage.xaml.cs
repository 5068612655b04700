/*
 * Builds a packing list page with tabs shown at the bottom, and supplies template selectors that
 * pick list cells by each entry's type. The constructor marks the packing list menu entry as
 * visited. It then adds the essentials tab in every case, and adds the travel and parks tabs
 * depending on the app's countdown mode. All tabs share one settings model. When the page is
 * constructed with a non-empty name, its first appearance inserts a main flyout page beneath the
 * root of the navigation stack.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using Shared.Services;
using System.Linq;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Pages.MainPage;
using Shared.Models.PackingListModels.ViewCells;
using Shared.Models;

namespace Shared.Pages.TabbedPagePackingList
{
    /// <summary>
    /// Entries typed as Group get the group cell; anything else, including an item that is null or
    /// not a group, falls back to the add-group cell.
    /// </summary>
    class GroupDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate groupViewCell;
        readonly DataTemplate addGroupViewCell;

        public GroupDataTemplateSelector()
        {
            groupViewCell = new DataTemplate(typeof(GroupViewCell));
            addGroupViewCell = new DataTemplate(typeof(AddGroupViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var selectedItem = item as Models.PackingListModels.PackingItemGroup;
            if (selectedItem != null)
            {
                if (selectedItem.GroupType == GroupTypeEnum.Group)
                    return groupViewCell;
                else if (selectedItem.GroupType == GroupTypeEnum.AddGroup)
                    return addGroupViewCell;
            }

            return addGroupViewCell;
        }
    }

    class ItemDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate itemViewCell;
        readonly DataTemplate addItemViewCell;

        public ItemDataTemplateSelector()
        {
            itemViewCell = new DataTemplate(typeof(ItemViewCell));
            addItemViewCell = new DataTemplate(typeof(AddItemViewCell));
        }

        /// <summary>
        /// An item type other than Item or AddItem falls back to the regular item cell, not the add
        /// cell.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var selectedItem = item as Models.PackingListModels.PackingItem;
            if (selectedItem.ItemType == ItemTypeEnum.Item)
                return itemViewCell;
            else if (selectedItem.ItemType == ItemTypeEnum.AddItem)
                return addItemViewCell;

            return itemViewCell;
        }
    }

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PackingListTabbedPage : Xamarin.Forms.TabbedPage
    {
        /// <summary>
        /// Holds the name only until an OnAppearing that can use it, then is cleared so the stack
        /// insert happens once.
        /// </summary>
        string RenderNotificationName = "";

        public PackingListTabbedPage(string renderNotificationName = "")
        {
            RenderNotificationName = renderNotificationName;
            On<Android>().SetToolbarPlacement(ToolbarPlacement.Bottom);

            InitializeComponent();

            MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.PackingList, true);

            // This one instance is shared by every tab added below.
            AppSettingsModel appSettingsModel = new AppSettingsModel();

            Children.Add(new EssentialsPackingListPage(appSettingsModel));

            // For example, a Christmas countdown keeps the travel tab but drops the parks tab,
            // while a birthday countdown leaves only essentials.
            if (!AppSettings.IsBirthdayCountdown)
                Children.Add(new TravelPackingListPage(appSettingsModel));

            if (!AppSettings.IsChristmasOrBirthdayCountdown)
                Children.Add(new ParksPackingListPage(appSettingsModel));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (!string.IsNullOrWhiteSpace(RenderNotificationName) && Navigation.NavigationStack.FirstOrDefault() != null)
            {
                var navigationDispatcher = new NavigationDispatcher(Navigation);
                // The root is read before inserting, so the flyout becomes the new bottom of the
                // stack.
                navigationDispatcher.InsertPageBefore(new MainPageFlyout(""), Navigation.NavigationStack.First());
                RenderNotificationName = "";
            }
        }

    }
}
