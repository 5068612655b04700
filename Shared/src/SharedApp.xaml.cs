/*
 * Builds the application at startup and chooses its first page. The trivia app variant gets a
 * navigation page straight away. Every other variant applies theme colours, shrinks font resources
 * when needed, runs settings upkeep, listens for "Push" messages and then routes to a page picked
 * from a notification name. Routing starts App Center, records analytics events, and matches the
 * name against fixed names and patterns. The countdown variant also hooks Firebase notification
 * events and logs each deleted notification by its title.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.FirebasePushNotification;
using Shared.Enums;
using Shared.Interfaces;
using Shared.Models;
using Shared.Pages;
using Shared.Pages.MainPage;
using Shared.Pages.TabbedPagePackingList;
using Shared.Pages.TriviaPages;
using Shared.Pages.WeatherPages;
using Shared.Services;
using Syncfusion.Licensing;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared
{
    public partial class SharedApp : Application
    {
        /// <summary>
        /// renderNotificationName is handed to the routing method once the constructor has
        /// finished; null or blank gives the plain flyout start page.
        /// </summary>
        public SharedApp(string renderNotificationName = null)
        {
            SyncfusionLicenseProvider.RegisterLicense("SYNCFUSION_LICENSE_KEY");
            // Loads the XAML resources, which must exist before the font resource keys below are
            // reassigned.
            InitializeComponent();

            VersionTracking.Track();

            // The trivia variant stops here, so none of the settings upkeep, subscriptions or
            // notification routing below run for it.
            if (AppSettings.CurrentAppNameEnum == AppNameEnum.DisneyTrivia)
            {
                MainPage = new NavigationPage(new Shared.Pages.TriviaPages.MainPage());
            }
            else
            {
                AppColorService.SetAppThemeColors();

                // With a font scale above 1 or a small screen, each auto-size key is pointed at a
                // smaller font resource. For example, AutoSizeFontLrgToMed takes MediumFont, so
                // every page bound to those keys renders one step smaller.
                if (AppSettings.DeviceFontScale > 1 || AppSettings.IsSmallScreen)
                {
                    Application.Current.Resources["AutoSizeFontLrgToMed"] = Application.Current.Resources["MediumFont"];
                    Application.Current.Resources["AutoSizeFontMedToSml"] = Application.Current.Resources["SmallFont"];
                    Application.Current.Resources["AutoSizeFontSmlToMcro"] = Application.Current.Resources["MicroFont"];
                    Application.Current.Resources["AutoSizeFontSmlToMcroDatePicker"] = Application.Current.Resources["MicroFontDatePicker"];
                    Application.Current.Resources["AutoSizeFontSmlToMcroButton"] = Application.Current.Resources["MicroFontButton"];
                }

                AppSettingsService.InitializeSettingIfFirstUse();
                AppSettingsService.ResetVariablesDueToUpdate();
                AppSettingsService.ReportStatsForFirstLaunchForCurrentVersion();

                // The message payload is treated as a notification name and routed like a launch
                // name. Routing replaces MainPage, so it is moved onto the main thread.
                MessagingCenter.Subscribe<object, string>(this, "Push", async (sender, favoriteID) =>
                {
                    await Device.InvokeOnMainThreadAsync(async () =>
                    {
                        MapNotificatioToCorrectPage(favoriteID);
                    });
                });

                // App-level bindings resolve against this settings model.
                BindingContext = new AppSettingsModel();

                if (Device.RuntimePlatform == nameof(Device.Android))
                {
                    // Only Android asks the platform notification helper to schedule its
                    // notification and days-left alarms.
                    DependencyService.Get<INotificationHelper>().SetNotificationAndDaysLeftAlarmsDependency();
                }

                // Queued rather than called directly, so the root page is set after the
                // constructor returns.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    MapNotificatioToCorrectPage(renderNotificationName);
                });

                // Only the countdown variant subscribes to Firebase notification events.
                if (AppSettings.IsDisneyCountdown)
                {
                    CrossFirebasePushNotification.Current.OnTokenRefresh += Current_OnTokenRefresh;
                    CrossFirebasePushNotification.Current.OnNotificationAction += Current_OnNotificationAction;
                    CrossFirebasePushNotification.Current.OnNotificationDeleted += Current_OnNotificationDeleted;
                }
            }
        }

        /// <summary>
        /// Tests run in order, and the first match wins. "AddedPicsBeach10252022" opens the photo
        /// grid. Any name with a space, such as "Park Beta News", opens the blog feed before the
        /// Beta check is reached. "Beta2" opens the flyout. An unmatched name such as "TenDaysLeft"
        /// opens the details tabs on tab 2.
        /// </summary>
        private void MapNotificatioToCorrectPage(string notificationName)
        {
            AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};" + $"ios={AppSettings.AppCenterSecretIos}",
                  typeof(Analytics), typeof(Crashes));

            // Null, empty and whitespace-only names all count as a launch without a notification.
            if (string.IsNullOrWhiteSpace(notificationName))
            {
                Analytics.TrackEvent("Open App No Notification");
                MainPage = new MainPageFlyout("");
            }
            else
            {
                Analytics.TrackEvent("Open App With Notification");
                var d = new Dictionary<string, string>
                {
                    { "Notification Tapped", notificationName }
                };
                Analytics.TrackEvent("Notifications", d);

                if (notificationName == "UnlockSlideshowAndPhotos" || notificationName == "AddedPicsUDC09082022" || notificationName == "AddedPicsBeach10252022")
                {
                    MainPage = new NavigationPage(new PhotoGridPage(notificationName));
                }
                else if (notificationName.Contains(" "))
                {
                    // Names containing a space are treated as blog titles. On iOS the list is
                    // read, extended and assigned back so the setter stores the updated list.
                    if(AppSettings.IsIOS)
                    {
                        var viewedTitles = RssService.ViewedBlogTitles;
                        viewedTitles.Add(notificationName);
                        RssService.ViewedBlogTitles = viewedTitles;
                    }

                    var dBlog = new Dictionary<string, string>
                    {
                        { "After Received", "Clicked" }
                    };
                    // Uses the same "FBN " plus title event name as the deletion handler, so
                    // clicks and deletions of one title are recorded under one event.
                    Analytics.TrackEvent("FBN " + notificationName, dBlog);

                    MainPage = new NavigationPage(new BlogRssFeedPage(notificationName));
                }
                else if (notificationName == "NewFeaturePrintableLists")
                {
                    MainPage = new NavigationPage(new Shared.Pages.TabbedPagePackingList.PackingListTabbedPage(notificationName));
                }
                else if (notificationName.Contains("NewUI4Rings") ||
                         notificationName.Contains("Beta") ||
                         notificationName == "NewFeatureTrivia" ||
                         notificationName == "TriviaReminderZeroDays" ||
                         notificationName == "TriviaReminderThreeDays" ||
                         notificationName == "GetAppForFreeYouTubeAndInstagram")
                {
                    // These names open the flyout, which receives the name to act on.
                    MainPage = new MainPageFlyout(notificationName);
                }
                else if (notificationName == "NewFeatureMiniWidgets")
                {
                    MainPage = new NavigationPage(new WidgetScreenshotPage(notificationName));
                }
                else if (notificationName == "HaveYouVotedYet")
                {
                    MainPage = new NavigationPage(new VoteForNextFeaturePage(notificationName));
                }
                else if (notificationName == "NewVideosPage")
                {
                    MainPage = new NavigationPage(new YouTubeRssPage(notificationName));
                }
                else if (notificationName == "YourVotesHaveBeenHeardWeather")
                {
                    MainPage = new NavigationPage(new Weather(notificationName));
                }
                else
                {
                    // Fallback for every other name: the details tabbed page opened on tab index
                    // 2, carrying the name.
                    MainPage = new NavigationPage(new DetailsListTabbedPage(selectedTab: 2, renderNotificationName: notificationName));
                }

            }
        }

        /// <summary>
        /// Records a dismissed notification as an analytics event tagged "Deleted".
        /// </summary>
        private void Current_OnNotificationDeleted(object source, FirebasePushNotificationDataEventArgs e)
        {
            AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};" + $"ios={AppSettings.AppCenterSecretIos}",
                  typeof(Analytics), typeof(Crashes));
            var dBlog = new Dictionary<string, string>
            {
                { "After Received", "Deleted" }
            };
            // A payload without a "title" entry is recorded with an empty title.
            e.Data.TryGetValue("title", out var title);
            Analytics.TrackEvent("FBN " + title?.ToString(), dBlog);
        }

        private void Current_OnNotificationAction(object source, FirebasePushNotificationResponseEventArgs e)
        {
        }

        private void Current_OnTokenRefresh(object source, FirebasePushNotificationTokenEventArgs e)
        {
        }

        protected override void OnStart()
        {
            // App Center is also started from each routing call and from the deletion handler.
            AppCenter.Start($"android={AppSettings.AppCenterSecretAndroid};" + $"ios={AppSettings.AppCenterSecretIos}", typeof(Analytics), typeof(Crashes));
        }

        protected override void OnSleep()
        {
            // The save is not awaited, so OnSleep returns before the properties are written.
            Application.Current.SavePropertiesAsync();
        }

        protected override void OnResume()
        {
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The tap parameter must be a string holding an absolute URI; otherwise the Uri
            // constructor throws before the system launcher opens it.
            Launcher.OpenAsync(new Uri(((TappedEventArgs)e).Parameter.ToString()));
        }
    }
}
