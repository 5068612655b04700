/*
 * Shows one packing list as a grouped, collapsible list and handles adding, editing, deleting and
 * exporting its contents. AllGroups holds the group headers loaded from PackingListService under
 * this page's id, and UpdateListContent rebuilds ExpandedGroups from it after every change, adding
 * item rows and an "Add Item" row only for expanded groups. Each change goes through a popup drawn
 * on the page's AbsoluteLayout, is stored through PackingListService, and then triggers a rebuild.
 * Outside the full app, adds and predefined-item edits spend credits; with no credits left, the
 * page shows a purchase overlay whose watch-ad buttons add 3 credits and replay the blocked
 * action. PDF export is gated separately by an unlock flag, by the storage-write permission and by
 * a settings popup.
 */
using Microsoft.AppCenter.Analytics;
using Shared.CustomControls;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.Models.PackingListModels;
using Shared.PopUpServiceFolder;
using Shared.Services;
using ViewCells = Shared.Models.PackingListModels.ViewCells;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages.TabbedPagePackingList
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EssentialsPackingListPage : ContentPage
    {
        /// <summary>
        /// The class name is used as a storage key prefix: groups are fetched by PageId, and items
        /// by PageId plus the group name, so a group "Toiletries" reads items under
        /// "EssentialsPackingListPageToiletries".
        /// </summary>
        private static string PageId = typeof(EssentialsPackingListPage).Name;

        /// <summary>
        /// Shared rewarded-ad service: ShowPurchasePopUp initializes it for a reward type, and
        /// ShowRewardedAd polls its IsLoaded before starting the video.
        /// </summary>
        IRewardedAd rewardedAd;
        /// <summary>
        /// Also the page's BindingContext; credit additions and removals are written through this
        /// model rather than through AppSettings directly.
        /// </summary>
        private AppSettingsModel AppSettingsModel { get; set; }

        /// <summary>
        /// Arguments of the last AddItem_Clicked call, kept so that after a rewarded ad
        /// btnWatchAdsPackingItem_Clicked can replay the same add with the same group preselected.
        /// </summary>
        object tempSender;
        EventArgs tempEventArgs;

        /// <summary>
        /// A null model is replaced with a new one, so AppSettingsModel is never null after
        /// construction.
        /// </summary>
        public EssentialsPackingListPage(AppSettingsModel appSettingsModel = null)
        {
            InitializeComponent();

            // special countdown customization for packing list page
            if (AppSettings.IsChristmasOrBirthdayCountdown)
            {
                // Both the page title and the header text are replaced, and only for these
                // countdown types.
                Title = "Wish List";
                headerLabel.Text = "Wish List";
            }

            // GlobalInstance makes DependencyService hand back one shared instance rather than
            // creating a new one per call.
            var seriveInitializer = DependencyService.Get<IRewardedAd>(DependencyFetchTarget.GlobalInstance);
            rewardedAd = seriveInitializer;

            AppSettingsModel = appSettingsModel ?? new AppSettingsModel();
            BindingContext = AppSettingsModel;
        }

        /// <summary>
        /// In-memory source of group order and Expanded flags. OnAppearing recreates it, so
        /// expanded state resets each time the page appears. HeaderTapped relies on ExpandedGroups
        /// having one entry per AllGroups entry, in the same order.
        /// </summary>
        ObservableCollection<PackingItemGroup> AllGroups;

        /// <summary>
        /// Leaving the page removes any popup still on screen, so none is left over when the page
        /// is shown again.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ClosePopUpIfOpen();
        }

        /// <summary>
        /// Rebuilds the group list from storage on every appearance, so changes made on other pages
        /// show up here.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            AllGroups = new ObservableCollection<PackingItemGroup>();

            // The predefined fill runs only while the flag is false, and the flag is set right
            // afterwards so later appearances skip it.
            if (!PackingListService.ListPrepopulationCompleted)
            {
                PackingListService.SetAllListsToPredefined();
                PackingListService.ListPrepopulationCompleted = true;
            }

            foreach (string groupName in PackingListService.GetPackingGroups(PageId))
            {
                AllGroups.Add(new PackingItemGroup(PageId, groupName));
            }

            // The list is built before the awaited popup below, so it is already visible behind
            // the popup.
            UpdateListContent();

            // update the new badge on the print pdf button
            PrintButtonNewBadge.BadgeText = PdfSettings.PdfNewBadgeText;

            // The feature popup appears at most once: the flag is set only after the user
            // dismisses it, and it is skipped for the Christmas/birthday countdowns.
            if (!PdfSettings.UserHasUsedPrintPdf && !PdfSettings.UserHasUsedPrintPdf && !AppSettings.IsChristmasOrBirthdayCountdown)
            {
                await PopUpService.NewFeatureCancel(Content as AbsoluteLayout, "Packing Lists Are Now Printable!");
                Analytics.TrackEvent("Printable Packing List PopUp");
                PdfSettings.UserHasUsedPrintPdf = true;
            }

            // header label first time user animation
            await headerLabel.FadeTo(0, 0);
            // Because the popup above is awaited, this fade from hidden to fully visible over 2000
            // ms starts only after the popup is closed.
            await headerLabel.FadeTo(1, 2000, Easing.CubicOut);
        }

        /// <summary>
        /// Finds the popup by the ClassId equal to PopUpService's type name and removes it, then
        /// lets PopUpService put default results on whatever it is still waiting on. Assumes
        /// Content is an AbsoluteLayout.
        /// </summary>
        private void ClosePopUpIfOpen()
        {
            View foundPopUp = (Content as AbsoluteLayout).Children.Where(w => w.ClassId == typeof(PopUpService).Name).FirstOrDefault();
            if (foundPopUp != null)
            {
                (Content as AbsoluteLayout).Children.Remove(foundPopUp);
            }
            // This call runs whether or not a popup view was found.
            PopUpService.SetDefaultResultsFrorAllTCS();
        }

        /// <summary>
        /// Display collection bound to the ListView. A new instance is made on every rebuild, so a
        /// reference captured earlier, such as the one in the list-options model, keeps pointing at
        /// the previous collection.
        /// </summary>
        ObservableCollection<PackingItemGroup> ExpandedGroups = new ObservableCollection<PackingItemGroup>();
        /// <summary>
        /// Example: two groups, the first expanded with 3 stored items and the second collapsed.
        /// The first display group gets 3 item rows plus the Add Item row (4 entries, ItemCount 3).
        /// The second gets no rows, but its ItemCount still comes from storage.
        /// </summary>
        private void UpdateListContent()
        {
            ExpandedGroups = new ObservableCollection<PackingItemGroup>();

            foreach (var packingItemGroup in AllGroups)
            {
                // A fresh copy is built for display instead of reusing the AllGroups entry, so its
                // rows and event handlers start empty on each rebuild. The copy takes the
                // AllGroups entry's page id, group name and short name but not its Expanded flag.
                var newTestPackingItemGroup = new PackingItemGroup(packingItemGroup.PageId, packingItemGroup.GroupName, packingItemGroup.ShortName)
                {
                    GroupType = ViewCells.GroupTypeEnum.Group
                };
                newTestPackingItemGroup.DeleteGroup_Clicked += DeleteGroup_Clicked;
                newTestPackingItemGroup.EditGroupName_Clicked += EditGroupName_Clicked;
                // Lets a group cell ask the page to rebuild the whole list.
                newTestPackingItemGroup.UpdateListContent += UpdateListContent;

                // get all items for each group
                var items = PackingListService.GetPackingItems(PageId + packingItemGroup.GroupName);
                // Set even when the group is collapsed, so a collapsed header can still report how
                // many items it holds.
                newTestPackingItemGroup.ItemCount = items.Count;
                // Only expanded groups get child rows; a collapsed group stays an empty header in
                // the ListView.
                if (packingItemGroup.Expanded)
                {
                    foreach (var item in items)
                    {
                        var newPackingItem = new PackingItem(PageId)
                        {
                            ItemName = item,
                            Group = packingItemGroup.GroupName,
                        };
                        // Each item row routes its delete and edit requests back to this page's
                        // handlers.
                        newPackingItem.DeleteItem += DeleteItem;
                        newPackingItem.EditItemName += EditItemName;
                        newPackingItem.ItemType = ViewCells.ItemTypeEnum.Item;
                        newTestPackingItemGroup.Add(newPackingItem);
                    }

                    // add the add Item button to the group
                    PackingItem addItemButton = new PackingItem(PageId)
                    {
                        ItemName = "Add Item",
                        Group = packingItemGroup.GroupName,
                    };
                    // The Add Item row is appended last, after every item row, so the last entry
                    // of an expanded group is always this button.
                    addItemButton.AddItem += AddItem_Clicked;
                    addItemButton.ItemType = ViewCells.ItemTypeEnum.AddItem;
                    newTestPackingItemGroup.Add(addItemButton);
                }

                ExpandedGroups.Add(newTestPackingItemGroup);
            }

            // The whole source is swapped rather than updated in place, so the ListView redraws
            // from the new collection.
            GroupedListView.ItemsSource = ExpandedGroups;
        }

        #region Add New Item
        /// <summary>
        /// Reached from an Add Item row, and again from btnWatchAdsPackingItem_Clicked with the
        /// saved sender and arguments. A sender whose CommandParameter is a PackingItem preselects
        /// that item's group; a null sender opens the add popup with no group preselected.
        /// </summary>
        public void AddItem_Clicked(object sender, EventArgs e)
        {
            tempSender = sender;
            tempEventArgs = e;

            PackingItem packingItem = null;
            if (tempSender != null)
            {
                packingItem = (sender as Button).CommandParameter as PackingItem;
            }

            if (packingItem != null)
            {
                AddItem(packingItem.Group);
            }
            else
            {
                AddItem();
            }
        }

        /// <summary>
        /// Gate example: outside the full app, 0 credits opens the purchase overlay and stops here.
        /// With 1 credit the add goes ahead and leaves 0, so the next add is blocked. A null
        /// groupName leaves the group picker without a preselection.
        /// </summary>
        private async void AddItem(string groupName = null)
        {
            if (!AppSettings.FullApp && AppSettings.RewardedAdPackingListCredits <= 0)
            {
                if (AppSettings.AdsEnabled)
                {
                    spanPurchaseText.Text = "This feature is available with the premium version of the app or you can watch a short ad to get 3 packing list credits. To see what is included with the premium version tap ";
                    // Shows the item-specific ad button, whose handler replays this add after a
                    // reward.
                    btnWatchAdsPackingItem.IsVisible = true;
                    txtOr.IsVisible = true;
                }
                else
                {
                    spanPurchaseText.Text = "This feature is available with the premium version of the app. To see what is included with the premium version tap ";
                }
                ShowPurchasePopUp(AdRewardedTypeEnum.PackingListCredits);
                return;
            }

            // small delay so that button animation has a chance to complete
            await Task.Delay(50);

            // The picker offers every group currently in AllGroups, in order.
            var groupNameList = AllGroups.Select(ag => ag.GroupName).ToList();
            var result = await PopUpService.AddItemToGroupEntryOkCancel(Content as AbsoluteLayout, groupNameList, "Select A Group", groupName, "Enter Item Name", "", "Item Name", "Add Packing List Item", "Cancel");

            // A null result means the user cancelled the popup; nothing is stored and no credit is
            // spent.
            if (result == null)
            {
                return;
            }

            // Trimming happens before the blank and duplicate checks, so "  Socks " is stored as
            // "Socks" and an all-space name counts as blank.
            result.AddedItemName = result.AddedItemName?.Trim();
            if (string.IsNullOrWhiteSpace(result.AddedItemName))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", $"The item was not added because the item name was blank.", "Close");
                return;
            }

            // The group is matched by exact name against AllGroups, which is also where the
            // picker's choices came from.
            var currentPackingItemGroup = AllGroups.Where(w => w.GroupName == result.SelectedGroupName).FirstOrDefault();
            // The duplicate test ignores case and looks at both the stored items and the group's
            // in-memory rows, so adding "socks" to a group that holds "Socks" is rejected.
            if (PackingListService.GetPackingItems(currentPackingItemGroup.GroupId).Any(a => a.Equals(result.AddedItemName, StringComparison.InvariantCultureIgnoreCase)) || currentPackingItemGroup.Any(a => a.ItemName.Equals(result.AddedItemName, StringComparison.InvariantCultureIgnoreCase)))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", $"\"{result.AddedItemName}\" already exist on the list.", "Close");
                return;
            }

            PackingListService.AddPackingItem(currentPackingItemGroup.GroupId, result.AddedItemName);
            var applicationTrackData = new Dictionary<string, string>()
            {
                { currentPackingItemGroup.GroupId, result.AddedItemName},
            };

            // The analytics payload uses the group id as the key and the item name as the value.
            Analytics.TrackEvent("Packing List Item Added", applicationTrackData);

            // The credit is spent only after the item was stored, so cancelled, blank and
            // duplicate attempts cost nothing.
            if (!AppSettings.FullApp)
            {
                RemoveCreditAndUpdateLabel();
            }

            // The target group is expanded before the rebuild so the new item has a row to scroll
            // to.
            currentPackingItemGroup.Expanded = true;
            UpdateListContent();

            var currentGroup = ExpandedGroups.Where(w => w.GroupName == currentPackingItemGroup.GroupName).FirstOrDefault();
            // The last row of the group is the Add Item button, so scrolling to it brings the
            // bottom of the group, where the new item sits, into view.
            GroupedListView.ScrollTo(currentGroup[currentGroup.Count - 1], currentGroup, ScrollToPosition.MakeVisible, true);
        }

        /// <summary>
        /// Same credit gate as AddItem, but it shows the group-specific ad button so a reward leads
        /// back to AddGroup.
        /// </summary>
        private async void AddGroup()
        {
            if (!AppSettings.FullApp && AppSettings.RewardedAdPackingListCredits <= 0)
            {
                if (AppSettings.AdsEnabled)
                {
                    spanPurchaseText.Text = "This feature is available with the premium version of the app or you can watch a short ad to get 3 packing list credits. To see what is included with the premium version tap ";
                    btnWatchAdsPackingGroup.IsVisible = true;
                    txtOr.IsVisible = true;
                }
                else
                {
                    spanPurchaseText.Text = "This feature is available with the premium version of the app. To see what is included with the premium version tap ";
                }
                ShowPurchasePopUp(AdRewardedTypeEnum.PackingListCredits);
                return;
            }

            // small delay so that button animation has a chance to complete
            await Task.Delay(50);

            var result = await PopUpService.EntryOkCancel(Content as AbsoluteLayout, "Enter Group Name", "", "Group Name", "Add Packing List Group", "Cancel");

            if (result == null)
            {
                return;
            }

            // The name is trimmed before the checks, so a name made only of spaces is rejected as
            // blank.
            result = result?.Trim();
            if (string.IsNullOrWhiteSpace(result))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Group Added", $"The Group was not added because the group name was blank.", "Close");
                return;
            }

            // Group names must be unique ignoring case: "Snacks" is rejected when "snacks" already
            // exists.
            if (AllGroups.Any(w => w.GroupName.Equals(result, StringComparison.InvariantCultureIgnoreCase)))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Group Added", $"\"{result}\" group already exist.", "Close");
                return;
            }

            // The group is stored under this page's id, the same key OnAppearing reads groups
            // from.
            PackingListService.AddPackingGroup(PageId, result);
            var applicationTrackData = new Dictionary<string, string>()
            {
                { "PageId + AddedGroupName", $"{PageId} {result}" },
            };

            Analytics.TrackEvent("Packing List Group Added", applicationTrackData);
            // The new group is appended at the end of AllGroups, so after the rebuild it is the
            // last display group.
            AllGroups.Add(new PackingItemGroup(PageId, result));

            if (!AppSettings.FullApp)
            {
                RemoveCreditAndUpdateLabel();
            }

            UpdateListContent();
            // The count check keeps the scroll from indexing an empty group: a group that is not
            // expanded has no rows, and element [0] would not exist.
            if (ExpandedGroups[ExpandedGroups.Count - 1].Count > 0)
                GroupedListView.ScrollTo(ExpandedGroups[ExpandedGroups.Count - 1][0], ExpandedGroups[ExpandedGroups.Count - 1], ScrollToPosition.Start, true);
        }

        #endregion Add New Item

        #region Delete Items
        /// <summary>
        /// The sender is cast to Button, and its CommandParameter must carry the PackingItem of the
        /// row. The item is deleted only after the user confirms, and then the list is rebuilt.
        /// </summary>
        private async void DeleteItem(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var itemToDelete = button.CommandParameter as PackingItem;

            if (await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Delete Packing Item?", $"Are you sure you want to delete \n\n \"{itemToDelete.ItemName}\"", "Delete", "Cancel", Xamarin.Forms.StackOrientation.Horizontal))
            {
                PackingListService.DeletePackingItem(itemToDelete);
                UpdateListContent();
            }
        }

        /// <summary>
        /// The edit control is an ImageButton, unlike the delete control. Only predefined items are
        /// credit-gated: a user-added name matches no predefined entry, so it can be renamed
        /// without credits or the overlay.
        /// </summary>
        private async void EditItemName(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;
            var itemToEdit = button.CommandParameter as PackingItem;

            // see if this is a predefined item
            bool isPredefinedItem = false;
            // The predefined lists for this page are searched by exact, case-sensitive name; the
            // first hit ends the search.
            foreach (var predefinedPackingItems in PreDefinedPackingListItems.GetItems(PageId))
            {
                var foundItem = predefinedPackingItems.Where(p => p.ItemName == itemToEdit.ItemName).FirstOrDefault();
                if (foundItem != null)
                {
                    isPredefinedItem = true;
                    break;
                }
            }

            if (!AppSettings.FullApp && AppSettings.RewardedAdPackingListCredits <= 0 && isPredefinedItem)
            {
                if (AppSettings.AdsEnabled)
                {
                    spanPurchaseText.Text = "This feature is available with the premium version of the app or you can watch a short ad to get 3 packing list credits. To see what is included with the premium version tap ";
                    btnWatchAdsEditPackingItem.IsVisible = true;
                    txtOr.IsVisible = true;
                }
                else
                {
                    spanPurchaseText.Text = "This feature is available with the premium version of the app. To see what is included with the premium version tap ";
                }
                ShowPurchasePopUp(AdRewardedTypeEnum.PackingListCredits);
                return;
            }

            var groupNameList = AllGroups.Select(ag => ag.GroupName).ToList();
            // The popup lets the user pick a group, with the item's current group preselected, and
            // returns the old name in ItemNameToEdit along with the new name.
            var result = await PopUpService.EditExistngItemNameEntryOkCancel(Content as AbsoluteLayout, groupNameList, "Select A Group", itemToEdit.Group, "Edit Item Name", "", itemToEdit.ItemName, "Submit Edit", "Cancel");
            if (result == null)
            {
                return;
            }

            // The new name is trimmed before the blank and duplicate checks, as in AddItem.
            result.EditedItemName = result.EditedItemName?.Trim();
            if (string.IsNullOrWhiteSpace(result.EditedItemName))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Edited", $"The item was not edited because the item name was blank.", "Close");
                return;
            }

            var currentPackingItemGroup = AllGroups.Where(w => w.GroupName == result.SelectedGroupName).FirstOrDefault();
            // Same case-insensitive duplicate test as AddItem, applied to the group chosen in the
            // popup. For example, renaming "socks" to "Socks" in the same group is rejected
            // because the existing entry matches.
            if (PackingListService.GetPackingItems(currentPackingItemGroup.GroupId).Any(a => a.Equals(result.EditedItemName, StringComparison.InvariantCultureIgnoreCase)) || currentPackingItemGroup.Any(a=>a.ItemName.Equals(result.EditedItemName, StringComparison.InvariantCultureIgnoreCase)))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", $"\"{result.EditedItemName}\" already exist on the list.", "Close");
                return;
            }

            // The old name from the popup result is passed along, so the service can find the
            // entry to rename within the chosen group's id.
            PackingListService.EditPackingItem(currentPackingItemGroup.GroupId, result.ItemNameToEdit, result.EditedItemName);
            var applicationTrackData = new Dictionary<string, string>()
            {
                { currentPackingItemGroup.GroupId, result.EditedItemName},
            };
            // Logged under the same event name that item adds use.
            Analytics.TrackEvent("Packing List Item Added", applicationTrackData);

            // A credit is charged only when the item being edited was predefined, matching the
            // gate above.
            if (!AppSettings.FullApp && isPredefinedItem)
            {
                RemoveCreditAndUpdateLabel();
            }

            currentPackingItemGroup.Expanded = true;
            UpdateListContent();
        }

        /// <summary>
        /// The group and AllGroups are handed to PackingListService, and the list is rebuilt once
        /// that call returns.
        /// </summary>
        private async void DeleteGroup_Clicked(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            var packingItemGroup = button.CommandParameter as PackingItemGroup;

            await PackingListService.DeleteGroupAndAllItems(Content as AbsoluteLayout, packingItemGroup, AllGroups, false);

            UpdateListContent();
        }

        /// <summary>
        /// Mirrors DeleteGroup_Clicked for renaming: the service receives the group and AllGroups,
        /// and the list is rebuilt afterwards.
        /// </summary>
        private async void EditGroupName_Clicked(object sender, EventArgs e)
        {
            ImageButton button = (ImageButton)sender;
            var packingItemGroup = button.CommandParameter as PackingItemGroup;

            await PackingListService.EditGroupNameAndAllItems(Content as AbsoluteLayout, packingItemGroup, AllGroups, false);

            UpdateListContent();
        }

        #endregion Delete Items

        /// <summary>
        /// The tapped header is a display copy, so its position in ExpandedGroups is used to find
        /// the matching AllGroups entry. Example: tapping the third header gives index 2, which
        /// flips AllGroups[2].Expanded before the rebuild.
        /// </summary>
        private void HeaderTapped(object sender, EventArgs args)
        {
            var button = (ImageButton)sender;
            var packingItemGroup = (button.CommandParameter as PackingItemGroup);

            var indexOfGroup = ExpandedGroups.IndexOf(packingItemGroup);
            AllGroups[indexOfGroup].Expanded = !AllGroups[indexOfGroup].Expanded;

            UpdateListContent();
        }

        #region Various Pages
        /// <summary>
        /// Bundles the page's layout, list, collections and callbacks so the options popup can add
        /// groups or items, rebuild the list or start PDF export through this page. AddItem is
        /// passed as an action, so it runs with its default null group.
        /// </summary>
        private async void ShowListOptions(object sender, EventArgs e)
        {
            var packingListOptionsModel = new PackingListOptionsModel()
            {
                AbsoluteLayout = Content as AbsoluteLayout,
                GroupedListView = GroupedListView,
                PageId = PageId,
                ExpandedGroups = ExpandedGroups,
                AllGroups = AllGroups,
                AddGroupAction = AddGroup,
                AddItemAction = AddItem,
                UpdateListContentAction = UpdateListContent,
                GeneratePdfAction = GetUserSettingsForPdf
            };
            await PackingListService.ShowPackingListOptions(packingListOptionsModel);
        }

        /// <summary>
        /// Initializing the ad here lets it load while the user reads the overlay. The localized
        /// price is fetched before the overlay fades in from transparent over 300 ms. Because the
        /// method is async void, callers return immediately.
        /// </summary>
        private async void ShowPurchasePopUp(AdRewardedTypeEnum adType)
        {
            if (adType != AdRewardedTypeEnum.None)
            {
                rewardedAd.InitializeRewardVideo(adType);
            }

            PurchaseService purchaseService = new PurchaseService();
            await purchaseService.GetProductDetails();
            btnPurchase.Text = "Purchase Premium Version For " + AppSettings.ProductIdLocalizedPrice;

            await PurchaseOverlayLayout.FadeTo(0, 0);
            PurchaseOverlayLayout.IsVisible = true;
            await PurchaseOverlayLayout.FadeTo(1, 300);
        }

        /// <summary>
        /// For one countdown type, the user must confirm before purchasing. Declining produces a
        /// result with Purchased false and a "Purchase Canceled!" message. Only a successful
        /// purchase fades the overlay out first, but both paths close it and show the result
        /// dialog.
        /// </summary>
        private async void BtnPurchase_Clicked(object sender, EventArgs e)
        {
            bool continueToPurchase = true;
            if (AppSettings.IsDisneyOrDisneylandCountdown)
            {
                continueToPurchase = await PopUpService.ConfirmDLOrWDWOnly(Content as AbsoluteLayout);
            }
            PurchaseResultsModel purchaseResults = new PurchaseResultsModel();

            if (continueToPurchase)
            {
                PurchaseService ps = new PurchaseService();
                purchaseResults = await ps.PurchaseApplication(activityIndicator, "Packing List");
            }
            else
            {
                purchaseResults.Purchased = false;
                purchaseResults.ResponseDialogMessage = "Purchase Canceled!";
            }

            if (purchaseResults.Purchased)
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);
                ClosePurchasePopUp();
            }
            else
            {
                ClosePurchasePopUp();
            }
            await PopUpService.GeneralOk(Content as AbsoluteLayout, purchaseResults.ResponseDialogTitle, purchaseResults.ResponseDialogMessage, "OK");
        }

        /// <summary>
        /// The button handler and BtnNoThankYou_Tapped below do the same thing: fade out, then
        /// reset the overlay.
        /// </summary>
        private async void BtnNoThankYou_Clicked(object sender, EventArgs e)
        {
            await PurchaseOverlayLayout.FadeTo(0, 300);
            ClosePurchasePopUp();
        }

        private void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            NavigationDispatcher PageNavigationDispatcher = new NavigationDispatcher(this.Navigation);
            PageNavigationDispatcher.PushAsync(new PremiumDescriptionPage());
        }

        /// <summary>
        /// On a found purchase the overlay closes with a confirmation. Otherwise the user can
        /// choose to send an email to the developer.
        /// </summary>
        private async void CheckForPreviousPurchase(object sender, EventArgs e)
        {
            PurchaseService ps = new PurchaseService();
            var result = await ps.WasItemPurchased();
            if (result)
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);
                ClosePurchasePopUp();
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Confirmed!", "Your purchase has been reinstated.", "OK");
            }
            else
            {
                var wouldLikeToContactDeveloper = await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Purchase Not Found!", "We could not find your previous purchase would you like to contact the developer?", "Contact Developer", "No Thank You");
                if (wouldLikeToContactDeveloper)
                {
                    await EmailService.SendContactDeveloperEmail();
                }
            }
        }

        public void ShowHideActivityIndicator(bool showHide)
        {
            activityIndicator.IsVisible = showHide;
            activityIndicator.IsRunning = showHide;
        }

        /// <summary>
        /// Polls IsLoaded every 500 ms with the spinner showing. Example: if the ad loads during
        /// the 4th wait, count is 4, so the video starts and its result, whether a reward was
        /// earned, is returned. If count reaches 60, the method returns false without starting the
        /// video.
        /// </summary>
        public async Task<bool> ShowRewardedAd()
        {
            ShowHideActivityIndicator(true);
            int timeoutLimit = 60; // 30 seconds to load ad
            int count = 0;
            while (!rewardedAd.IsLoaded && count <= timeoutLimit)
            {
                await Task.Delay(500);
                count++;
            }
            ShowHideActivityIndicator(false);

            if (count >= timeoutLimit)
            {
                return false;
            }
            else
            {
                return await rewardedAd.StartRewardedVideoAd();
            }
        }

        /// <summary>
        /// Hides every watch-ad button and the "or" text, so the next overlay shows only the button
        /// its caller turns back on. The overlay is hidden at once; callers that want a fade run it
        /// before this call.
        /// </summary>
        private void ClosePurchasePopUp()
        {
            txtOr.IsVisible = false;
            btnWatchAdsPackingItem.IsVisible = false;
            btnWatchAdsPackingGroup.IsVisible = false;
            btnWatchAdsAddCredits.IsVisible = false;
            btnWatchAdsEditPackingItem.IsVisible = false;
            btnWatchAdsPdfUnlock.IsVisible = false;
            PurchaseOverlayLayout.IsVisible = false;
        }

        private async void BtnNoThankYou_Tapped(object sender, EventArgs e)
        {
            await PurchaseOverlayLayout.FadeTo(0, 300);
            ClosePurchasePopUp();
        }

        /// <summary>
        /// After a reward the balance is 3 credits or more, so calling AddGroup again passes the
        /// gate and opens the name popup.
        /// </summary>
        private async void btnWatchAdsPackingGroup_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            var rewardEarned = await ShowAdAndRewardCredit();
            if (rewardEarned)
            {
                AddGroup();
            }
        }

        /// <summary>
        /// Replays the add with the saved sender, so the group the user originally picked is
        /// preselected again.
        /// </summary>
        private async void btnWatchAdsPackingItem_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            var rewardEarned = await ShowAdAndRewardCredit();
            if (rewardEarned)
            {
                this.AddItem_Clicked(this.tempSender, this.tempEventArgs);
            }
        }

        /// <summary>
        /// Only adds credits; the user has to tap edit again for the rename to run.
        /// </summary>
        private async void btnWatchAdsPackingEdit_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            var rewardEarned = await ShowAdAndRewardCredit();
        }

        /// <summary>
        /// Only adds credits; no action is replayed.
        /// </summary>
        private async void btnWatchAdsAddCredits_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            var rewardEarned = await ShowAdAndRewardCredit();
        }

        /// <summary>
        /// Adds 3 credits on a reward and shows an error popup otherwise. The overlay is closed
        /// again in both cases, and the caller is told whether a reward was earned.
        /// </summary>
        private async Task<bool> ShowAdAndRewardCredit()
        {
            var rewardEarned = await ShowRewardedAd();
            if (rewardEarned)
            {
                AddCreditsAndUpdateLabel();//displays the new credit count, visible even if youre returning from a pushedpage as long as its the same instance of the EssentialsPackingListPage.xaml.cs so remembers the number of credits left
            }
            else
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "", "Something went wrong, please try again.", "Close");
            }

            ClosePurchasePopUp();
            return rewardEarned;
        }
        #endregion Various Pages

        #region Various Views
        /// <summary>
        /// Null taps are ignored. Clearing SelectedItem stops the tapped row from staying
        /// highlighted.
        /// </summary>
        private void GroupedListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;

            ((ListView)sender).SelectedItem = null;
        }
        #endregion Various Views

        #region Views
        private void AddGroup_Clicked(object sender, EventArgs e)
        {
            AddGroup();
        }

        /// <summary>
        /// Runs on the main thread: the base back-button handling runs first, then the page is
        /// popped with animation.
        /// </summary>
        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () => {
                base.OnBackButtonPressed();
                await new NavigationDispatcher(this.Navigation).PopAsync(true);
            });
        }
        #endregion Views

        /// <summary>
        /// Same path as the PDF option in the list-options popup.
        /// </summary>
        private async void PrintButton_Clicked(object sender, EventArgs e)
        {
            GetUserSettingsForPdf();
        }

        /// <summary>
        /// The first call clears the "new" badge. The unlock check comes before the permission
        /// check, so locked users never get the permission prompt.
        /// </summary>
        private async void GetUserSettingsForPdf()
        {
            if (!PdfSettings.UserHasUsedPrintPdf)
            {
                PdfSettings.UserHasUsedPrintPdf = true;
                PrintButtonNewBadge.BadgeText = "";
            }

            // check for full app or purchased
            if (!AppSettings.FullApp && !AppSettings.PackingListPdfUnlocked)
            {
                if (AppSettings.AdsEnabled)
                {
                    spanPurchaseText.Text = "Printable/Emailable Packing Lists are available with the paid premium version of the app or can be unlocked by watching 5 short ads. To see what is included with the premium version tap ";
                    btnWatchAdsPdfUnlock.IsVisible = true;
                    txtOr.IsVisible = true;
                }
                else
                {
                    spanPurchaseText.Text = "Printable/Emailable Packing Lists are available with the paid premium version of the app. To see what is included with the premium version tap ";
                }
                ShowPurchasePopUp(AdRewardedTypeEnum.PackingListPdfUnlock);
                return;
            }

            // first get write to external storage permission
            var writePermissionStatus = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            if (writePermissionStatus != PermissionStatus.Granted)
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Required!", $"{AppSettings.CurrentAppNameText} needs permission to the save files on this device to use this feature.", "OK");
                // The request is not awaited; the loop below polls the status instead. Example:
                // permission granted after 3 s means 6 polls of 500 ms. Once more than 60 s have
                // passed, the method returns without a message.
                _ = Permissions.RequestAsync<Permissions.StorageWrite>();

                TimeSpan totalTime = new TimeSpan();
                while (await Permissions.CheckStatusAsync<Permissions.StorageWrite>() != PermissionStatus.Granted)
                {
                    await Task.Delay(500);
                    totalTime = totalTime.Add(TimeSpan.FromMilliseconds(500));
                    if (totalTime.TotalSeconds > 60)
                    {
                        return;
                    }
                }
            }

            // Every group across all three lists is preselected before the settings popup opens,
            // so by default the PDF covers everything.
            List<string> allGroupNames = new List<string>();
            var all3ListsGroupNames = PackingListService.GetAll3ListsGroupNames();
            foreach (var groupName in all3ListsGroupNames)
            {
                allGroupNames.Add(groupName.GroupName);
            }
            PdfSettings.SelectedLists = allGroupNames;

            // The settings popup returns false when the user cancels, and in that case no PDF is
            // generated.
            var continueGeneratingPdf = await PopUpService.PdfSettingsCancel(Content as AbsoluteLayout);
            if (continueGeneratingPdf)
            {
                PrepPdfSettingsForGeneration();
            }
        }

        /// <summary>
        /// The spinner runs while the PDF is generated. The viewer page is pushed only if
        /// generation left a file path. The spinner is turned off once that push has returned.
        /// </summary>
        private async void PrepPdfSettingsForGeneration()
        {
            activityIndicator.IsRunning = true;
            activityIndicator.IsVisible = true;

            var all3ListsGroupsWithItems = PackingListService.GetAll3ListsGroupsWithItems();
            PdfService.GeneratePdf(all3ListsGroupsWithItems);

            if (!string.IsNullOrWhiteSpace(PdfSettings.PackingListPdfFilePath))
            {
                NavigationDispatcher PageNavigationDispatcher = new NavigationDispatcher(this.Navigation);
                await PageNavigationDispatcher.PushAsync(new PdfViewerPage());
            }

            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
        }

        /// <summary>
        /// A full-app user gets no overlay here, since credits do not apply to them.
        /// </summary>
        private void AddMoreCredits_Tapped(object sender, EventArgs e)
        {
            if (!AppSettings.FullApp)
            {
                if (AppSettings.AdsEnabled)
                {
                    spanPurchaseText.Text = "You can get unlimited use of the packing lists with the premium version of the app or you can watch a short ad to get 3 packing list credits. \n\nTo see what is included with\nthe premium version tap ";
                    btnWatchAdsAddCredits.IsVisible = true;
                    txtOr.IsVisible = true;
                }
                else
                {
                    spanPurchaseText.Text = "You can get unlimited use of the packing lists with the premium version of the app. \n\nTo see what is included with\nthe premium version tap ";
                }
                ShowPurchasePopUp(AdRewardedTypeEnum.PackingListCredits);
                return;
            }
        }

        /// <summary>
        /// Each rewarded ad adds 3 credits. Example: 0 becomes 3, which allows three more adds or
        /// predefined edits.
        /// </summary>
        public void AddCreditsAndUpdateLabel()
        {
            AppSettingsModel.RewardedAdPackingListCredits = AppSettingsModel.RewardedAdPackingListCredits + 3;
        }

        /// <summary>
        /// Called once per successful add or charged edit. The gates check for 0 or fewer credits,
        /// so 1 becomes 0 and the next action is blocked.
        /// </summary>
        public void RemoveCreditAndUpdateLabel()
        {
            AppSettingsModel.RewardedAdPackingListCredits = AppSettingsModel.RewardedAdPackingListCredits - 1;
        }

        /// <summary>
        /// The unlock loop is started without being awaited, so this handler returns at once.
        /// </summary>
        private void btnWatchAdsPdfUnlock_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            this.ShowAdAndRewardPdfUnlock();
        }

        /// <summary>
        /// Each rewarded ad adds one PDF credit, and reaching 5 sets the unlock flag. Example:
        /// starting at 3, two more rewards make 5 and unlock PDF export. The congratulations popup
        /// decides whether to show another ad, and a failed ad ends the loop with a message.
        /// </summary>
        private async void ShowAdAndRewardPdfUnlock()
        {
            bool unlockMore = true;
            while (unlockMore)
            {
                bool pdfWasRewarded = await ShowRewardedAd();
                if (!pdfWasRewarded)
                {
                    unlockMore = false;
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "", "Printable/Emailable PDFs was not rewarded.", "Close");
                }
                else
                {
                    AppSettings.RewardedAdPackingListPdfCredits++;
                    if (AppSettings.RewardedAdPackingListPdfCredits >= 5)
                    {
                        AppSettings.PackingListPdfUnlocked = true;
                    }
                    unlockMore = await PopUpService.CongratulationsPackingListPDF(Content as AbsoluteLayout);
                }
            }
            ClosePurchasePopUp();
        }
    }
}
