/*
 * Drives the packing list screen for one list, keyed by the page's class name. It shows groups and
 * their saved items from PackingListService, and lets the user add, edit and delete groups and
 * items. AllGroups holds each group's expanded state, and UpdateListContent rebuilds
 * ExpandedGroups from it and the stored items after every change. On the free version, adding and
 * editing use up packing list credits that the premium version or rewarded ads provide. Printing
 * builds a PDF of all three lists, behind its own ad-based unlock.
 */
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
    public partial class ParksPackingListPage : ContentPage
    {
        /// <summary>
        /// Holds the class name and serves as both the list id passed to PackingListService and the
        /// prefix of the per-group item key built in UpdateListContent.
        /// </summary>
        readonly static string PageId = typeof(ParksPackingListPage).Name;

        /// <summary>
        /// Holds the sender and arguments of the last AddItem_Clicked call, so that
        /// btnWatchAdsPackingItem_Clicked can repeat the add after the ad grants credits.
        /// </summary>
        object tempSender;
        EventArgs tempEventArgs;

        /// <summary>
        /// Comes from the DependencyService, and ShowPurchasePopUp prepares it before
        /// ShowRewardedAd plays it.
        /// </summary>
        IRewardedAd rewardedAd;
        /// <summary>
        /// Serves as the page's BindingContext, so changes to its credit count can reach bound
        /// labels.
        /// </summary>
        AppSettingsModel AppSettingsModel;

        /// <summary>
        /// Holds the group list and each group's Expanded flag; it is rebuilt on every OnAppearing,
        /// so expansion resets when the page reappears.
        /// </summary>
        ObservableCollection<PackingItemGroup> AllGroups;
        /// <summary>
        /// Holds the groups the ListView actually shows, rebuilt by UpdateListContent in the same
        /// order as AllGroups; HeaderTapped relies on that order to map a tapped row back to
        /// AllGroups.
        /// </summary>
        ObservableCollection<PackingItemGroup> ExpandedGroups;

        /// <summary>
        /// Uses a new AppSettingsModel when the caller passes none, so the binding context is never
        /// null.
        /// </summary>
        public ParksPackingListPage(AppSettingsModel appSettingsModel = null)
        {
            InitializeComponent();

            // Apps other than the Disney countdown label this page "Bag" in both the title and the
            // header.
            if (AppSettings.IsNOTDisneyCountdown)
            {
                Title = "Bag";
                headerLabel.Text = "Bag";
            }

            rewardedAd = DependencyService.Get<IRewardedAd>();

            AppSettingsModel = appSettingsModel ?? new AppSettingsModel();
            BindingContext = AppSettingsModel;
        }

        /// <summary>
        /// Closes any open popup when the user leaves, so it is not still on screen or pending when
        /// the page returns.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ClosePopUpIfOpen();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Starts from a fresh collection each time, so groups added or renamed elsewhere show
            // up and every group starts collapsed again.
            AllGroups = new ObservableCollection<PackingItemGroup>();

            // Make sure all data in database is updated
            if (!PackingListService.ListPrepopulationCompleted)
            {
                // Runs once per service flag: the first appearance fills the stored lists with
                // their predefined content and sets the flag so later visits skip it.
                PackingListService.SetAllListsToPredefined();
                PackingListService.ListPrepopulationCompleted = true;
            }

            foreach (var groupName in PackingListService.GetPackingGroups(PageId))
            {
                AllGroups.Add(new PackingItemGroup(PageId, groupName, ""));
            }

            UpdateListContent();

            // Hides the header at once, then fades it in over two seconds.
            await headerLabel.FadeTo(0, 0);
            await headerLabel.FadeTo(1, 2000, Easing.CubicOut);
            // Shows the PDF "new" badge text; GetUserSettingsForPdf clears it after the first
            // print.
            PrintButtonNewBadge.BadgeText = PdfSettings.PdfNewBadgeText;
        }

        /// <summary>
        /// Looks for a child of the root AbsoluteLayout whose ClassId is the PopUpService type
        /// name, and removes only the first match.
        /// </summary>
        private void ClosePopUpIfOpen()
        {
            // Remove old popup if exists
            var oldPopUp = ((Content as AbsoluteLayout).Children.Where(w => w.ClassId == typeof(PopUpService).Name).FirstOrDefault());
            if (oldPopUp != null)
                (Content as AbsoluteLayout).Children.Remove(oldPopUp);

            //Reset task completion sources for all popups
            PopUpService.SetDefaultResultsFrorAllTCS();
        }

        /// <summary>
        /// Rebuilds the list shown on screen from AllGroups and the stored items, then rebinds the
        /// ListView; every add, edit, delete and expand path ends here.
        /// </summary>
        private void UpdateListContent()
        {

            // Builds a fresh collection and fresh group objects each time, so event handlers are
            // attached only to the current rows.
            ExpandedGroups = new ObservableCollection<PackingItemGroup>();

            foreach (var group in AllGroups)
            {
                var newGroup = new PackingItemGroup(group.PageId, group.GroupName, group.ShortName)
                {
                    GroupType = ViewCells.GroupTypeEnum.Group,
                };
                newGroup.DeleteGroup_Clicked += DeleteGroup_Clicked;
                newGroup.EditGroupName_Clicked += EditGroupName_Clicked;
                // The group can ask for a rebuild itself through this event.
                newGroup.UpdateListContent += UpdateListContent;

                // Reads the group's saved item names under the key PageId plus group name, for
                // example "ParksPackingListPage" + "Clothing".
                var savedItemsList = PackingListService.GetPackingItems(PageId + group.GroupName);

                // The count is set for collapsed groups too, so a header can show how many items
                // it holds without listing them.
                newGroup.ItemCount = savedItemsList.Count;

                // Collapsed groups stay in the list as headers with no rows; expanded ones get one
                // row per saved item and then a trailing "Add Item" row.
                if (group.Expanded)
                {
                    foreach (var item in savedItemsList)
                    {
                        var newItem = new PackingItem(PageId)
                        {
                            ItemName = item,
                            Group = group.GroupName,
                        };
                        newItem.DeleteItem += DeleteItem;
                        newItem.EditItemName += EditItemName;
                        newItem.ItemType = ViewCells.ItemTypeEnum.Item;
                        newGroup.Add(newItem);
                    }

                    // This extra row is always the last row of an expanded group; AddItem scrolls
                    // to it after adding.
                    var addItem = new PackingItem(PageId)
                    {
                        ItemName = "Add Item",
                        Group = group.GroupName,
                    };
                    addItem.AddItem += AddItem_Clicked;
                    addItem.ItemType = ViewCells.ItemTypeEnum.AddItem;
                    newGroup.Add(addItem);
                }

                ExpandedGroups.Add(newGroup);
            }

            GroupedListView.ItemsSource = ExpandedGroups;
        }

        /// <summary>
        /// Checks the storage write permission and asks for it only when it is not yet granted; if
        /// the user refuses, it explains and stops. Otherwise it builds the PDF from all three
        /// lists and opens the viewer only if a file path was set.
        /// </summary>
        private async void GeneratePdf()
        {
            PermissionStatus storageWriteStatus = PermissionStatus.Unknown;
            var status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            if (status != PermissionStatus.Granted)
            {
                storageWriteStatus = await Permissions.RequestAsync<Permissions.StorageWrite>();
                if (storageWriteStatus != PermissionStatus.Granted)
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "Required!", AppSettings.CurrentAppNameText + " needs permission to the save files on this device to use this feature.", "OK");
                    return;
                }
            }

            if (status == PermissionStatus.Granted || storageWriteStatus == PermissionStatus.Granted)
            {
                PdfService.GeneratePdf(PackingListService.GetAll3ListsGroupsWithItems());

                if (!string.IsNullOrWhiteSpace(PdfSettings.PackingListPdfFilePath))
                {
                    await new NavigationDispatcher(Navigation).PushAsync(new PdfViewerPage());
                }
            }
        }

        #region PackingItem

        /// <summary>
        /// Handles taps on an "Add Item" row; the tapped row's Group becomes the group preselected
        /// in the popup.
        /// </summary>
        public void AddItem_Clicked(object sender, EventArgs e)
        {
            //Save for reuse after credits are added
            tempSender = sender;
            tempEventArgs = e;

            //The item we click from is not nessesarly where we want to add to.
            var currentPackingItem = (sender as Button)?.CommandParameter as PackingItem;

            // When the sender is not a Button or carries no PackingItem, the popup opens with no
            // group preselected.
            if (currentPackingItem != null)
                AddItem(currentPackingItem.Group);
            else
                AddItem();
        }

        /// <summary>
        /// Adds an item to the group chosen in the popup, with groupName as the default choice. A
        /// free user with zero or fewer credits gets the purchase overlay instead, with the
        /// add-item ad button shown when ads are enabled.
        /// </summary>
        private async void AddItem(string groupName = null)
        {
            if (!AppSettings.FullApp && AppSettings.RewardedAdPackingListCredits <= 0)
            {
                if (AppSettings.AdsEnabled)
                {
                    spanPurchaseText.Text = "This feature is available with the premium version of the app or you can watch a short ad to get 3 packing list credits. To see what is included with the premium version tap ";
                    btnWatchAdsPackingItem.IsVisible = true;
                    txtOr.IsVisible = true;
                }
                else
                {
                    spanPurchaseText.Text = "This feature is available with the premium version of the app. To see what is included with the premium version tap ";
                }
                ShowPurchasePopUp(AdRewardedTypeEnum.PackingListCredits);
            }
            else
            {
                //fix transition from menu options usually works but transition has issues sometimes, pause before pop up
                await Task.Delay(50);

                // Every group name is offered in the popup, not only the one tapped.
                var selectedGroup = AllGroups.Select(ag => ag.GroupName).ToList();

                var response = await PopUpService.AddItemToGroupEntryOkCancel(Content as AbsoluteLayout, selectedGroup, "Select A Group", groupName,
                    "Enter Item Name", "", "Item Name", "Add Packing List Item", "Cancel");

                // A null response means the popup was cancelled, and nothing is saved.
                if (response == null)
                {
                    return;
                }

                // Trims first, so an entry of only spaces counts as blank and "  Hat " is stored
                // as "Hat".
                response.AddedItemName = response.AddedItemName?.Trim();

                if (string.IsNullOrWhiteSpace(response.AddedItemName))
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", "The item was not added because the item name was blank.", "Close");
                    return;
                }

                var currentPackingItemGroup = AllGroups.FirstOrDefault(w => w.GroupName == response.SelectedGroupName);

                // Rejects a name already in the chosen group, ignoring case: "hat" is refused if
                // "Hat" exists. It checks both the stored items and the group object's own items.
                if (PackingListService.GetPackingItems(currentPackingItemGroup.GroupId).Any(a => a.Equals(response.AddedItemName, StringComparison.InvariantCultureIgnoreCase)) ||
                        currentPackingItemGroup.Any(a => a.ItemName.Equals(response.AddedItemName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", "\"" + response.AddedItemName + "\" already exist on the list.", "Close");
                    return;
                }

                PackingListService.AddPackingItem(currentPackingItemGroup.GroupId, response.AddedItemName);

                var analyticsItemAdded = new Dictionary<string, string> { { currentPackingItemGroup.GroupId, response.AddedItemName } };
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Packing List Item Added", analyticsItemAdded);

                // Only free users spend a credit, and only after the item was saved; premium users
                // are never charged.
                if (!AppSettings.FullApp) RemoveCreditAndUpdateLabel();

                // Expands the target group so that the rebuild shows the new item.
                currentPackingItemGroup.Expanded = true;
                UpdateListContent();

                var currentExpandedItemGroup = ExpandedGroups.FirstOrDefault(w => w.GroupName == currentPackingItemGroup.GroupName);
                // Scrolls to the group's last row, which is the "Add Item" row placed right after
                // the new item.
                GroupedListView.ScrollTo(currentExpandedItemGroup[currentExpandedItemGroup.Count - 1], currentExpandedItemGroup, ScrollToPosition.MakeVisible, true);
            }
        }

        /// <summary>
        /// Creates a new group under this page's id. It follows the same credit rules as AddItem,
        /// but the overlay shows the add-group ad button.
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
            }
            else
            {
                //fix transition from menu options usually works but transition has issues sometimes, pause before pop up
                await Task.Delay(50);

                var response = await PopUpService.EntryOkCancel(Content as AbsoluteLayout, "Enter Group Name", "", "Group Name", "Add Packing List Group", "Cancel");
                if (response == null)
                {
                    return;
                }

                response = response?.Trim();

                if (string.IsNullOrWhiteSpace(response))
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Group Added", "The Group was not added because the group name was blank.", "Close");
                    return;
                }

                // Group names must be unique in this list, ignoring case.
                if (AllGroups.Any(w => w.GroupName.Equals(response, StringComparison.InvariantCultureIgnoreCase)))
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Group Added", "\"" + response + "\" group already exist.", "Close");
                    return;
                }

                PackingListService.AddPackingGroup(PageId, response);

                var analyticsGroupAdded = new Dictionary<string, string> { { "PageId + AddedGroupName", PageId + " " + response } };
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Packing List Group Added", analyticsGroupAdded);

                // New groups are appended to the end of AllGroups, so the ExpandedGroups entry
                // built for it is the last one.
                AllGroups.Add(new PackingItemGroup(PageId, response, ""));
                if (!AppSettings.FullApp) RemoveCreditAndUpdateLabel();
                UpdateListContent();
                // Scrolls only when the new last group has rows to show, that is, when the rebuild
                // expanded it.
                if (ExpandedGroups[ExpandedGroups.Count - 1].Count > 0)
                    GroupedListView.ScrollTo(ExpandedGroups[ExpandedGroups.Count - 1][0], ExpandedGroups[ExpandedGroups.Count - 1], ScrollToPosition.Start, true);
            }
        }

        /// <summary>
        /// Asks for confirmation and deletes the row's item only when the user chose Delete; it
        /// then rebuilds the list.
        /// </summary>
        private async void DeleteItem(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var itemToDelete = button.CommandParameter as PackingItem;

            var response = await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Delete Packing Item?", "Are you sure you want to delete \n\n \"" + itemToDelete.ItemName + "\"", "Delete", "Cancel", StackOrientation.Horizontal, TextAlignment.Center);
            if (response == true)
            {
                PackingListService.DeletePackingItem(itemToDelete);
                UpdateListContent();
            }
        }

        /// <summary>
        /// Renames an item and can move it to another group through the popup's group picker. On
        /// the free version, credits are needed only for items whose name matches a predefined item
        /// exactly (case-sensitive); items the user created can be edited free.
        /// </summary>
        private async void EditItemName(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;
            var itemToEdit = button.CommandParameter as PackingItem;

            var isPredefinedItem = false;
            // Scans every predefined group for this page and stops at the first item with the same
            // name.
            foreach (var group in PreDefinedPackingListItems.GetItems(PageId))
            {
                var item = group.FirstOrDefault(p => p.ItemName == itemToEdit.ItemName);
                if (item != null)
                {
                    isPredefinedItem = true;
                    break;
                }
            }

            // Shows the purchase overlay only for a free user with no credits who is editing a
            // predefined item.
            if (!AppSettings.FullApp && !(AppSettings.RewardedAdPackingListCredits > 0) && isPredefinedItem)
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
            }
            else
            {
                var selectedGroup = AllGroups.Select(ag => ag.GroupName).ToList();

                var response = await PopUpService.EditExistngItemNameEntryOkCancel(Content as AbsoluteLayout, selectedGroup, "Select A Group", itemToEdit.Group,
                    "Edit Item Name", "", itemToEdit.ItemName, "Submit Edit", "Cancel");

                if (response == null)
                {
                    return;
                }

                response.EditedItemName = response.EditedItemName?.Trim();

                if (string.IsNullOrWhiteSpace(response.EditedItemName))
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Edited", "The item was not edited because the item name was blank.", "Close");
                    return;
                }

                var currentPackingItemGroup = AllGroups.FirstOrDefault(w => w.GroupName == response.SelectedGroupName);

                // Rejects the new name if the target group already has it, ignoring case. Because
                // of this, changing only the case of a name in the same group is refused.
                if (PackingListService.GetPackingItems(currentPackingItemGroup.GroupId).Any(a => a.Equals(response.EditedItemName, StringComparison.InvariantCultureIgnoreCase)) ||
                        currentPackingItemGroup.Any(a => a.ItemName.Equals(response.EditedItemName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", "\"" + response.EditedItemName + "\" already exist on the list.", "Close");
                    return;
                }

                // ItemNameToEdit from the popup names the stored item to rename, and GroupId names
                // the group the popup selected.
                PackingListService.EditPackingItem(currentPackingItemGroup.GroupId, response.ItemNameToEdit, response.EditedItemName);

                var analyticsItemAdded = new Dictionary<string, string> { { currentPackingItemGroup.GroupId, response.EditedItemName } };
                Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Packing List Item Added", analyticsItemAdded);

                // Takes a credit only from free users, and only for predefined items, matching the
                // gate above.
                if (!AppSettings.FullApp && isPredefinedItem) RemoveCreditAndUpdateLabel();

                currentPackingItemGroup.Expanded = true;
                UpdateListContent();
            }
        }

        #endregion PackingItem

        #region Group

        /// <summary>
        /// PackingListService handles confirmation and removal, and receives AllGroups so it can
        /// update that collection; the list is rebuilt afterwards.
        /// </summary>
        private async void DeleteGroup_Clicked(object sender, EventArgs e)
        {
            var button = (Button)sender;
            var groupToDelete = button.CommandParameter as PackingItemGroup;
            await PackingListService.DeleteGroupAndAllItems(Content as AbsoluteLayout, groupToDelete, AllGroups);
            UpdateListContent();
        }

        /// <summary>
        /// Renaming and moving the group's items are handled by PackingListService, which receives
        /// AllGroups. The list is rebuilt afterwards so headers and item keys match.
        /// </summary>
        private async void EditGroupName_Clicked(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;
            var groupToEdit = button.CommandParameter as PackingItemGroup;

            await PackingListService.EditGroupNameAndAllItems(Content as AbsoluteLayout, groupToEdit, AllGroups);
            UpdateListContent();
        }

        /// <summary>
        /// Toggles a group's expansion. The tapped header belongs to ExpandedGroups, and its index
        /// there is used on AllGroups, which works because UpdateListContent keeps the two in the
        /// same order.
        /// </summary>
        void HeaderTapped(object sender, EventArgs args)
        {
            var button = (ImageButton)sender;
            var group = (PackingItemGroup)button.CommandParameter;

            int AllGroupsIndex = ExpandedGroups.IndexOf(group);

            AllGroups[AllGroupsIndex].Expanded = !AllGroups[AllGroupsIndex].Expanded;

            UpdateListContent();
        }

        #endregion Group

        /// <summary>
        /// Shows a popup for the user to add a group, add an item or print the list
        /// </summary>
        private async void ShowListOptions(object sender, EventArgs e)
        {
            // Passes the page's layouts, collections and actions to the options popup. Its choices
            // then call back into AddGroup, AddItem, UpdateListContent or GetUserSettingsForPdf,
            // so the credit and PDF lock checks still apply.
            await PackingListService.ShowPackingListOptions(new PackingListOptionsModel()
            {
                AbsoluteLayout = Content as AbsoluteLayout,
                GroupedListView = GroupedListView,
                PageId = PageId,
                ExpandedGroups = ExpandedGroups,
                AllGroups = AllGroups,
                AddGroupAction = () => AddGroup(),
                AddItemAction = (groupName) => AddItem(groupName),
                UpdateListContentAction = () => UpdateListContent(),
                GeneratePdfAction = () => GetUserSettingsForPdf(),
            });
        }

        #region Ad Unlock Packing List

        /// <summary>
        /// Starts loading the rewarded ad for the given purpose unless it is None, and fetches
        /// product details so the localized price can go on the purchase button. The overlay is set
        /// to fully transparent before it is made visible, then fades in over 300 ms.
        /// </summary>
        private async void ShowPurchasePopUp(AdRewardedTypeEnum adType)
        {
            if (adType != AdRewardedTypeEnum.None)
            {
                rewardedAd.InitializeRewardVideo(adType);
            }

            var purchaseService = new PurchaseService();
            await purchaseService.GetProductDetails();

            btnPurchase.Text = "Purchase Premium Version For " + AppSettings.ProductIdLocalizedPrice;

            await PurchaseOverlayLayout.FadeTo(0, 0);
            PurchaseOverlayLayout.IsVisible = true;
            await PurchaseOverlayLayout.FadeTo(1, 300);
        }

        /// <summary>
        /// Apps for the Disney or Disneyland countdown first ask the user to confirm which parks
        /// the purchase covers; declining counts as a cancelled purchase. The overlay is closed
        /// either way, fading out first only on success, and the result dialog is always shown.
        /// </summary>
        private async void BtnPurchase_Clicked(object sender, EventArgs e)
        {
            var continuePurchase = true;
            if (AppSettings.IsDisneyOrDisneylandCountdown)
            {
                continuePurchase = await PopUpService.ConfirmDLOrWDWOnly(Content as AbsoluteLayout);
            }

            PurchaseResultsModel purchaseResults = new PurchaseResultsModel();
            if (continuePurchase)
            {
                var purchaseService = new PurchaseService();
                purchaseResults = await purchaseService.PurchaseApplication(activityIndicator, "Packing List");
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

        private async void BtnNoThankYou_Clicked(object sender, EventArgs e)
        {
            await PurchaseOverlayLayout.FadeTo(0, 300);
            ClosePurchasePopUp();
        }

        /// <summary>
        /// Opens the premium description page without awaiting the navigation.
        /// </summary>
        private void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            new NavigationDispatcher(Navigation).PushAsync(new PremiumDescriptionPage());
        }

        /// <summary>
        /// Checks with the store for an earlier purchase. If one is found, the overlay closes and
        /// the user is told; if not, the user can choose to email the developer.
        /// </summary>
        private async void CheckForPreviousPurchase(object sender, EventArgs e)
        {
            var purchaseService = new PurchaseService();
            var isItemPurchased = await purchaseService.WasItemPurchased();

            if (isItemPurchased)
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);
                ClosePurchasePopUp();
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Confirmed!", "Your purchase has been reinstated.", "OK");
            }
            else
            {
                var response = await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Purchase Not Found!",
                "We could not find your previous purchase would you like to contact the developer?", "Contact Developer", "No Thank You", StackOrientation.Vertical, TextAlignment.Center);
                if (response)
                {
                    await EmailService.SendContactDeveloperEmail();
                }
            }
        }

        /// <summary>
        /// Switches the spinner's visibility and animation together.
        /// </summary>
        public void ShowHideActivityIndicator(bool showHide)
        {
            activityIndicator.IsVisible = showHide;
            activityIndicator.IsRunning = showHide;
        }

        /// <summary>
        /// Polls every 500 ms for the rewarded ad to load, up to 61 checks (about 30 seconds), with
        /// the spinner showing. After a timeout it returns false without playing anything;
        /// otherwise it returns whether the ad granted its reward.
        /// </summary>
        public async Task<bool> ShowRewardedAd()
        {
            ShowHideActivityIndicator(true);
            var timeoutLimit = 60;
            var count = 0;
            while (!rewardedAd.IsLoaded && count <= timeoutLimit)
            {
                await Task.Delay(500);
                count++;
            }
            ShowHideActivityIndicator(false);

            // The count reaches 60 or more only when the wait ran out. For example, an ad that
            // loads after the third check leaves count at 3 and goes on to play.
            if (count >= timeoutLimit)
            {
                return false;
            }

            var rewardEarned = await rewardedAd.StartRewardedVideoAd();
            return rewardEarned;
        }

        /// <summary>
        /// Hides every watch-ad button and the "or" text so that the next caller of
        /// ShowPurchasePopUp shows only the button it turns on.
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
        /// After a rewarded ad, the three credits are granted and the group add starts again right
        /// away.
        /// </summary>
        private async void btnWatchAdsPackingGroup_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            if (await ShowAdAndRewardCredit())
            {
                AddGroup();
            }
        }

        /// <summary>
        /// Replays the saved tap, so the item is added to the same group the user first picked.
        /// </summary>
        private async void btnWatchAdsPackingItem_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            if (await ShowAdAndRewardCredit())
            {
                AddItem_Clicked(tempSender, tempEventArgs);
            }
        }

        /// <summary>
        /// Grants credits only; the user must start the edit again.
        /// </summary>
        private async void btnWatchAdsPackingEdit_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            await ShowAdAndRewardCredit();
        }

        private async void btnWatchAdsAddCredits_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            await ShowAdAndRewardCredit();
        }

        /// <summary>
        /// Watches one ad and, on success, adds three credits; on failure it shows a retry message.
        /// Either way it returns the result, so callers can resume the blocked action.
        /// </summary>
        private async Task<bool> ShowAdAndRewardCredit()
        {
            var rewardEarned = await ShowRewardedAd();
            if (!rewardEarned)
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "", "Something went wrong, please try again.", "Close");
            }
            else
            {
                AddCreditsAndUpdateLabel();
            }
            return rewardEarned;
        }

        #endregion Ad Unlock Packing List

        /// <summary>
        /// Clears the selection after a tap so the row does not stay highlighted and can be tapped
        /// again.
        /// </summary>
        private void GroupedListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
            {
                return;
            }
            ((ListView)sender).SelectedItem = null;
        }

        private void AddGroup_Clicked(object sender, EventArgs e)
        {
            AddGroup();
        }

        /// <summary>
        /// Runs the back-button override and then pops the page, both on the main thread.
        /// </summary>
        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                OnBackButtonPressed();
                await new NavigationDispatcher(Navigation).PopAsync(true);
            });
        }

        private async void PrintButton_Clicked(object sender, EventArgs e)
        {
            GetUserSettingsForPdf();
        }

        /// <summary>
        /// Starts printing. The first use clears the "new" badge. Free users without the PDF unlock
        /// see the overlay with the PDF ad button; the rest go through the permission check and the
        /// PDF settings popup.
        /// </summary>
        private async void GetUserSettingsForPdf()
        {
            if (!PdfSettings.UserHasUsedPrintPdf)
            {
                PdfSettings.UserHasUsedPrintPdf = true;
                PrintButtonNewBadge.BadgeText = "";
            }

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
            }
            else
            {
                // When permission is missing, the notice is shown first and the request is started
                // without awaiting it. The code then checks every 500 ms and gives up silently
                // after 60 seconds without a grant.
                var status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
                if (status != PermissionStatus.Granted)
                {
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "Required!", AppSettings.CurrentAppNameText + " needs permission to the save files on this device to use this feature.", "OK");
                    Permissions.RequestAsync<Permissions.StorageWrite>();

                    var timeSpan = new TimeSpan();
                    while (await Permissions.CheckStatusAsync<Permissions.StorageWrite>() != PermissionStatus.Granted)
                    {
                        await Task.Delay(500);
                        timeSpan = timeSpan.Add(TimeSpan.FromMilliseconds(500));
                        if (timeSpan.TotalSeconds > 60)
                        {
                            return;
                        }
                    }
                }

                // Preselects every group from all three lists in the PDF settings before the popup
                // opens.
                var selectedGroups = new List<string>();
                foreach (var group in PackingListService.GetAll3ListsGroupNames())
                {
                    selectedGroups.Add(group.GroupName);
                }
                PdfSettings.SelectedLists = selectedGroups;

                // A true result means the user confirmed the settings; anything else ends the
                // print flow.
                var response = await PopUpService.PdfSettingsCancel(Content as AbsoluteLayout);
                if (response)
                {
                    PrepPdfSettingsForGeneration();
                }
            }
        }

        /// <summary>
        /// Shows the spinner while the PDF is built from all three lists. It opens the viewer only
        /// when a file path was produced, and hides the spinner afterwards.
        /// </summary>
        private async void PrepPdfSettingsForGeneration()
        {
            activityIndicator.IsRunning = true;
            activityIndicator.IsVisible = true;

            PdfService.GeneratePdf(PackingListService.GetAll3ListsGroupsWithItems());

            if (!string.IsNullOrWhiteSpace(PdfSettings.PackingListPdfFilePath))
            {
                await new NavigationDispatcher(Navigation).PushAsync(new PdfViewerPage());
            }

            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
        }

        /// <summary>
        /// Offers more credits to free users only; on the premium version the tap does nothing.
        /// </summary>
        private void AddMoreCredits_Tapped(object sender, EventArgs e)
        {
            if (!AppSettings.FullApp)
            {
                if (AppSettings.AdsEnabled)
                {
                    spanPurchaseText.Text = "You can get unlimited use of the packing lists with the premium version of the app or you can watch a short ad to get 3 packing list credits. " +
                        "\n\nTo see what is included with" +
                        "\nthe premium version tap ";
                    btnWatchAdsAddCredits.IsVisible = true;
                    txtOr.IsVisible = true;
                }
                else
                {
                    spanPurchaseText.Text = "You can get unlimited use of the packing lists with the premium version of the app. " +
                        "\n\nTo see what is included with" +
                        "\nthe premium version tap ";
                }
                ShowPurchasePopUp(AdRewardedTypeEnum.PackingListCredits);
            }
        }

        /// <summary>
        /// Each rewarded ad adds three credits, so a count of 0 becomes 3, enough for three adds.
        /// </summary>
        public void AddCreditsAndUpdateLabel()
        {
            AppSettingsModel.RewardedAdPackingListCredits += 3;
        }

        /// <summary>
        /// Takes one credit after a successful paid add or edit; the gates check the count
        /// beforehand.
        /// </summary>
        public void RemoveCreditAndUpdateLabel()
        {
            AppSettingsModel.RewardedAdPackingListCredits--;
        }

        /// <summary>
        /// Closes the overlay before the ad sequence so its buttons are not left showing behind the
        /// ads.
        /// </summary>
        private void btnWatchAdsPdfUnlock_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            ShowAdAndRewardPdfUnlock();
        }

        /// <summary>
        /// Plays ads in a loop, each successful one adding one PDF credit. When the credits reach
        /// five, PDF printing is unlocked for good. For example, with 3 credits, one ad gives 4 and
        /// a second gives 5 and unlocks it. The loop ends on a failed ad or when the user declines
        /// in the congratulations popup.
        /// </summary>
        private async void ShowAdAndRewardPdfUnlock()
        {
            var unlockMore = true;

            while (unlockMore)
            {
                var rewardEarned = await ShowRewardedAd();
                if (!rewardEarned)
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

            // Hides the overlay controls again, whatever way the loop ended.
            ClosePurchasePopUp();
        }
    }
}
