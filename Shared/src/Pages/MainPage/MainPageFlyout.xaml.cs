/*
 * Connects the menu side of a flyout page to its detail page so that they work as one screen. The
 * constructor hands the detail page the notification title, the menu list and the date and time
 * pickers. It forwards events raised on the menu side to detail handlers, and lets the detail page
 * open or close the flyout through events. It then binds each menu item to a detail method.
 * Choosing an item closes the flyout, runs that item's action and clears the selection.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Pages.MainPage;
using Xamarin.Essentials;

using Shared.Pages;

namespace Shared.Pages.MainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPageFlyout : FlyoutPage
    {
        public MainPageFlyout(string cameFromNotificationTitle = "") //Optional parameter. Other optional parameters should always be at the end as well so it doesn't bork other callers.
        {
            // This creates the XAML-named FlyoutPage and MainPageFlyoutDetail elements. Every
            // later line dereferences them, so this call must come first.
            InitializeComponent();

            // The default empty string is passed on unchanged. The detail page gets the title
            // before any of the handlers below are attached.
            MainPageFlyoutDetail.CameFromNotificationTitle = cameFromNotificationTitle;

            FlyoutPage.MenuListView.ItemSelected += HamburgerMenuListView_ItemSelected;
            // The detail page does not set IsPresented itself. It raises OpenFlyout and
            // CloseFlyout, and this page turns them into IsPresented changes.
            MainPageFlyoutDetail.OpenFlyout += OpenFlyout;

            MainPageFlyoutDetail.CloseFlyout += CloseFlyout;

            // The detail page gets a direct reference to the same ListView whose selections are
            // handled here.
            MainPageFlyoutDetail.HamburgerMenuListView = FlyoutPage.MenuListView;
            // These four subscriptions only relay events. Each event raised by the FlyoutPage
            // element goes straight to the detail handler of the same name, and this class adds no
            // logic in between.
            FlyoutPage.ShowOrHideMainPageControlPanels += MainPageFlyoutDetail.ShowOrHideMainPageControlPanels;
            FlyoutPage.ShowOrHideNewMainPageUI += MainPageFlyoutDetail.ShowOrHideNewMainPageUI;
            FlyoutPage.Show1RingOr4RingUI += MainPageFlyoutDetail.Show1RingOr4RingUI;
            FlyoutPage.RestartCountdownTimer += MainPageFlyoutDetail.RestartCountdownTimer;

            // The picker belongs to the FlyoutPage element, but the detail page holds a reference
            // to it and handles its Unfocused event. A date picked there therefore reaches the
            // detail page's StartDatePicker_Unfocused.
            MainPageFlyoutDetail.BridgedDatePicker = FlyoutPage.BridgedDatePicker;
            MainPageFlyoutDetail.BridgedDatePicker.Unfocused += MainPageFlyoutDetail.StartDatePicker_Unfocused;

            // This is the reverse direction: the detail page raises OpenStartDatePickerBridge to
            // make the FlyoutPage element open its picker.
            MainPageFlyoutDetail.OpenStartDatePickerBridge += FlyoutPage.OpenStartDatePicker;

            // The time picker is shared by reference only, and no event of it is hooked here.
            MainPageFlyoutDetail.BridgedTimePicker = FlyoutPage.BridgedTimePicker;

            // Runs last, over the items present in ItemsSource at this moment. Items added later
            // get no action from here.
            MapHamburgerMenuItemActionsToDetailsPage();
        }

        /// <summary>
        /// ItemsSource is treated as a list of groups. Each group is cast to
        /// HamburgerMenuItemListModel and enumerated as HamburgerMenuItem, and a group of another
        /// type makes the cast throw. Each item's MenuAction is replaced by the detail method
        /// chosen by its MainPageMenuID.
        /// </summary>
        private void MapHamburgerMenuItemActionsToDetailsPage()
        {
            foreach (var hamburgerMenuItemList in FlyoutPage.MenuListView.ItemsSource)
            {
                foreach (Models.HamburgerMenuItem item in (Models.HamburgerMenuItemListModel)hamburgerMenuItemList)
                {
                    switch (item.MainPageMenuID)
                    {
                        case Enums.MainPageMenuEnum.PlanningResources:
                            item.MenuAction = MainPageFlyoutDetail.OpenNotificationListPage;
                            break;
                        case Enums.MainPageMenuEnum.DisneyNews:
                            item.MenuAction = MainPageFlyoutDetail.OpenBlogRssFeedPage;
                            break;
                        case Enums.MainPageMenuEnum.PackingList:
                            item.MenuAction = MainPageFlyoutDetail.OpenPackingListPage;
                            break;
                        case Enums.MainPageMenuEnum.SelectPhotos:
                            item.MenuAction = MainPageFlyoutDetail.OpenImageLayoutPage;
                            break;
                        case Enums.MainPageMenuEnum.FullScreenSlideshow:
                            item.MenuAction = MainPageFlyoutDetail.OpenFullScreenSlideshowPage;
                            break;
                        case Enums.MainPageMenuEnum.Settings:
                            item.MenuAction = MainPageFlyoutDetail.OpenSettingsPage;
                            break;
                        case Enums.MainPageMenuEnum.Share:
                            item.MenuAction = MainPageFlyoutDetail.Share_Clicked;
                            break;
                        case Enums.MainPageMenuEnum.EmailDeveloper:
                            item.MenuAction = MainPageFlyoutDetail.ContactMe;
                            break;
                        case Enums.MainPageMenuEnum.AddWidgetToHomeScreen:
                            item.MenuAction = MainPageFlyoutDetail.AddWidgetToHomeScreen;
                            break;
                        case Enums.MainPageMenuEnum.AppHelp:
                            item.MenuAction = MainPageFlyoutDetail.AppHelp;
                            break;
                        case Enums.MainPageMenuEnum.AskAQuestion:
                            item.MenuAction = MainPageFlyoutDetail.AskAQuestion;
                            break;
                        case Enums.MainPageMenuEnum.Trivia:
                            item.MenuAction = MainPageFlyoutDetail.OpenTriviaPage;
                            break;
                        case Enums.MainPageMenuEnum.ReportABug:
                            item.MenuAction = MainPageFlyoutDetail.ReportABug;
                            break;
                        case Enums.MainPageMenuEnum.RequestAFeature:
                            item.MenuAction = MainPageFlyoutDetail.RequestAFeature;
                            break;
                        case Enums.MainPageMenuEnum.UnlockPremiumForFreeBeta:
                            item.MenuAction = MainPageFlyoutDetail.UnlockPremiumForFreeBETA;
                            break;
                        case Enums.MainPageMenuEnum.ShareMiniWidget:
                            item.MenuAction = MainPageFlyoutDetail.ShareMiniWidget_Clicked;
                            break;
                        case Enums.MainPageMenuEnum.UnlockPremiumForFreeShare:
                            item.MenuAction = MainPageFlyoutDetail.UnlockPremiumForFreeSHARE;
                            break;
                        case Enums.MainPageMenuEnum.UnlockPremiumYouTubeSubscribe:
                            item.MenuAction = MainPageFlyoutDetail.UnlockPremiumYouTubeSubscribe;
                            break;
                        case Enums.MainPageMenuEnum.UnlockPremiumInstagramFollow:
                            item.MenuAction = MainPageFlyoutDetail.UnlockPremiumInstagramFollow;
                            break;
                        case Enums.MainPageMenuEnum.VoteForNextFeature:
                            item.MenuAction = MainPageFlyoutDetail.OpenVoteForNextFeaturePage;
                            break;
                        case Enums.MainPageMenuEnum.Videos:
                            item.MenuAction = MainPageFlyoutDetail.OpenYouTubePage;
                            break;
                        case Enums.MainPageMenuEnum.Weather:
                            item.MenuAction = MainPageFlyoutDetail.OpenWeatherPage;
                            break;

                        // Any ID without a case keeps whatever MenuAction it already had.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles taps on the menu ListView.
        /// </summary>
        void HamburgerMenuListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = (Models.HamburgerMenuItem)((ListView)sender).SelectedItem;
            // Setting SelectedItem to null below raises ItemSelected again with a null item. This
            // check turns that second call into a no-op.
            if (item != null)
            {
                // The flyout is hidden before the action runs, so whatever the action opens
                // appears with the menu closed.
                this.IsPresented = false;
                item.MenuAction.Invoke();

                ((ListView)sender).SelectedItem = null;
            }
        }

        /// <summary>
        /// Raised by the detail page to show the menu.
        /// </summary>
        void OpenFlyout()
        {
            this.IsPresented = true;
        }

        /// <summary>
        /// Raised by the detail page to hide the menu.
        /// </summary>
        void CloseFlyout()
        {
            this.IsPresented = false;
        }
    }
}
