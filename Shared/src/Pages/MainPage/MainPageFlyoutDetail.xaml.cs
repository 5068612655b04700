/*
 * Drives the main countdown page: it loads remote feature toggles, fills the banner menu, reacts
 * to the notification the app was opened from, and keeps the background, labels, badges and
 * pop-ups current. The constructor starts the toggle download on a background task, and
 * InitializeAppFeatureToggles moves its UI work back onto the main thread. Each OnAppearing then
 * runs a main-thread pass and a one-shot 500 ms timer for the slower work: the midnight refresh,
 * the blog-post badge, the background cross-fade and the slideshow timer. OnDisappearing undoes
 * that work by unloading the countdown view model, removing an open pop-up and stopping the
 * slideshow timer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Shared.Models;
using System.Threading.Tasks;
using Shared.Services;
using Shared.PopUpServiceFolder;
using System.Threading;
using Shared.Enums;
using Microsoft.Toolkit.Parsers.Rss;
using Shared.FirebaseModels;
using Shared.Interfaces;
using Shared.ViewModels;
using Shared.ViewModels.Base;

namespace Shared.Pages.MainPage
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPageFlyoutDetail : ContentPage
    {
        /// <summary>
        /// CheckForNewBlogPosts searches this collection for the news entry whose badge it updates,
        /// so the entry must be present here for the badge to change.
        /// </summary>
        public ObservableCollection<BannerMenuModel> BannerMenuObject = new ObservableCollection<BannerMenuModel>();

        //Vars
        bool ColorChooserOpen;
        /// <summary>
        /// Set to true only while the constructor and OnAppearing run, and false once each has
        /// finished.
        /// </summary>
        private bool _pageLoad;
        /// <summary>
        /// True from the end of the constructor until OnAppearing first runs.
        /// </summary>
        private bool _betweenConstructorAndOnAppearing;
        bool FirstTimeUserPopUpOpen;
        /// <summary>
        /// Held so that StartSlideshowIfEnabled can stop the previous timer before it starts a new
        /// one, and so OnDisappearing can stop it.
        /// </summary>
        StoppableTimerService slideshowTimer = null;
        public Xamarin.Forms.DatePicker BridgedDatePicker;
        public Xamarin.Forms.TimePicker BridgedTimePicker;
        public ListView HamburgerMenuListView;
        /// <summary>
        /// These callbacks are set by the hosting page; calling one that was never assigned throws
        /// a NullReferenceException.
        /// </summary>
        public Action OpenFlyout;
        public Action CloseFlyout;
        public Action OpenStartDatePickerBridge;
        /// <summary>
        /// Read and partly cleared in OnAppearing, so a title that is cleared is not acted on again
        /// when the page reappears.
        /// </summary>
        public string CameFromNotificationTitle;

        /// <summary>
        /// The toggle download is not awaited, so the constructor returns before
        /// AppSettings.AppFeatureToggles is filled. HamburgerMenuListView must already be assigned
        /// when InitializeAppFeatureToggles runs.
        /// </summary>
        public MainPageFlyoutDetail()
        {
            _pageLoad = true;

            InitializeComponent();

            WeatherButton.Source = ImageSource.FromResource("Shared.Images.WeatherIcons.rain-snow-showers-day.png");

            AnimatedCountdownStackLayout.BindingContext = new AnimatedCountdownViewModel();

            //Initialize FeatureToggles
            Task.Factory.StartNew(async () =>
            {
                // The result is stored in AppSettings before InitializeAppFeatureToggles runs, and
                // that method reads every toggle from there.
                AppSettings.AppFeatureToggles = await new AppFeatureTogglesService().GetAppFeatureToggles();
                InitializeAppFeatureToggles();
            });

            _pageLoad = false;
            _betweenConstructorAndOnAppearing = true;
        }

        /// <summary>
        /// Quick UI setup is done first. The main-thread block then handles labels and
        /// notifications, and a one-shot timer defers the heavier work by 500 ms.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if(AppSettings.ShowNewMainPageUI)
            {
                // The countdown view model is loaded only when the new UI is active; with the old
                // UI it stays unloaded.
                await (AnimatedCountdownStackLayout.BindingContext as BaseAnimatedCountdownViewModel)?.LoadAsync();
            }

            BindingContext = new AppSettingsModel();

            BannerMenu.ItemsSource = BuildBannerMenu();

            _betweenConstructorAndOnAppearing = false;
            _pageLoad = true;

            //Main thread start
            MainThread.BeginInvokeOnMainThread(() =>
            {
                UpdateMainPageLabels();
                GetFirstTimeUseInfo();

                if(AppSettings.MainPageControlPanelsIsVisible)
                {
                    //If weedget is in use then make button invisible
                    btnAddWidgetToHomeScreen.IsVisible = !DependencyService.Get<IUpdateWidget>().WidgetIsInUse();
                }

                //Show pop up for new Beta is a notification is clicked
                if(!string.IsNullOrWhiteSpace(CameFromNotificationTitle))
                {
                    // Apart from a title that contains "Beta", a beta member who has not yet seen
                    // the message is also shown it, but only when some notification title is
                    // present.
                    if (CameFromNotificationTitle.Contains("Beta") || (AppSettings.JoinedBeta && !AppSettings.NewBetaMessageAlreadyShown))
                    {
                        AppSettings.ShowNewMainPageUI = true;
                        ShowOrHideNewMainPageUI(true);
                        DisplayBetaNotification();
                        // The title is cleared so the beta pop-up does not open again the next
                        // time the page appears.
                        if (CameFromNotificationTitle.Contains("Beta")) CameFromNotificationTitle = "";
                    }
                    // The title is not cleared here. Repeats are blocked by
                    // FreeYouTubeInstagramPopUpAlreadyShown, which is set after the pop-up closes.
                    if (CameFromNotificationTitle == "GetAppForFreeYouTubeAndInstagram" && !AppSettings.FreeYouTubeInstagramPopUpAlreadyShown)
                    {
                        DisplayGetPremiumForFreeYouTubeInstagramPopUp();
                    }
                    if (CameFromNotificationTitle.Contains("Trivia"))
                    {
                        CameFromNotificationTitle = "";
                        OpenTriviaPage();
                    }
                }

                //Show New UI message
                if (!AppSettings.NewUIMessageAlreadyShown && AppSettings.AppDownloadDate <= new DateTime(2022, 8, 20))
                {
                    // The flag is set before the pop-up opens, so the message is shown only once
                    // even if the page disappears while it is open. It targets users whose
                    // download date is on or before a fixed cutoff.
                    AppSettings.NewUIMessageAlreadyShown = true;
                    string generalMessage = "I added 2 new designs for the homepage. You can toggle between the 2 new designs, as well as the old design, by using the menu in the top left."
                        + "\n\nI also added a feature that was highly requested, which is displaying the remaining time as Days, Hours, Minutes and Seconds."
                        + "\nThe widgets also received the Days, Hours and Minutes design."
                        + "\n\nEnjoy!"
                        + "\n\tObvevia";
                    PopUpService.GeneralOk((AbsoluteLayout)Content, "New Homepage Designs!", generalMessage, "Close");
                }

                //Start back up timer if app load or any of the above took more time than expected
                Device.StartTimer(TimeSpan.FromMilliseconds(500), () =>
                {
                    // Returning false at the end makes this timer fire once; the work runs on the
                    // main thread because it changes views.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        //Show Image based on Departure date for today if at midnight
                        UpdateUIAtMidnight();

                        CheckForNewBlogPosts();

                        LoadNextBackground();

                        StartSlideshowIfEnabled();

                        //When the app goes over time check for New Past Due notifications
                        if (AppSettings.CheckForPastDueNotificationsOnMainPageLoad)
                        {
                            // The flag is cleared after the check, so the past-due check runs only
                            // on the first main-page load after it was set.
                            CheckForPastDueNotifications();
                            AppSettings.CheckForPastDueNotificationsOnMainPageLoad = false;
                        };

                        //If IOS, the first time use Q&A is complete, and permission is not given then display Error Prompt 
                        if (Device.RuntimePlatform == "iOS" && AppSettings.FirstTimeUseQuestionsAnswered)
                        {
                            // When permission is granted the notifications are handled by
                            // DisableOrResetNotificationsIfIOS. The error label is shown only
                            // while permission is missing.
                            if (DependencyService.Get<INotificationHelper>().IOSNotificationPermissionsIsGrantedDependency())
                            {
                               DisableOrResetNotificationsIfIOS();
                            }
                            lblIOSNotificationError.IsVisible = !DependencyService.Get<INotificationHelper>().IOSNotificationPermissionsIsGrantedDependency();
                        };
                    });
                    return false;
                });
            });
            //Main thread end

            _pageLoad = false;
        }

        /// <summary>
        /// A pop-up is found by its ClassId being nameof(PopUpService) and removed from the root
        /// AbsoluteLayout, so it does not stay on screen when the page returns.
        /// </summary>
        protected override async void OnDisappearing()
        {
            base.OnDisappearing();

            await (AnimatedCountdownStackLayout.BindingContext as BaseAnimatedCountdownViewModel)?.UnloadAsync();

            if (PopUpService.PopUpIsOpen)
            {
                //Remove pop up if open
                var v = (Content as AbsoluteLayout).Children.Where(w => w.ClassId == nameof(PopUpService)).FirstOrDefault();
                if (v != null) (Content as AbsoluteLayout).Children.Remove(v);
                // Afterwards PopUpService sets default results for its pending task sources.
                PopUpService.SetDefaultResultsFrorAllTCS();
            }

            //Stop Timer
            slideshowTimer?.Stop();
        }

        /// <summary>
        /// Runs its work on the main thread, so it can be called from the background toggle task.
        /// On Android without the full app it matches the four unlock items to their toggles. It
        /// then decides on the rate-us button, reads the app price and shows or hides the weather
        /// button. The price is found by reflection: the property of CurrentAppPrices whose name
        /// equals AppSettings.CurrentAppNameEnum is read from the toggles. For that reason every
        /// app name needs a property with the same name.
        /// </summary>
        public void InitializeAppFeatureToggles()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                //Android - Lock or Unlock appropriate UnlockPremiumForFree... titled menu items
                if (!AppSettings.FullApp && AppSettings.IsAndroid)
                {
                    // The last element of the menu list is a group of items, and the four unlock
                    // items are looked up inside it by MainPageMenuID.
                    var betaMenuItem = (HamburgerMenuListView.ItemsSource as List<HamburgerMenuItemListModel>).LastOrDefault()
                        .Where(f => f.MainPageMenuID == MainPageMenuEnum.UnlockPremiumForFreeBeta).FirstOrDefault();
                    if (betaMenuItem != null) betaMenuItem.MenuItemIsVisable = AppSettings.AppFeatureToggles.ShowGetAppForFreeBETA;

                    var shareMenuItem = (HamburgerMenuListView.ItemsSource as List<HamburgerMenuItemListModel>).LastOrDefault()
                        .Where(f => f.MainPageMenuID == MainPageMenuEnum.UnlockPremiumForFreeShare).FirstOrDefault();
                    if (shareMenuItem != null) shareMenuItem.MenuItemIsVisable = AppSettings.AppFeatureToggles.ShowGetAppForFreeSHARE;

                    var instagramMenuItem = (HamburgerMenuListView.ItemsSource as List<HamburgerMenuItemListModel>).LastOrDefault()
                        .Where(f => f.MainPageMenuID == MainPageMenuEnum.UnlockPremiumInstagramFollow).FirstOrDefault();
                    if (instagramMenuItem != null) instagramMenuItem.MenuItemIsVisable = AppSettings.AppFeatureToggles.ShowGetAppForFreeInstagram;
                    
                    var youTubeMenuItem = (HamburgerMenuListView.ItemsSource as List<HamburgerMenuItemListModel>).LastOrDefault()
                        .Where(f => f.MainPageMenuID == MainPageMenuEnum.UnlockPremiumYouTubeSubscribe).FirstOrDefault();
                    if (youTubeMenuItem != null) youTubeMenuItem.MenuItemIsVisable = AppSettings.AppFeatureToggles.ShowGetAppForFreeYouTube;

                    //If there are no unlock for free options open - remove unlock for free section
                    if (!AppSettings.AppFeatureToggles.ShowGetAppForFreeBETA || betaMenuItem == null || !betaMenuItem.MenuItemIsVisable)
                    {
                        // Each nested test passes when its toggle is off or its item is missing.
                        // The last group is removed only when all four tests pass, that is, when
                        // no unlock item would be visible.
                        if (!AppSettings.AppFeatureToggles.ShowGetAppForFreeSHARE || shareMenuItem == null || !shareMenuItem.MenuItemIsVisable)
                        {
                            if (!AppSettings.AppFeatureToggles.ShowGetAppForFreeInstagram || instagramMenuItem == null || !instagramMenuItem.MenuItemIsVisable)
                            {
                                if (!AppSettings.AppFeatureToggles.ShowGetAppForFreeYouTube || youTubeMenuItem == null || !youTubeMenuItem.MenuItemIsVisable)
                                {

                                    (HamburgerMenuListView.ItemsSource as List<HamburgerMenuItemListModel>).Remove(
                                        (HamburgerMenuListView.ItemsSource as List<HamburgerMenuItemListModel>).LastOrDefault());

                                    var temp = (HamburgerMenuListView.ItemsSource as List<HamburgerMenuItemListModel>);
                                    // A List raises no change notifications, so ItemsSource is set
                                    // to null and then back to the same list to make the ListView
                                    // rebuild without the removed group.
                                    HamburgerMenuListView.ItemsSource = null;
                                    HamburgerMenuListView.ItemsSource = temp;

                                }
                            }
                        }
                    }
                }

                //Show Rate Us Button
                if (!AppSettings.RateUsAnswered
                    && AppSettings.AppFeatureToggles.ShowRateUsButton == true
                    && btnAddWidgetToHomeScreen.IsVisible == false
                    && btnRateUs.IsVisible == false
                    && AppSettings.RateUsShownCount < 5
                    )
                {
                    //Only show rate us button after the first week
                    if ((DateTime.Now - AppSettings.AppDownloadDate).Days > 7)
                    {
                        // The counter is raised each time the button is shown, and the button is
                        // offered only while the count is below 5. The age test uses whole days: 7
                        // days and 23 hours gives Days = 7, which fails "> 7", so the button first
                        // appears on day 8.
                        AppSettings.RateUsShownCount ++;
                        btnRateUs.IsVisible = true;
                        await btnRateUs.FadeTo(1, 1000);
                    }

                }

                //Set Current App Price
                AppSettings.CurrentAppPriceEnum = (AppPriceEnum)typeof(CurrentAppPrices)
                                                    .GetProperty(AppSettings.CurrentAppNameEnum.ToString())
                                                    .GetValue(AppSettings.AppFeatureToggles.CurrentAppPrices, null);

                //Show Weather Page
                WeatherButton.IsVisible = AppSettings.AppFeatureToggles.ShowWeatherPage;

            });
        }

        /// <summary>
        /// The flag is set only after the pop-up closes and only when notification details were
        /// found, so with no details the beta message can be tried again later.
        /// </summary>
        private async void DisplayBetaNotification()
        {
            //Get Current Notification Details
            var notification = NotificationAppService.GetNotificationDetails("BetaUpdate03222023").FirstOrDefault();

            if (notification != null)
            {
                //Update Flag
                await PopUpService.GeneralOk((AbsoluteLayout)Content, notification.MessageTitle, notification.MessageDescription, "Close");
                AppSettings.NewBetaMessageAlreadyShown = true;
            }

        }

        /// <summary>
        /// After the pop-up closes, the flyout is opened so the user can reach the Contact Me menu
        /// item that the message points to.
        /// </summary>
        private async void DisplayGetPremiumForFreeYouTubeInstagramPopUp()
        {
            await PopUpService.GeneralOk((AbsoluteLayout)Content, "Get Premium For Free!",
                    "Simply Subscribe to us on YouTube or Follow us on Instagram."
                    + "\n\nLet me know via email."
                    + "\n\n(Use the Contact Me link in the menu)" 
                    + "\n\nAfter I receive your email I will send you a code to unlock the premium version.",
                    "Close");
            AppSettings.FreeYouTubeInstagramPopUpAlreadyShown = true;
            OpenFlyout();
        }

        void hamburgerButton_Clicked(object sender, EventArgs e)
        {
            OpenFlyout();
        }

        /// <summary>
        /// The methods below are thin async void wrappers, called from the menu, around
        /// EmailService and PopUpService. Their exceptions are not returned to the caller.
        /// </summary>
        public async void ContactMe()
        {
            await EmailService.SendContactMeEmail();
        }

        public async void AskAQuestion()
        {
            await EmailService.SendAskAQuestionEmail();
        }

        public async void AppHelp()
        {
            await EmailService.SendAppHelpEmail();
        }

        public async void RequestAFeature()
        {
            await EmailService.SendRequestAFeatureEmail();
        }

        public async void ReportABug()
        {
            await EmailService.SendReportABugEmail();
        }

        public async void UnlockPremiumForFreeBETA()
        {
            await PopUpService.UnlockPremiumForFreeBETA((AbsoluteLayout)Content);
        }

        public async void UnlockPremiumYouTubeSubscribe()
        {
            await PopUpService.UnlockPremiumYouTubeSubscribe((AbsoluteLayout)Content);
        }

        public async void UnlockPremiumInstagramFollow()
        {
            await PopUpService.UnlockPremiumInstagramFollow((AbsoluteLayout)Content);
        }

        public async void UnlockPremiumForFreeSHARE()
        {
            //Show Pop Up with text and close button
            await PopUpService.UnlockPremiumForFreeSHARE((AbsoluteLayout)Content);
        }

        /// <summary>
        /// This does nothing when the old UI is shown, because the countdown view model is used
        /// only by the new UI.
        /// </summary>
        public async void RestartCountdownTimer()
        {
            //Restart timer by Loading the countdown
            if (AppSettings.ShowNewMainPageUI)
            {
                await (AnimatedCountdownStackLayout.BindingContext as BaseAnimatedCountdownViewModel)?.LoadAsync();
            }
        }

        /// <summary>
        /// Two background images are stacked and cross-faded. The one whose opacity is not zero is
        /// treated as the visible one, so the hidden image gets the next photo and the two fade in
        /// opposite directions over 500 ms. Both ring images get the same photo.
        /// </summary>
        public async void LoadNextBackground()
        {
            await MainThread.InvokeOnMainThreadAsync(async () => 
            {
                // Each call takes the next photo from the slideshow sequence, so the photo changes
                // with every call, whether from OnAppearing or the slideshow timer.
                var imageName = AppSettingsService.GetNextPhotoForSlideshow();

                if (imgBackgroundImage1.Opacity != 0)
                {
                    imgBackgroundImage2.Source = imageName;
                    RingImage1.Source = imageName;
                    RingImage4.Source = imageName;

                    await Task.WhenAll(imgBackgroundImage1.FadeTo(0, 500), imgBackgroundImage2.FadeTo(1, 500));

                    // The image cache is cleared after every change, so old photos are not kept in
                    // memory.
                    await FFImageLoading.ImageService.Instance.InvalidateCacheAsync(FFImageLoading.Cache.CacheType.All);
                }
                else
                {
                    imgBackgroundImage1.Source = imageName;
                    RingImage1.Source = imageName;
                    RingImage4.Source = imageName;

                    await Task.WhenAll(imgBackgroundImage2.FadeTo(0, 500), imgBackgroundImage1.FadeTo(1, 500));

                    await FFImageLoading.ImageService.Instance.InvalidateCacheAsync(FFImageLoading.Cache.CacheType.All);
                }
            });
        }

        /// <summary>
        /// Event handler for the error label or button; it passes the call to the public method.
        /// </summary>
        void ShowPermissionErrorPopUp(object sender, EventArgs e)
        {
            ShowPermissionErrorPopUp();
        }

        public async void ShowPermissionErrorPopUp()
        {
            // Permission is checked again after the user answers, because the user may have
            // granted it in the Settings screen. Only then are the notifications reset and the
            // label hidden. Otherwise the label stays visible.
            if (DependencyService.Get<INotificationHelper>().IOSNotificationPermissionsIsGrantedDependency())
            {
                lblIOSNotificationError.IsVisible = false;
            }
            else
            {
                var notificationHelper = DependencyService.Get<INotificationHelper>();
                lblIOSNotificationError.IsVisible = true;
                var result = await PopUpService.GeneralOkCancel((AbsoluteLayout)Content, "Required!",
                   $"{AppSettings.CurrentAppNameText} needs permission to send you notifications in order to function correctly."
                   + " In the Settings screen please select Notifications and select \"Allow Notifications\".",
                    "Continue To Settings Screen", "Continue Blocking Notifications",
                    StackOrientation.Vertical,TextAlignment.Center);
                if(result == true)
                {
                    notificationHelper.GetNotificationPermissionsDependency();
                }
                if (notificationHelper.IOSNotificationPermissionsIsGrantedDependency())
                {
                    //Reset notifications to start timers again
                    notificationHelper.ResetNotificationsDependency();
                    
                    //must have set notifications back on so hide
                    lblIOSNotificationError.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Any running timer is stopped and dropped first, so each call leaves only one timer
        /// running. The new timer calls LoadNextBackground at the interval in minutes: a value of 5
        /// changes the background every five minutes.
        /// </summary>
        public void StartSlideshowIfEnabled()
        {
            //Stop Timer
            if (slideshowTimer != null )
            {
                slideshowTimer?.Stop();
                slideshowTimer = null;
            }

            if (slideshowTimer == null)
            {
                //Create New Slideshow
                slideshowTimer = new StoppableTimerService(TimeSpan.FromMinutes(AppSettings.SelectedSlideshowIntervalMinuteValue), LoadNextBackground);

                //Start New Slideshow
                slideshowTimer.Start();
            }
            else
            {
                //Start Old Slideshow
                slideshowTimer.Start();
            }

        }

        /// <summary>
        /// Runs only when news is enabled for the current app. A one-shot 10 ms timer hands the RSS
        /// fetch to a background task, and the badge is then changed on the main thread.
        /// </summary>
        public void CheckForNewBlogPosts()
        {
            if (AppSettings.ShowDisneyNewsForCurrentApp)
            {
                Device.StartTimer(TimeSpan.FromMilliseconds(10), () =>
                {

                    Task.Factory.StartNew(async () =>
                    {

                        string newCountString = string.Empty;
                        var newPosts = await RssService.GetNewPosts();

                        if (newPosts != null)
                        {

                            int newPostCount = newPosts.Count();
                            // A null result or zero new posts leaves the string empty, and then
                            // the badge is left as it was instead of being set to "0".
                            if (newPostCount > 0)
                            {
                                newCountString = newPostCount.ToString();
                            }
                        }

                        if (newCountString != string.Empty)
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {

                                // The badge is found by MainPageMenuID; if the news entry is not
                                // in BannerMenuObject, nothing changes.
                                var updateBadge = BannerMenuObject.Where(w => w.MainPageMenuID == MainPageMenuEnum.DisneyNews).FirstOrDefault();

                                if (updateBadge != null)
                                {
                                    updateBadge.BadgeText = newCountString;
                                }

                            });
                        }

                    });

                    return false;
                });
            }
        }

        /// <summary>
        /// Copies the days-left count and the departure date and time from AppSettings into the
        /// label and the bridged pickers. BridgedDatePicker and BridgedTimePicker must be assigned
        /// before this is called.
        /// </summary>
        public void UpdateMainPageLabels()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                lblDaysToGo.Text = AppSettings.DaysLeft.ToString();

                BridgedDatePicker.Date = AppSettings.DepartureDate;
                BridgedTimePicker.Time = AppSettings.DepartureTime;
            });
        }

        /// <summary>
        /// The delay is the time until the next midnight. At 22:30 it is 1 h 30 min. At midnight
        /// the timer refreshes the labels and then calls this method again to schedule the
        /// following midnight. Each call starts its own chain.
        /// </summary>
        public void UpdateUIAtMidnight()
        {
            Device.StartTimer(DateTime.Today.AddDays(1) - DateTime.Now, () =>
            {
                UpdateMainPageLabels();
                UpdateUIAtMidnight();
                return false;
            });
        }

        /// <summary>
        /// After the start date changes, the flyout is closed, the day count is refreshed and
        /// overdue notifications are checked against the new date.
        /// </summary>
        public void StartDatePicker_Unfocused(object sender, FocusEventArgs e)
        {
            CloseFlyout();
            UpdateMainPageLabels();
            CheckForPastDueNotifications();
        }

        /// <summary>
        /// The widget button is set together with the panel, which overrides the widget-in-use
        /// check done in OnAppearing.
        /// </summary>
        public void ShowOrHideMainPageControlPanels(bool showControls = true)
        {
            buttonsFrame.IsVisible = showControls;
            btnAddWidgetToHomeScreen.IsVisible = showControls;
        }

        /// <summary>
        /// The countdown view model is loaded or unloaded before visibility changes, so its timer
        /// runs only while the new UI is shown. The new header, new UI and OldUIPlaceHolder follow
        /// showNewUI. The two background images and the days-left frame take the opposite value.
        /// </summary>
        public async void ShowOrHideNewMainPageUI(bool showNewUI = false)
        {
            var countdownViewModel = AnimatedCountdownStackLayout.BindingContext as BaseAnimatedCountdownViewModel;
            if (showNewUI == true)
            {
                await countdownViewModel?.LoadAsync();
            }
            else
            {
                await countdownViewModel?.UnloadAsync();
            }

            HeaderLabel.IsVisible = showNewUI;
            NewMainPageUI.IsVisible = showNewUI;
            OldUIPlaceHolder.IsVisible = showNewUI;

            imgBackgroundImage1.IsVisible = !showNewUI;
            imgBackgroundImage2.IsVisible = !showNewUI;
            frmDaysLeft.IsVisible = !showNewUI;
        }

        /// <summary>
        /// Only the value 4 shows the four-ring grid. Any other value, such as 1 or 0, shows the
        /// one-ring grid.
        /// </summary>
        public async void Show1RingOr4RingUI(int show1RingOr4Ring = 4)
        {
            if (show1RingOr4Ring == 4)
            {
                grid4Ring.IsVisible = true;
                grid1Ring.IsVisible = false;
            }
            else
            {
                grid4Ring.IsVisible = false;
                grid1Ring.IsVisible = true;
            }
        }
    }
}
