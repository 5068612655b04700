/*
 * Builds the main page's flyout menu and passes the user's actions in it on to the page that owns
 * it. The constructor loads the XAML and exposes the date picker, time picker and list view
 * through public fields. It then fills the list with headed groups of menu items, and AppSettings
 * flags decide which entries and groups appear. The menu items and the handlers below call the
 * public Action fields, so the owner must supply those callbacks; a handler whose field is still
 * null throws NullReferenceException when it runs. Leaving the date or time picker ends with a
 * call to RestartCountdownTimer.
 */
using FFImageLoading.Transformations;
using ImageFromXamarinUI;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Shared.ExtentionMethods;
using Shared.Models;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Shared.Pages.MainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPageFlyoutFlyout : ContentPage
    {
        /// <summary>
        /// Holds the menu groups in display order; each element is one headed group of items, and
        /// the whole list becomes the list view's ItemsSource.
        /// </summary>
        private List<HamburgerMenuItemListModel> HamburgerMenuItems = new List<HamburgerMenuItemListModel>();
        /// <summary>
        /// Refers to the XAML list view so code outside this page can reach it; the constructor
        /// sets it before PopulateHamburgerMenu, which reads it.
        /// </summary>
        public ListView MenuListView;

        /// <summary>
        /// Callbacks the owner assigns; menu items carry them as MenuAction, and the handlers
        /// further down invoke them directly.
        /// </summary>
        public Action ContactMe;
        public Action ReportABug;
        public Action RequestAFeature;
        public Action AskAQuestion;
        public Action AppHelp;
        public Action OpenNotificationListPage;
        public Action OpenPackingListPage;
        public Action OpenWeatherPage;
        public Action OpenVoteForNextFeaturePage;
        public Action OpenYouTubePage;
        public Action OpenImageLayoutPage;
        public Action OpenBlogRssFeedPage;
        public Action OpenTriviaPage;
        public Action OpenFullScreenSlideshowPage;
        public Action OpenSettingsPage;
        public Action Share_Clicked;
        public Action ShareMiniWidget_Clicked;
        public Action AddWidgetToHomeScreen;
        public Action UnlockPremiumForFreeBETA;
        public Action UnlockPremiumYouTubeSubscribe;
        public Action UnlockPremiumInstagramFollow;
        public Action UnlockPremiumForFreeSHARE;
        public Action RestartCountdownTimer;
        /// <summary>
        /// Expose the XAML date and time pickers so code outside this page can reach them.
        /// </summary>
        public DatePicker BridgedDatePicker;
        public TimePicker BridgedTimePicker;
        /// <summary>
        /// Receive the new switch state or ring count from the toggle and radio button handlers
        /// below.
        /// </summary>
        public Action<bool> ShowOrHideMainPageControlPanels;
        public Action<bool> ShowOrHideNewMainPageUI;
        public Action<int> Show1RingOr4RingUI;

        #region Construction
        public MainPageFlyoutFlyout()
        {
            // Must run first, because it creates FlyoutStartDatePicker, FlyoutStartTimePicker and
            // HamburgerMenuListView, which the next lines copy into public fields.
            InitializeComponent();

            BridgedDatePicker = FlyoutStartDatePicker;
            BridgedTimePicker = FlyoutStartTimePicker;
            MenuListView = HamburgerMenuListView;

            // Runs after MenuListView is set because it ends by assigning
            // MenuListView.ItemsSource.
            PopulateHamburgerMenu();
        }

        protected override void OnAppearing()
        {
            // Refreshed each time the flyout appears; there is no space after the colon, so
            // version 2.1 shows as Version:2.1.
            lblVersion.Text = "Version:" + VersionTracking.CurrentVersion;
        }
        #endregion

        private void PopulateHamburgerMenu()
        {
            // Group one always holds Weather, VoteForNextFeature, SelectPhotos,
            // FullScreenSlideshow and ShareMiniWidget. Videos, PlanningResources, PackingList,
            // DisneyNews and Trivia are added only when their AppSettings flag is true, so the
            // group has five to ten items in this fixed order.
            HamburgerMenuItemListModel one = new HamburgerMenuItemListModel();

            one.Add(new HamburgerMenuItem { MenuItemIcon = AppSettings.PackingListIcon, MainPageMenuID = Enums.MainPageMenuEnum.Weather, MenuItemText = Enums.MainPageMenuEnum.Weather.Label(), MenuAction = OpenWeatherPage });

            // Each icon is looked up in the application resources and cast to FontImageSource.
            // Every key used here must therefore exist as a font image, or building the menu
            // throws.
            one.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["Poll"], MainPageMenuID = Enums.MainPageMenuEnum.VoteForNextFeature, MenuItemText = Enums.MainPageMenuEnum.VoteForNextFeature.Label(), MenuAction = OpenVoteForNextFeaturePage });

            if (AppSettings.ShowVideosForCurrentApp)
                one.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["PlayBoxOutline"], MainPageMenuID = Enums.MainPageMenuEnum.Videos, MenuItemText = "Videos", MenuAction = OpenYouTubePage });

            if (AppSettings.ShowPlanningResourcesForCurrentApp)
                one.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["PlanningResourcesIcon"], MainPageMenuID = Enums.MainPageMenuEnum.PlanningResources, MenuItemText = Enums.MainPageMenuEnum.PlanningResources.Label(), MenuAction = OpenNotificationListPage });

            if (AppSettings.ShowPackingListForCurrentApp)
                one.Add(new HamburgerMenuItem { MenuItemIcon = AppSettings.PackingListIcon, MainPageMenuID = Enums.MainPageMenuEnum.PackingList, MenuItemText = AppSettings.PackingListName, MenuAction = OpenPackingListPage });

            one.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["ImageIcon"], MainPageMenuID = Enums.MainPageMenuEnum.SelectPhotos, MenuItemText = Enums.MainPageMenuEnum.SelectPhotos.Label(), MenuAction = OpenImageLayoutPage });

            if (AppSettings.ShowDisneyNewsForCurrentApp)
                one.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["RssIcon"], MainPageMenuID = Enums.MainPageMenuEnum.DisneyNews, MenuItemText = Enums.MainPageMenuEnum.DisneyNews.Label(), MenuAction = OpenBlogRssFeedPage });

            if (AppSettings.ShowTriviaForCurrentApp)
                one.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["HeadQuestion"], MainPageMenuID = Enums.MainPageMenuEnum.Trivia, MenuItemText = Enums.MainPageMenuEnum.Trivia.Label(), MenuAction = OpenTriviaPage });

            one.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["SlideshowIcon"], MainPageMenuID = Enums.MainPageMenuEnum.FullScreenSlideshow, MenuItemText = Enums.MainPageMenuEnum.FullScreenSlideshow.Label(), MenuAction = OpenFullScreenSlideshowPage });
            one.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["ShareIcon"], MainPageMenuID = Enums.MainPageMenuEnum.ShareMiniWidget, MenuItemText = Enums.MainPageMenuEnum.ShareMiniWidget.Label(), MenuAction = ShareMiniWidget_Clicked });

            one.Heading = "Pages";

            // Group two always has the same seven items, from Settings to AddWidgetToHomeScreen;
            // no flag changes its entries.
            HamburgerMenuItemListModel two = new HamburgerMenuItemListModel
            {
                new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["SettingsIcon"], MainPageMenuID = Enums.MainPageMenuEnum.Settings, MenuItemText = Enums.MainPageMenuEnum.Settings.Label(), MenuAction = OpenSettingsPage },
                new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["ShareIcon"], MainPageMenuID = Enums.MainPageMenuEnum.Share, MenuItemText = Enums.MainPageMenuEnum.Share.Label(), MenuAction = Share_Clicked },
                new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["EmailIcon"], MainPageMenuID = Enums.MainPageMenuEnum.AppHelp, MenuItemText = Enums.MainPageMenuEnum.AppHelp.Label(), MenuAction = AppHelp },
                new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["EmailIcon"], MainPageMenuID = Enums.MainPageMenuEnum.EmailDeveloper, MenuItemText = Enums.MainPageMenuEnum.EmailDeveloper.Label(), MenuAction = ContactMe },
                new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["EmailIcon"], MainPageMenuID = Enums.MainPageMenuEnum.RequestAFeature, MenuItemText = Enums.MainPageMenuEnum.RequestAFeature.Label(), MenuAction = RequestAFeature },
                new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["EmailIcon"], MainPageMenuID = Enums.MainPageMenuEnum.ReportABug, MenuItemText = Enums.MainPageMenuEnum.ReportABug.Label(), MenuAction = ReportABug },
                new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["AddWidgetIcon"], MainPageMenuID = Enums.MainPageMenuEnum.AddWidgetToHomeScreen, MenuItemText = Enums.MainPageMenuEnum.AddWidgetToHomeScreen.Label(), MenuAction = AddWidgetToHomeScreen }
            };

            two.Heading = "Extras";

            // Groups show in the order they are added, so Pages comes before Extras.
            HamburgerMenuItems.Add(one);
            HamburgerMenuItems.Add(two);

            // A third group is added only on Android when FullApp is false. For example, FullApp
            // false, IsAndroid true and IsDisneyCountdown true give three groups, the last holding
            // the YouTube and Instagram unlock items.
            if (AppSettings.FullApp == false && AppSettings.IsAndroid)
            {
                HamburgerMenuItemListModel three = new HamburgerMenuItemListModel();

                three.Heading = "Unlock Premium For Free";

                // The two checks exclude each other, so the group always gets exactly two items.
                // It gets share and beta unlock when IsDisneyCountdown is false, and YouTube
                // subscribe and Instagram follow when it is true.
                if (AppSettings.IsDisneyCountdown == false)
                {
                    three.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["Star"], MainPageMenuID = Enums.MainPageMenuEnum.UnlockPremiumForFreeShare, MenuItemText = Enums.MainPageMenuEnum.UnlockPremiumForFreeShare.Label(), MenuAction = UnlockPremiumForFreeSHARE, MenuItemIsVisable = true });
                    three.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["Star"], MainPageMenuID = Enums.MainPageMenuEnum.UnlockPremiumForFreeBeta, MenuItemText = Enums.MainPageMenuEnum.UnlockPremiumForFreeBeta.Label(), MenuAction = UnlockPremiumForFreeBETA, MenuItemIsVisable = true });
                }

                if (AppSettings.IsDisneyCountdown == true)
                {
                    three.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["Star"], MainPageMenuID = Enums.MainPageMenuEnum.UnlockPremiumYouTubeSubscribe, MenuItemText = Enums.MainPageMenuEnum.UnlockPremiumYouTubeSubscribe.Label(), MenuAction = UnlockPremiumYouTubeSubscribe, MenuItemIsVisable = true });
                    three.Add(new HamburgerMenuItem { MenuItemIcon = (FontImageSource)Application.Current.Resources["Star"], MainPageMenuID = Enums.MainPageMenuEnum.UnlockPremiumInstagramFollow, MenuItemText = Enums.MainPageMenuEnum.UnlockPremiumInstagramFollow.Label(), MenuAction = UnlockPremiumInstagramFollow, MenuItemIsVisable = true });
                }

                HamburgerMenuItems.Add(three);
            }

            // Set once, after every group exists; HamburgerMenuItems is a plain List, so later
            // changes to it raise no collection change notification for the view.
            MenuListView.ItemsSource = HamburgerMenuItems;
        }

        private void StartDatePicker_Focused(object sender, FocusEventArgs e)
        {
            // Reset on every focus so the picker can't go back before the current moment;
            // DateTime.Now also carries the time of day.
            FlyoutStartDatePicker.MinimumDate = DateTime.Now;
        }
        /// <summary>
        /// Event-handler overload so XAML events can open the picker; it forwards to the
        /// parameterless version.
        /// </summary>
        public void OpenStartDatePicker(object sender, EventArgs e)
        {
            OpenStartDatePicker();
        }
        public void OpenStartDatePicker()
        {
            // Focusing a Xamarin.Forms DatePicker opens its picker, which also raises
            // StartDatePicker_Focused and so refreshes MinimumDate.
            FlyoutStartDatePicker.Focus();
        }
        private void StartDatePicker_Unfocused(object sender, FocusEventArgs e)
        {
            // Leaving the picker restarts the countdown so it uses the date just chosen;
            // RestartCountdownTimer must already be assigned.
            RestartCountdownTimer();
        }

        private void TermsofUseandPrivacyPolicy_Tapped(object sender, EventArgs e)
        {
            // Opens the page with the system launcher; the returned task is not awaited, so the
            // handler returns at once.
            Launcher.OpenAsync(new Uri("https://www.trip-timer.example/privacy-policy-and-terms-of-use"));
        }

        public void switchMainControls_Toggled(object sender, ToggledEventArgs e)
        {
            // Passes the switch's new on/off state straight to the owner.
            ShowOrHideMainPageControlPanels(e.Value);
        }
        private void switchShowNewMainPageUI_Toggled(object sender, ToggledEventArgs e)
        {
            ShowOrHideNewMainPageUI(e.Value);
        }
        private void RadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Every radio button change arrives here, whether checked or unchecked. Only the "1
            // Ring" button becoming checked yields 1; every other case, including "1 Ring" being
            // unchecked, yields 4.
            if (((RadioButton)sender).Content.ToString() == "1 Ring" && e.Value)
                Show1RingOr4RingUI(1);
            else
                Show1RingOr4RingUI(4);
        }
        private void FlyoutStartTimePicker_Unfocused(object sender, FocusEventArgs e)
        {
            // As with the date picker, leaving the time picker restarts the countdown with the new
            // time.
            RestartCountdownTimer();
        }
    }
}
