/*
 * Menu and navigation handlers for the main page. Most tap handlers first play a short
 * shrink-and-restore scale animation on the tapped element and then call an Open method. Each Open
 * method pushes a new page instance through a NavigationDispatcher built over this page's
 * Navigation. BuildBannerMenu refills the shared BannerMenuObject collection with items whose
 * MenuItemAction points at those same Open methods, BannerMenuItem_Tapped runs the action of the
 * tapped item, and BannerMenu_SizeChanged sets item spacing from the item count. Pop-ups are
 * hosted in the page's Content, which must be an AbsoluteLayout, and the FirstTimeUserPopUpOpen
 * and ColorChooserOpen flags keep a second pop-up from opening while one is still awaited.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Shared.Enums;
using Shared.FrameworkOverrides;
using Shared.Interfaces;
using Shared.Models;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Shared.PopUpServiceFolder;
using Shared.Services;
using Shared.Pages.TabbedPagePackingList;
using Syncfusion.XForms.Buttons;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ImageFromXamarinUI;
using FFImageLoading.Transformations;
using Device = Xamarin.Forms.Device;

namespace Shared.Pages.MainPage
{
    public partial class MainPageFlyoutDetail : ContentPage
    {
        /// <summary>
        /// The prompt appears only when the notification service reports true. If the user picks
        /// "Check Them Later", nothing else happens and the user stays on this page.
        /// </summary>
        public async void CheckForPastDueNotifications()
        {
          var result = NotificationAppService.CheckForPastDueNotifications();
          if (result)
          {
            // The cast requires the page's Content to be an AbsoluteLayout; any other root would
            // throw InvalidCastException here and in every other pop-up call in this class.
            bool choice = await PopUpService.GeneralOkCancel((AbsoluteLayout)Content, "Sent Notifications", "Due to your trip date there are some vacation tips and/or reminder notifications that will not be sent to you.", "Go to notifications now", "Check Them Later");

            if (choice)
            {
              var navigationDispatcher = new NavigationDispatcher(Navigation);
              // This uses the constructor overload that takes a number, whereas
              // OpenNotificationListPage opens the same tabbed page without one.
              await navigationDispatcher.PushAsync(new DetailsListTabbedPage(2), true);
            }
          }
        }

        /// <summary>
        /// Adapts the XAML event signature so the event can reach OpenStartDatePickerBridge, which
        /// takes no arguments.
        /// </summary>
        public void OpenStartDatePicker(object sender, EventArgs e)
        {
            OpenStartDatePickerBridge();
        }

        /// <summary>
        /// A fresh dispatcher and a fresh page are created on every call, so repeated taps push
        /// separate instances rather than reusing one.
        /// </summary>
        public async void OpenImageLayoutPage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync(new PhotoGridPage(), true);
    }

    public async void OpenFullScreenSlideshowPage()
    {
        var navigationDispatcher = new NavigationDispatcher(Navigation);
        await navigationDispatcher.PushAsync(new FullScreenSlideshowPage(), true);
    }

    public async void OpenTriviaPage()
    {
      var navigationDispatcher = new NavigationDispatcher(Navigation);
      await navigationDispatcher.PushAsync(new Pages.TriviaPages.MainPage(), true);
    }

        public async void OpenBlogRssFeedPage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync(new BlogRssFeedPage(), true);
        }

        public async void OpenSettingsPage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync(new SettingsPage(), true);
        }

        public async void OpenVoteForNextFeaturePage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync(new VoteForNextFeaturePage(), true);
        }

        public async void OpenNotificationListPage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync( new DetailsListTabbedPage(), true);
        }

        public async void OpenWeatherPage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync(new Pages.WeatherPages.Weather(), true);
        }

        public async void OpenRidesPage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync(new RidesPage(), true);
        }

        public async void OpenYouTubePage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync(new YouTubeRssPage(), true);
        }

        /// <summary>
        /// Branches on the RuntimePlatform string; on platforms other than Android and iOS the
        /// method does nothing.
        /// </summary>
        public async void AddWidgetToHomeScreen()
        {
            

            if (Device.RuntimePlatform == "Android")
            {
                bool choice = await DisplayAlert("Widget Instructions", "\r\nThe version of android on this device requires you to place widgets manually, please follow the steps below.\r\nGetAppFeatureToggles\r\n1. Open the widget selector on your device (for most devices this can be done by long pressing on an empty spot on your home screen)\r\n\r\n2. Find Widget by name\r\n    \"Disney Countdown\"\r\n            or \r\n\"Countdown To The Mouse\"\r\n\r\n3. Press and hold down on widget and move it to an open place on your home screen and release your finger.\r\n\r\n\r\n\r\nWould you rather watch a video on how to do this?", "Show me the video", "No thank you");
                // DisplayAlert returns true only for the accept button ("Show me the video"), so
                // only that choice opens the video in the external launcher.
                if (choice == true)
                {
                    await Xamarin.Essentials.Launcher.OpenAsync(new System.Uri("https://youtu.be/SNz7E5NR6Bc"));
                }
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                bool choice = await DisplayAlert("Widget Instructions", "\r\nTo place the widget please follow the steps below.\r\n\r\n1. Open the widget selector on your device (for most devices this can be done by long pressing on an empty spot on your home screen)\r\n\r\n2. Press the (+) button in the top corner.\r\n\r\n3. Find Widget by name\r\n\"Countdown To The Mouse\"\r\n\r\n4. select the widget size that you want and click the add widget button at the bottom.\r\n\r\n\r\n\r\nWould you rather watch a video on how to do this?", "Show me the video", "No thank you");
                if (choice == true)
                {
                    await Xamarin.Essentials.Launcher.OpenAsync(new System.Uri("https://youtu.be/It4HPx-YOT8"));
                }
            }

        }

        /// <summary>
        /// Any exception from the share dependency is reported to Crashes.TrackError and then
        /// swallowed, so a failed share leaves the page running.
        /// </summary>
        public async void Share_Clicked()
        {
            try
            {
                await DependencyService.Get<IXamarinEssentialsShare>().ShareAppStoreListing();
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        async void GetFirstTimeUseInfo()
        {
            // Both guards are needed. The persisted setting stops the flow after it has completed
            // once, and the in-memory flag ignores a second call that arrives while the pop-up
            // from the first call is still awaited.
            if (AppSettings.FirstTimeUseQuestionsAnswered == false && !FirstTimeUserPopUpOpen)
            {

                if (VersionTracking.IsFirstLaunchEver)
                {
                    // Xamarin.Essentials reports IsFirstLaunchEver as true only on the first
                    // launch after install, so this event fires at most once per install.
                    Analytics.TrackEvent("New User");
                }

                // The 300 ms pause runs before the pop-up is shown.
                await Task.Delay(300);

                //This check is for christmas and new year first time users
                if (AppSettings.IsChristmasCountdown == false && AppSettings.IsNewYearCountdown == false)
                {

                    // The flag is raised before the await and cleared after it, which covers the
                    // whole time the pop-up is open.
                    FirstTimeUserPopUpOpen = true;
                    var departureDate = await PopUpService.FirstTimeUserInfo((AbsoluteLayout)Content);
                    FirstTimeUserPopUpOpen = false;
                    AppSettings.DepartureDate = departureDate;
                }

                // The flag is set even when the date pop-up was skipped for the seasonal
                // countdowns, so later calls bypass this whole block. The labels are then
                // refreshed and the welcome page is pushed, in that order.
                AppSettings.FirstTimeUseQuestionsAnswered = true;
                UpdateMainPageLabels();
                ShowWelcomePage();

            }
        }

        public void Help_Tapped(object sender, EventArgs e)
        {
            // The sender must be an ImageButton whose CommandParameter holds the help key. A key
            // with no matching details returns null, and in that case no alert is shown.
            HelpDetailsModel helpDetailsModel = HelpModel.GetHelpDetails(((ImageButton)sender).CommandParameter.ToString());

            if (helpDetailsModel != null)
            {
                DisplayAlert(helpDetailsModel.Title, helpDetailsModel.Message, helpDetailsModel.Cancel);
            }
        }

        public async void ShowWelcomePage()
        {
            // The setting is stored before the push starts, so it is already saved by the time the
            // welcome page is on screen.
            AppSettings.CheckForPastDueNotificationsOnMainPageLoad = true;
            
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            await navigationDispatcher.PushAsync(new WelcomePage(), true);

        }

        void ScSendNotifications_StateChanged(object sender, SwitchStateChangedEventArgs e)
        {
            // Changes made while either _pageLoad or _betweenConstructorAndOnAppearing is true are
            // ignored. Setting the switch's initial state therefore doesn't reset notifications;
            // only later changes do.
            if (_pageLoad == false && _betweenConstructorAndOnAppearing == false)
            {
                DisableOrResetNotificationsIfIOS();
            }
        }

        void DisableOrResetNotificationsIfIOS()
        {
            // Only iOS resets notifications through the dependency; on every other platform this
            // method does nothing.
            if (Device.RuntimePlatform == "iOS")
            {
                DependencyService.Get<INotificationHelper>().ResetNotificationsDependency();
            }
        }



        void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            navigationDispatcher.PushAsync(new PremiumDescriptionPage(), true);
        }

        void TermsofUseandPrivacyPolicy_Tapped(object sender, EventArgs e)
        {
            Launcher.OpenAsync(new Uri("https://www.apphost.example/privacy-policy-and-terms-of-use"));
        }

        /// <summary>
        /// The handlers in this group need the tapped element to be a StackLayout, because
        /// SimulateButtonClickAnimation scales it as one. Navigation starts only after the
        /// animation finishes.
        /// </summary>
        async void OpenPlanningResourcesPage_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenNotificationListPage();
        }

        async void OpenPackingListPage_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenPackingListPage();
        }

        public void OpenPackingListPage()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            navigationDispatcher.PushAsync(new PackingListTabbedPage(), true);
        }

        async void CircleImage_Tapped(object sender, EventArgs e)
        {
            // Unlike the other tap handlers, this one animates any View, so it also works when the
            // sender is an image rather than a StackLayout.
            await MainThread.InvokeOnMainThreadAsync(async () => {

                await (sender as View).ScaleTo(.8, 50);
                await (sender as View).ScaleTo(1, 50);
            });
            OpenImageLayoutPage();
        }

        async void OpenSetPhotosPage_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenImageLayoutPage();
        }

        async void OpenFullScreenSlideshowPage_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenFullScreenSlideshowPage();
        }

        async void OpenDisneyNewsPage_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenBlogRssFeedPage();
        }

        async void OpenWeatherPage_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenWeatherPage();
        }

        void btnAddWidgetToHomeScreen_Clicked(object sender, EventArgs e)
        {
            AddWidgetToHomeScreen();
        }

        async void OpenTriviaPage_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenTriviaPage();
    }

        /// <summary>
        /// Scales to 0.8 over 50 ms and back to 1 over 50 ms on the main thread, about 100 ms in
        /// all. It always returns true, and callers await it only so their navigation follows the
        /// animation.
        /// </summary>
        async Task<bool> SimulateButtonClickAnimation(object stackLayoutObject)
        {
            await MainThread.InvokeOnMainThreadAsync(async () => {

                await (stackLayoutObject as StackLayout).ScaleTo(.8, 50);
                await (stackLayoutObject as StackLayout).ScaleTo(1, 50);
            });
            return true;
        }

        async void btnRateUs_Clicked(object sender, EventArgs e)
        {
            var result = await PopUpService.GeneralOkCancelOther((AbsoluteLayout)Content, "Rate Us", "If you are enjoying the app, we would greatly appreciate if you would consider helping the future of the app by leaving us some positive feeback in the Google Play store.\n\nIf you are not happy with the app for any reason please let us know what we can do to make the app better.\n\nThank you,\n   Jordan", "Continue To Google Play", "Contact Developer", "Maybe Later");

            // The pop-up returns "choice1" for the first button and "choice2" for the second. An
            // empty result, or any other value such as the third button's, changes nothing and
            // leaves RateUsAnswered as it was.
            if (!(String.IsNullOrWhiteSpace(result)))
            {

                if (result == "choice1")
                {
                    AppSettings.RateUsAnswered = true;
                    // RateUsAnswered is stored before the external launch or the email starts.
                    await Xamarin.Essentials.Launcher.OpenAsync(new Uri(AppSettings.CurrentAppStoreUrl));
                }
                else if (result == "choice2")
                {
                    AppSettings.RateUsAnswered = true;
                    await EmailService.SendContactDeveloperEmail();
                }

            }
        }

        public async void ShareMiniWidget_Clicked()
        {
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            // This is the only push here that passes no second argument to PushAsync.
            await navigationDispatcher.PushAsync(new WidgetScreenshotPage());
        }

        async void btnShareMiniWidget_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            ShareMiniWidget_Clicked();
        }

        async void HeaderShareIcon_Clicked(object sender, EventArgs e)
        {
            Share_Clicked();
        }

        void BtnTwitter_Clicked(object sender, EventArgs e)
        {
            // Each social button logs the same "Social Icons" event, with a property naming which
            // link was used, and then opens the URL taken from AppSettings.
            Analytics.TrackEvent("Social Icons", new System.Collections.Generic.Dictionary<string, string> { { "Social Icons", "TwitterLink" } });
            Launcher.OpenAsync(new System.Uri(AppSettings.TwitterLink));
        }

        void BtnYouTube_Clicked(object sender, EventArgs e)
        {
            Analytics.TrackEvent("Social Icons", new System.Collections.Generic.Dictionary<string, string> { { "Social Icons", "YouTubeChannelLink" } });
            Launcher.OpenAsync(new System.Uri(AppSettings.YouTubeChannelLink));
        }

        void BtnFacebook_Clicked(object sender, EventArgs e)
        {
            Analytics.TrackEvent("Social Icons", new System.Collections.Generic.Dictionary<string, string> { { "Social Icons", "FacebookLink" } });
            Launcher.OpenAsync(new System.Uri(AppSettings.FacebookLink));
        }

        void BtnInstagram_Clicked(object sender, EventArgs e)
        {
            Analytics.TrackEvent("Social Icons", new System.Collections.Generic.Dictionary<string, string> { { "Social Icons", "InstagramLink" } });
            Launcher.OpenAsync(new System.Uri(AppSettings.InstagramLink));
        }
    
        async System.Threading.Tasks.Task<string> ScreenshotActiveMiniWidgetAndSave(string fileName = null, string fileFolderName = null)
        {



            // Whitespace counts as missing for both defaults. For example, with no arguments the
            // image is saved as the current app name plus ".png" in "CountdownScreenshots".
            if (string.IsNullOrWhiteSpace(fileName))
            {
                fileName = AppSettings.CurrentAppNameText;
            }

            if (string.IsNullOrWhiteSpace(fileFolderName))
            {
                fileFolderName = "CountdownScreenshots";
            }


            // CaptureImageAsync, from ImageFromXamarinUI, renders mainContentView to image data,
            // which is then handed straight to the file service.
            var blah = await (mainContentView).CaptureImageAsync();

            // Returns whatever string the platform file service's SavePicture gives back for the
            // saved picture.
            return DependencyService.Get<IFileService>().SavePicture($"{fileName}.png", blah, fileFolderName);

        }

        async private void ColorOptionsButton_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenColorChooser();
        }

        /// <summary>
        /// Why didnt I just espose the actual page? because i need it to be open/close togglable so before using it figure out the
        /// flow that i need, easier just to expose this method.
        /// </summary>
        public async void OpenColorChooser()
        {
            // The menu item is marked as visited even when the chooser is already open and no new
            // pop-up appears.
            MainPageMenuService.SetAlreadyVisited(MainPageMenuEnum.ChooseAppColor, true);
            if (!ColorChooserOpen)
            {
                // The flag stays true for as long as the color pop-up is awaited, so repeated taps
                // during that time are ignored.
                ColorChooserOpen = true;
                await PopUpService.ChangeColorCancel((AbsoluteLayout)Content, true);
                ColorChooserOpen = false;
        }
        }

        void BtnWeather_Clicked(object sender, EventArgs e)
        {
            OpenWeatherPage();
        }

        async void OpenRidesPage_Tapped(object sender, EventArgs e)
        {
            await SimulateButtonClickAnimation(sender);
            OpenRidesPage();
        }

        async void BannerMenuItem_Tapped(object sender, EventArgs e)
        {
            // The tap must carry TappedEventArgs whose Parameter is the BannerMenuModel bound to
            // the item; its MenuItemAction runs only after the animation.
            await SimulateButtonClickAnimation(sender);
            ((BannerMenuModel)((TappedEventArgs)e).Parameter).MenuItemAction.Invoke();
        }

        ObservableCollection<BannerMenuModel> BuildBannerMenu()
        {
            // The same collection instance is cleared and refilled, so anything bound to it
            // receives change notifications instead of having to rebind to a new list. The order
            // of the Add calls is the order the items appear in.
            BannerMenuObject.Clear();

            // Rides needs both flags. Every other conditional item depends on a single setting.
            if (AppSettings.ShowRidesPageForCurrentApp && AppSettings.ShowNewFeatureRidesPage)
            {
                // Icons are looked up by key in the application resources and cast to
                // FontImageSource; a missing key throws KeyNotFoundException.
                BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.Rides, Name = "Rides", Icon = (FontImageSource)Application.Current.Resources["FerrisWheelW"], MenuItemAction = OpenRidesPage }); 
            }

            if (AppSettings.ShowVideosForCurrentApp)
            {
                BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.Videos, Name = "Videos", Icon = (FontImageSource)Application.Current.Resources["PlayBoxOutlineG"], MenuItemAction = OpenYouTubePage });
            }

            if (AppSettings.ShowPlanningResourcesForCurrentApp)
            {
                BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.PlanningResources, Name = "Resources", Icon = (FontImageSource)Application.Current.Resources["PlanningResourcesIconW"], MenuItemAction = OpenNotificationListPage });
            }

            if (AppSettings.ShowPackingListForCurrentApp)
            {
                // The packing list takes its name and icon from AppSettings instead of the
                // resource dictionary, so both can differ from app to app.
                BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.PackingList, Name = AppSettings.PackingListName, Icon = AppSettings.PackingListIconW, MenuItemAction = OpenPackingListPage });
            }

            // Photos is always added, along with Minis, Slideshow, Colors and Vote below, so a
            // built menu has between 5 and 11 items.
            BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.SelectPhotos, Name = "Photos", Icon = (FontImageSource)Application.Current.Resources["ImageIconW"], MenuItemAction = OpenImageLayoutPage });

            if (AppSettings.ShowTriviaForCurrentApp)
            {
                BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.Trivia, Name = "Trivia", Icon = (FontImageSource)Application.Current.Resources["HeadQuestionW"], MenuItemAction = OpenTriviaPage });
            }

            if (AppSettings.ShowDisneyNewsForCurrentApp)
            {
                BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.DisneyNews, Name = "News", Icon = (FontImageSource)Application.Current.Resources["RssIconW"], MenuItemAction = OpenBlogRssFeedPage });
            }



            BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.ShareMiniWidget, Name = "Minis", Icon = (FontImageSource)Application.Current.Resources["AlbumG"], MenuItemAction = ShareMiniWidget_Clicked });
            BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.FullScreenSlideshow, Name = "Slideshow", Icon = (FontImageSource)Application.Current.Resources["SlideshowIconW"], MenuItemAction = OpenFullScreenSlideshowPage });
            BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.ChooseAppColor, Name = "Colors", Icon = (FontImageSource)Application.Current.Resources["PaletteG"], MenuItemAction = OpenColorChooser });
            BannerMenuObject.Add(new BannerMenuModel() { MainPageMenuID = MainPageMenuEnum.VoteForNextFeature, Name = "Vote", Icon = (FontImageSource)Application.Current.Resources["PollG"], MenuItemAction = OpenVoteForNextFeaturePage });

            return BannerMenuObject;
        }

        void BannerMenu_SizeChanged(object sender, EventArgs e)
        {


            // Width left after reserving 45 units per item is spread over the gaps between items.
            // For example, width 400 with 7 items gives (400 - 315) / 6 ≈ 14.2. Width 360 with 8
            // items gives 0. With no items built yet, the result is negative.
            double result = ((this.BannerMenu.Width - (45 * BannerMenuObject.Count)) / (BannerMenuObject.Count - 1));
            // The layout is replaced only when the computed spacing is above 10; otherwise the
            // existing ItemsLayout stays as it is.
            if (result > 10)
            {
                this.BannerMenu.ItemsLayout = new GridItemsLayout(Xamarin.Forms.ItemsLayoutOrientation.Horizontal)
                {
                    HorizontalItemSpacing = result //This is set based on Spacing value of 8 on the stacks. So ammend appropriately if different spacing is used.
                };
            }
        }
    }
}
