/*
 * Shows one packing list page where the user views, adds, edits and deletes groups and items, and
 * turns the list into a PDF. OnAppearing loads the groups from PackingListService into AllGroups,
 * and UpdateListContent rebuilds ExpandedGroups from them as the list view's source after every
 * change. Free users are gated by a shared purchase overlay: adding and some edits spend
 * packing-list credits, and PDFs need an unlock. Watching rewarded ads earns those credits or the
 * unlock. The overlay, the watch-ad buttons and the spinner are page elements shared by all of
 * these paths, so each path sets them up and ClosePurchasePopUp resets them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using
Shared.CustomControls;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Shared.Models.PackingListModels;
using Shared.PopUpServiceFolder;
using Shared.Services;
using ViewCells = Shared.Models.PackingListModels.ViewCells;

namespace Shared.Pages.TabbedPagePackingList
{
    public partial class TravelPackingListPage : ContentPage
    {
        /// <summary>
        /// The type name is the key for this page's data; item lists are fetched with it plus the
        /// group name, and it tags every PackingItem and group built here.
        /// </summary>
        private static string PageId = typeof(TravelPackingListPage).Name;

        /// <summary>
        /// Holds the sender and arguments of the last add-item tap, so the add can be replayed with
        /// the same group after the user watches an ad for credits.
        /// </summary>
        private object tempSender;
        private EventArgs tempEventArgs;

        private IRewardedAd rewardedAd;
        AppSettingsModel AppSettingsModel;

        /// <summary>
        /// Groups loaded from the service, in display order, with each group's Expanded flag;
        /// HeaderTapped relies on this order matching ExpandedGroups index for index.
        /// </summary>
        private ObservableCollection<PackingItemGroup> AllGroups;
        /// <summary>
        /// The copies of AllGroups actually bound to the list view, rebuilt from scratch by
        /// UpdateListContent.
        /// </summary>
        private ObservableCollection<PackingItemGroup> ExpandedGroups;

        public TravelPackingListPage(AppSettingsModel appSettingsModel = null)
        {
            InitializeComponent();

            // In gift-countdown mode the same page is reused with a gift title.
            if (AppSettings.IsChristmasOrBirthdayCountdown)
            {
                Title = "Gifts";
                headerLabel.Text = "Gifts";
            }

            rewardedAd = DependencyService.Get<IRewardedAd>();

            // AppSettingsModel is the binding context, so credit changes made through it reach the
            // bound labels.
            AppSettingsModel = appSettingsModel ?? new AppSettingsModel();
            BindingContext = AppSettingsModel;
        }
        
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Removes any open pop-up so none is left over the page once it is hidden.
            ClosePopUpIfOpen();

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Groups are reloaded on every appearance, so changes made elsewhere show up; each
            // reload creates fresh group objects from the service data.
            AllGroups = new ObservableCollection<PackingItemGroup>();
            // The predefined lists are seeded only once, on the first appearance, and the flag
            // stops later appearances from seeding them again.
            if (!PackingListService.ListPrepopulationCompleted)
            {
                PackingListService.SetAllListsToPredefined(null);
                PackingListService.ListPrepopulationCompleted = true;
            }
            foreach (var group in PackingListService.GetPackingGroups(PageId))
            {
                AllGroups.Add(new PackingItemGroup(PageId, group));
            }

            UpdateListContent();

            // Opacity is set to 0 at once and then faded to 1 over 2 seconds, so the header fades
            // in each time the page appears.
            await headerLabel.FadeTo(0, 0);
            await headerLabel.FadeTo(1, 2000, Easing.CubicOut);
            PrintButtonNewBadge.BadgeText = PdfSettings.PdfNewBadgeText;
        }

        private void ClosePopUpIfOpen()
        {
            // Pop-ups are added as children of the page's root AbsoluteLayout and tagged with the
            // ClassId checked here, so the root must be an AbsoluteLayout.
            var popUpControl = ((AbsoluteLayout)Content).Children.Where(w => w.ClassId == nameof(PopUpService)).FirstOrDefault();
            if (popUpControl != null)
            {
                ((AbsoluteLayout)Content).Children.Remove(popUpControl);
            }
            PopUpService.SetDefaultResultsFrorAllTCS();
        }

        private void UpdateListContent()
        {

            // Builds a new collection each time instead of editing the bound one, then swaps it
            // into ItemsSource at the end.
            ExpandedGroups = new ObservableCollection<PackingItemGroup>();
            foreach (var group in AllGroups)
            {
                // Each row group is a new header object, so the event handlers below are attached
                // to the new objects on every rebuild.
                var g = new PackingItemGroup(group.PageId, group.GroupName, group.ShortName)
                {
                    GroupType = ViewCells.GroupTypeEnum.Group
                };

                g.DeleteGroup_Clicked += DeleteGroup_Clicked;
                g.EditGroupName_Clicked += EditGroupName_Clicked;

                // Lets the group header ask the page to rebuild the list.
                g.UpdateListContent += UpdateListContent;

                var items = PackingListService.GetPackingItems(PageId + group.GroupName);
                // The count is set even for collapsed groups, so a header can show how many items
                // it holds while it has no rows.
                g.ItemCount = items.Count;

                // Only expanded groups get rows. For example, an expanded group with 3 stored
                // items gets 4 rows, the items plus a trailing Add Item row, while a collapsed one
                // gets none.
                if (group.Expanded)
                {
                    foreach (var item in items)
                    {
                        var pg = new PackingItem(PageId)
                        {
                            ItemName = item,
                            Group    = group.GroupName
                        };

                        pg.DeleteItem     += DeleteItem;
                        pg.EditItemName   += EditItemName;
                        pg.ItemType       =  ViewCells.ItemTypeEnum.Item;

                        g.Add(pg);
                    }

                    // The trailing pseudo-item carries the group name, so tapping it can preselect
                    // that group in the add dialog.
                    PackingItem addingItem = new PackingItem(PageId)
                    {
                        ItemName = "Add Item",
                        Group = group.GroupName
                    };
                    addingItem.AddItem += AddItem_Clicked;
                    addingItem.ItemType = ViewCells.ItemTypeEnum.AddItem;
                    g.Add(addingItem);
                }

                ExpandedGroups.Add(g);
            }

            GroupedListView.ItemsSource = ExpandedGroups;
        }       

        public void AddItem_Clicked(object sender, EventArgs e)
        {
            tempSender = sender;
            tempEventArgs = e;

            // When the tap comes from an Add Item row, its CommandParameter names the group to
            // preselect; any other sender opens the dialog with no group chosen.
            var btn = (sender as Button)?.CommandParameter as PackingItem;
            if(btn != null)
            {
                AddItem(btn.Group);
            }
            else
            {
                AddItem();
            }

            
        }

        private async void AddItem(string groupName = null)
        {
            // Free users with no packing-list credits left get the purchase overlay instead; the
            // watch-ad option appears only when ads are enabled.
            if(!AppSettings.FullApp && AppSettings.RewardedAdPackingListCredits <= 0)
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
                return;
            }

            await Task.Delay(50); // this fixes a problem with wait pop up appearing at the same time causing a layout bug

            List<string> groupNames = AllGroups.Select(ag => ag.GroupName).ToList();

            // The dialog returns null on cancel; otherwise it gives the chosen group and the typed
            // name.
            var result = await PopUpService.AddItemToGroupEntryOkCancel(Content as AbsoluteLayout, groupNames, "Select A Group", groupName, "Enter Item Name", "", "Item Name", "Add Packing List Item", "Cancel");

            if (result == null)
            {
                return;
            }
            result.AddedItemName = result.AddedItemName?.Trim(); // removes white space front and back
            // Names are trimmed first, so input made only of spaces counts as blank and is
            // rejected.
            if (string.IsNullOrWhiteSpace(result.AddedItemName))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", "The item was not added because the item name was blank.");
                return;
            }

            var packingItemGroup = AllGroups.FirstOrDefault(w => w.GroupName == result.SelectedGroupName);

            // Duplicates are checked case-insensitively against both the stored items and the
            // group's in-memory rows, so "Socks" is refused when "socks" exists.
            if (PackingListService.GetPackingItems(packingItemGroup.GroupId).Any(a => a.Equals(result.AddedItemName, StringComparison.InvariantCultureIgnoreCase))
                || packingItemGroup.Any(a => a.ItemName.Equals(result.AddedItemName, StringComparison.InvariantCultureIgnoreCase)))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", $"\"{result.AddedItemName}\" already exist on the list.");
                return;
            }

            PackingListService.AddPackingItem(packingItemGroup.GroupId, result.AddedItemName);

            var events = new Dictionary<string, string> { { packingItemGroup.GroupId, result.AddedItemName } };
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent($"Packing List Item Added", events);

            // Each successful add costs a free user one credit.
            if (!AppSettings.FullApp)
            {
                RemoveCreditAndUpdateLabel();
            }

            // The target group is expanded, so the new item is visible after the rebuild.
            packingItemGroup.Expanded = true;
            UpdateListContent();

            // The lookup is by name because the rebuild replaced every group object in
            // ExpandedGroups.
            var activeGroup = ExpandedGroups.FirstOrDefault(w => w.GroupName == packingItemGroup.GroupName);

            // The last row of an expanded group is its Add Item row, so this scroll brings the
            // area just under the new item into view.
            GroupedListView.ScrollTo(activeGroup[activeGroup.Count - 1], activeGroup, ScrollToPosition.MakeVisible, true);
        }

        private async void AddGroup()
        {

            // Creating a group uses the same credit gate as adding an item, but shows its own
            // watch-ad button so the right action resumes after the ad.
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

            await Task.Delay(50); // this fixes a problem with wait pop up appearing at the same time causing a layout bug

            var groupName = await PopUpService.EntryOkCancel(Content as AbsoluteLayout, "Enter Group Name", "", "Group Name", "Add Packing List Group", "Cancel");

            if (groupName == null)
            {
                return;
            }
            groupName = groupName?.Trim(); // removes white space front and back
            if (string.IsNullOrWhiteSpace(groupName))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Group Added", "The Group was not added because the group name was blank.");
                return;
            }

            // Group names must be unique regardless of case; the check runs on the trimmed name.
            if (AllGroups.Any(w => w.GroupName.Equals(groupName, StringComparison.InvariantCultureIgnoreCase)))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Group Added", $"\"{groupName}\" group already exist.");
                return;
            }

            PackingListService.AddPackingGroup(PageId, groupName);
            var events = new Dictionary<string, string> { { $"PageId + AddedGroupName", $"{PageId} {groupName}" } };
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent($"Packing List Group Added", events);
            // The new group is appended, so after the rebuild it is the last entry in
            // ExpandedGroups.
            AllGroups.Add(new PackingItemGroup(PageId, groupName));

            if (!AppSettings.FullApp)
            {
                RemoveCreditAndUpdateLabel();
            }


            UpdateListContent();

            // A newly added group is not expanded, so it is only scrolled to when its header has
            // at least one row.
            if (ExpandedGroups[ExpandedGroups.Count - 1].Count > 0)
                GroupedListView.ScrollTo(ExpandedGroups[ExpandedGroups.Count - 1][0], (ExpandedGroups[ExpandedGroups.Count - 1]), ScrollToPosition.Start, true);
        }

        private async void DeleteItem(object sender, EventArgs e)
        {
            // The sender is the row's delete Button, and its CommandParameter is the PackingItem
            // to remove.
            var view = (Button)sender;

            var itemToDelete = (view.CommandParameter as PackingItem);

            if (await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Delete Packing Item?", 
                "Are you sure you want to delete \n\n \"" + itemToDelete.ItemName + "\"", "Delete", "Cancel", StackOrientation.Horizontal))
            {
                // The item is removed only after the user confirms; the rebuild then drops its
                // row.
                PackingListService.DeletePackingItem(itemToDelete);
                UpdateListContent();
            }
        }

        private async void EditItemName(object sender, EventArgs e)
        {
            // Edits come from an ImageButton, unlike deletes, which come from a Button.
            var view = (ImageButton)sender;

            var itemToEdit = (view.CommandParameter as PackingItem);


            bool isPredefinedItem = false;

            // Checks whether the item's name exactly matches, case-sensitively, an item in any of
            // this page's predefined lists.
            var allItemList = PreDefinedPackingListItems.GetItems(PageId);
            foreach (var item in allItemList)
            {
                var itemInList = item.FirstOrDefault(p => p.ItemName == itemToEdit.ItemName);
                if(itemInList != null)
                {
                    isPredefinedItem = true;
                    break;
                }
            }

            // Only editing a predefined item is gated and charged; items the user added can be
            // renamed without credits.
            if(!AppSettings.FullApp && AppSettings.RewardedAdPackingListCredits <= 0 && isPredefinedItem)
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

            List<string> groupNames = AllGroups.Select(ag => ag.GroupName).ToList();

            // The dialog lets the user pick a group as well as a new name; the name being replaced
            // comes back in ItemNameToEdit.
            var result = await PopUpService.EditExistngItemNameEntryOkCancel(Content as AbsoluteLayout, groupNames, "Select A Group", itemToEdit.Group, "Edit Item Name", "", itemToEdit.ItemName, "Submit Edit", "Cancel");

            if (result == null)
            {
                return;
            }
            result.EditedItemName = result.EditedItemName?.Trim(); // removes white space front and back
            if (string.IsNullOrWhiteSpace(result.EditedItemName))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Edited", "The item was not edited because the item name was blank.");
                return;
            }

            var packingItemGroup = AllGroups.Where(w => w.GroupName == result.SelectedGroupName).FirstOrDefault();

            // The same case-insensitive duplicate check as for adding runs against the selected
            // group.
            if (PackingListService.GetPackingItems(packingItemGroup.GroupId).Any(a => a.Equals(result.EditedItemName, StringComparison.InvariantCultureIgnoreCase))
                || packingItemGroup.Any(a => a.ItemName.Equals(result.EditedItemName, StringComparison.InvariantCultureIgnoreCase)))
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "No Item Added", $"\"{result.EditedItemName}\" already exist on the list.");
                return;
            }

            PackingListService.EditPackingItem(packingItemGroup.GroupId, result.ItemNameToEdit, result.EditedItemName);

            var events = new Dictionary<string, string> { { packingItemGroup.GroupId, result.EditedItemName } };
            Microsoft.AppCenter.Analytics.Analytics.TrackEvent($"Packing List Item Added", events);

            // A credit is spent only when the gate above applied, so editing a user-added item
            // stays free.
            if (!AppSettings.FullApp && isPredefinedItem)
            {
                RemoveCreditAndUpdateLabel();
            }

            packingItemGroup.Expanded = true;
            UpdateListContent();
        }

        private async void DeleteGroup_Clicked(object sender, EventArgs e)
        {
            var view = (Button)sender;
            var groupToDelete = (view.CommandParameter as PackingItemGroup);

            // The service confirms and removes the group and its items, and may change AllGroups,
            // so the list is rebuilt afterwards.
            await PackingListService.DeleteGroupAndAllItems(Content as AbsoluteLayout, groupToDelete, AllGroups);
            UpdateListContent();
        }

        private async void EditGroupName_Clicked(object sender, EventArgs e)
        {
            var view = (ImageButton)sender;
            var groupToEdit = (view.CommandParameter as PackingItemGroup);

            // The service renames the group and moves its items over, then the list is rebuilt
            // from the updated AllGroups.
            await PackingListService.EditGroupNameAndAllItems(Content as AbsoluteLayout, groupToEdit, AllGroups);
            UpdateListContent();
        }

        private void HeaderTapped(object sender, EventArgs args)
        {
            var itemGroup = ((ImageButton)sender).CommandParameter as PackingItemGroup;
            // ExpandedGroups is built from AllGroups in the same order, so the index of the tapped
            // header also finds its source group, whose flag survives the rebuild.
            var index = ExpandedGroups.IndexOf(itemGroup);
            AllGroups[index].Expanded = !AllGroups[index].Expanded;

            UpdateListContent();
        }

        private async void ShowListOptions(object sender, EventArgs e)
        {
            // Hands the page's layout, list, collections and callbacks to the options menu, so its
            // choices act on this page's data and refresh this list.
            await PackingListService.ShowPackingListOptions(new Models.PackingListModels.PackingListOptionsModel()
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
            });
        }

        private async void ShowPurchasePopUp(AdRewardedTypeEnum adType)
        {
            // When an ad type is given, loading of the rewarded video starts now, so it may be
            // ready by the time the user taps a watch-ad button.
            if(adType != AdRewardedTypeEnum.None)
            {
                rewardedAd.InitializeRewardVideo(adType);
            }

            PurchaseService purchaseService = new PurchaseService();
            // Product details are fetched before the button text is set, so the localized price
            // can be shown on the button.
            await purchaseService.GetProductDetails();

            btnPurchase.Text = "Purchase Premium Version For " + AppSettings.ProductIdLocalizedPrice;

            // The overlay is set to zero opacity before it is made visible, so it fades in over
            // 300 ms instead of flashing.
            await PurchaseOverlayLayout.FadeTo(0, 0);
            PurchaseOverlayLayout.IsVisible = true;
            await PurchaseOverlayLayout.FadeTo(1, 300);
        }

        private async void BtnPurchase_Clicked(object sender, EventArgs e)
        {
            bool buyApp = true;
            // For these countdown types the user must confirm the purchase in an extra dialog
            // first; declining is reported as a canceled purchase.
            if (AppSettings.IsDisneyOrDisneylandCountdown)
            {
                buyApp = await PopUpService.ConfirmDLOrWDWOnly(Content as AbsoluteLayout);
            }

            PurchaseResultsModel purchaseResults = new PurchaseResultsModel();

            if (buyApp)
            {
                PurchaseService purchaseService = new PurchaseService();
                purchaseResults = await purchaseService.PurchaseApplication(activityIndicator, "Packing List");
            }
            else
            {
                purchaseResults.Purchased = false;
                purchaseResults.ResponseDialogMessage = "Purchase Canceled!";
            }

            // The overlay closes on both outcomes; only a successful purchase fades it out first.
            // The result dialog is shown either way.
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

        async void BtnNoThankYou_Clicked(object sender, EventArgs e)
        {
            await PurchaseOverlayLayout.FadeTo(0, 300);
            ClosePurchasePopUp();
        }

        private void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            NavigationDispatcher nav = new NavigationDispatcher(Navigation);
            nav.PushAsync(new PremiumDescriptionPage());
        }

        private async void CheckForPreviousPurchase(object sender, EventArgs e)
        {
            PurchaseService purchaseService = new PurchaseService();
            // A restored purchase closes the overlay and confirms it; otherwise the user is
            // offered a contact-developer email.
            if (await purchaseService.WasItemPurchased())
            {
                await PurchaseOverlayLayout.FadeTo(0, 300);
                ClosePurchasePopUp();
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Confirmed!", $"Your purchase has been reinstated.", "OK");
            }
            else if(await PopUpService.GeneralOkCancel(Content as AbsoluteLayout, "Purchase Not Found!","We could not find your previous purchase would you like to contact the developer?", "Contact Developer", "No Thank You", StackOrientation.Vertical))
            {
                await EmailService.SendContactDeveloperEmail();
            }
        }

        public void ShowHideActivityIndicator(bool showHide)
        {
            activityIndicator.IsVisible = showHide;
            activityIndicator.IsRunning = showHide;
        }

        public async Task<bool> ShowRewardedAd()
        {
            ShowHideActivityIndicator(true);
            // Polls every 500 ms while the ad is still loading, giving up after about 30 seconds;
            // a timeout returns false without showing the ad.
            int timeoutLimit = 60;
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

            // The result says whether the ad finished and earned its reward.
            return await rewardedAd.StartRewardedVideoAd();
        }

        private void ClosePurchasePopUp()
        {
            // Every watch-ad button is hidden here, so the next overlay shows only the one button
            // its caller makes visible.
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

        private async void btnWatchAdsPackingGroup_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            // After an ad that earned credits, group creation resumes at once.
            bool rewardEarned = await ShowAdAndRewardCredit();
            if (rewardEarned)
            {
                AddGroup();
            }
        }

        private async void btnWatchAdsPackingItem_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            bool rewardEarned = await ShowAdAndRewardCredit();
            if (rewardEarned)
            {
                // Replays the saved add-item tap, so the dialog opens with the group the user
                // tapped before.
                AddItem_Clicked(tempSender, tempEventArgs);
            }
        }

        private async void btnWatchAdsPackingEdit_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            // Awards credits only; the edit dialog is not reopened, so the user taps edit again.
            bool rewardEarned = await ShowAdAndRewardCredit();
        }

        private async void btnWatchAdsAddCredits_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            await ShowAdAndRewardCredit();
        }

        /// <summary>
        /// A successful ad adds three credits; a failed one shows an error. The overlay is closed
        /// in both cases and the result is returned, so callers know whether to resume.
        /// </summary>
        private async Task<bool> ShowAdAndRewardCredit()
        {
            bool rewardEarned = await ShowRewardedAd();
            if (!rewardEarned)
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "", "Something went wrong, please try again.", "Close");
            }
            else
            {
                AddCreditsAndUpdateLabel();
            }

            ClosePurchasePopUp();

            return rewardEarned;
        }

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

        void myBackButton_Clicked(object sender, EventArgs e)
        {
            // Runs the back-button handling and the pop on the main thread, in that order.
            Device.BeginInvokeOnMainThread(async () =>
            {
                OnBackButtonPressed();
                await new NavigationDispatcher(this.Navigation).PopAsync();
            });
        }

        private async void PrintButton_Clicked(object sender, EventArgs e)
        {
            GetUserSettingsForPdf();
        }

        private async void GetUserSettingsForPdf()
        {
            // The first use clears the "new" badge on the print button for good.
            if (!PdfSettings.UserHasUsedPrintPdf)
            {
                PdfSettings.UserHasUsedPrintPdf = true;
                PrintButtonNewBadge.BadgeText = "";
            }


            // Free users need the PDF unlock, which is earned by watching five ads, or the premium
            // version.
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

            var status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
            if (status != PermissionStatus.Granted)
            {
                await PopUpService.GeneralOk(Content as AbsoluteLayout, "Required!", $"{AppSettings.CurrentAppNameText} needs permission to the save files on this device to use this feature.", "OK");
                // The permission request is started without awaiting; the loop below polls its
                // status every 500 ms.
                _ = Permissions.RequestAsync<Permissions.StorageWrite>();

                TimeSpan timeSpan = new TimeSpan();
                while (await Permissions.CheckStatusAsync<Permissions.StorageWrite>() != PermissionStatus.Granted)
                {
                    await Task.Delay(500);
                    timeSpan = timeSpan.Add(TimeSpan.FromMilliseconds(500));
                    // After about 60 seconds without a grant, the method returns without opening
                    // the PDF dialog.
                    if(timeSpan.TotalSeconds > 60)
                    {
                        return;
                    }
                }
            }

            // All group names from the three lists are selected by default before the settings
            // dialog opens.
            List<string> allGroupnames = new List<string>();
            foreach (var selectedItem in PackingListService.GetAll3ListsGroupNames())
            {
                allGroupnames.Add(selectedItem.GroupName);
            }
            PdfSettings.SelectedLists = allGroupnames;

            // The dialog returns true only when the user confirms generating the PDF.
            if (await PopUpService.PdfSettingsCancel(Content as AbsoluteLayout))
            {
               PrepPdfSettingsForGeneration();
            }
        }

        private async void PrepPdfSettingsForGeneration()
        {
            activityIndicator.IsRunning = true;
            activityIndicator.IsVisible = true;
            // Generation runs while the spinner shows; the viewer opens only if it produced a file
            // path.
            PdfService.GeneratePdf(PackingListService.GetAll3ListsGroupsWithItems());

            if (!string.IsNullOrWhiteSpace(PdfSettings.PackingListPdfFilePath))
            {
                await new NavigationDispatcher(this.Navigation).PushAsync(new PdfViewerPage());
            }

            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
        }

        private void AddMoreCredits_Tapped(object sender, EventArgs e)
        {
            // Offers more credits only to free users; in the full app the tap does nothing.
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

        public void AddCreditsAndUpdateLabel()
        {
            // Each rewarded ad adds three credits.
            AppSettingsModel.RewardedAdPackingListCredits += 3;
        }

        public void RemoveCreditAndUpdateLabel()
        {
            // Each gated add or predefined-item edit spends one credit.
            AppSettingsModel.RewardedAdPackingListCredits -= 1;
        }

        private void btnWatchAdsPdfUnlock_Clicked(object sender, EventArgs e)
        {
            ClosePurchasePopUp();
            // Not awaited, so the ad loop runs on its own after the overlay closes.
            ShowAdAndRewardPdfUnlock();
        }

        private async void ShowAdAndRewardPdfUnlock()
        {
            // Keeps showing ads while each one succeeds and the congratulation dialog returns
            // true, so the user can earn several credits in a row.
            bool unlockMore = true;
            while (unlockMore)
            {
                bool rewardEarned = await ShowRewardedAd();
                if (!rewardEarned)
                {
                    unlockMore= false;
                    await PopUpService.GeneralOk(Content as AbsoluteLayout, "", "Printable/Emailable PDFs was not rewarded.", "Close");
                }
                else
                {
                    // PDF credits build up across sessions; for example, at 3 credits two more ads
                    // reach 5 and unlock PDFs for good.
                    AppSettings.RewardedAdPackingListPdfCredits++;
                    if(AppSettings.RewardedAdPackingListPdfCredits >= 5)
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
