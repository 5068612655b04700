/*
 * Static helpers over Xamarin.Essentials Preferences, plus the app's startup and update routines.
 * Each typed getter has a fixed fallback for a missing key, and the nullable-date and time-span
 * pairs store values in a different form than they return. InitializeSettingIfFirstUse seeds
 * defaults once, and ResetVariablesDueToUpdate applies per-call, per-version and one-time
 * migrations, each gated by flags and install date. ReportStatsForFirstLaunchForCurrentVersion
 * sends a stats event after an update. The slideshow helpers step through the selected-image list
 * in AppSettings and return a name with a platform-specific suffix.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using Shared.Enums;
using Shared.Images;
using Shared.Models;

using Xamarin.Essentials;
using Xamarin.Forms;

namespace Shared.Services
{
    public static class AppSettingsService
    {
        /// <summary>
        /// A missing key reads as 0, so callers cannot tell a stored 0 from an absent key.
        /// </summary>
        public static int GetInt(string propertyName)
        {
            return Preferences.Get(propertyName, 0);
        }

        public static void SetInt(string propertyName, int value)
        {
            Preferences.Set(propertyName, value);
        }

        public static double GetDouble(string propertyName)
        {
            return Preferences.Get(propertyName, 0.0d);
        }

        public static void SetDouble(string propertyName, double value)
        {
            Preferences.Set(propertyName, value);
        }

        /// <summary>
        /// Callers choose the fallback for a missing key; it is false unless one is given.
        /// </summary>
        public static bool GetBool(string propertyName, bool defaultValue = false)
        {
            return Preferences.Get(propertyName, defaultValue);
        }

        public static void SetBool(string propertyName, bool value)
        {
            Preferences.Set(propertyName, value);
        }

        /// <summary>
        /// A missing key returns the given fallback, an empty string by default, so the result is
        /// null only if null is passed as the fallback.
        /// </summary>
        public static string GetString(string propertyName, string defaultValue = "")
        {
            return Preferences.Get(propertyName, defaultValue);
        }

        public static void SetString(string propertyName, string value)
        {
            Preferences.Set(propertyName, value);
        }

        public static void RemovePreferences(string propertyName)
        {
            Preferences.Remove(propertyName);
        }

        /// <summary>
        /// A missing key yields the current time at the moment of the call, so an unset date looks
        /// the same as one just stored.
        /// </summary>
        public static DateTime GetDateTime(string propertyName)
        {
            return Preferences.Get(propertyName, System.DateTime.Now);
        }

        public static void SetDateTime(string propertyName, DateTime value)
        {
            Preferences.Set(propertyName, value);
        }

        public static DateTime? GetNullableDateTime(string propertyName)
        {
            // A fixed sentinel date means "no value". It is the fallback for a missing key, so
            // both a missing key and a stored value equal to it come back as null.
            var value = Preferences.Get(propertyName, DateTime.ParseExact("11/01/2011", "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
            if (value == System.DateTime.ParseExact("11/01/2011", "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture))
            {
                return null;
            }
            else
            {
                return value;
            }
        }

        public static void SetNullableDateTime(string propertyName, DateTime? value)
        {
            // Null removes the key instead of storing anything, so the getter above falls back to
            // its sentinel and returns null.
            if (!value.HasValue)
            {
                Preferences.Remove(propertyName);
            }
            else
            {
                Preferences.Set(propertyName, value.Value);
            }
        }

        public static TimeSpan GetTimeSpan(string propertyName)
        {
            // The span is stored as a double count of minutes. For example, SetTimeSpan with 1 h
            // 30 min stores 90.0, this reads it back as 1:30:00, and a missing key gives
            // TimeSpan.Zero.
            return TimeSpan.FromMinutes(Preferences.Get(propertyName, 0.0d));
        }

        public static void SetTimeSpan(string propertyName, TimeSpan value)
        {
            Preferences.Set(propertyName, value.TotalMinutes);
        }

        public static string GetCurrentAppStoreUrl()
        {
            string _storeUrl = "";

            try
            {
                // Only Android picks a listing per app variant, and an AppNameEnum value with no
                // case here leaves the empty string. Every other platform gets the same single
                // listing whatever the variant. Any exception is swallowed, so the caller gets
                // whatever was set so far.
                if (Device.RuntimePlatform == Device.Android)
                {
                    switch (AppSettings.CurrentAppNameEnum)
                    {
                        case AppNameEnum.CountdownToTheMouse:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.DisneyCountdown";
                            break;

                        case AppNameEnum.CountdownToTheBeach:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.BeachCountdown";
                            break;

                        case AppNameEnum.CountdownToTheMouseDisneyland:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.DisneylandCountdown";
                            break;

                        case AppNameEnum.UniversalStudiosCountdown:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.UniversalCountdown";
                            break;

                        case AppNameEnum.CountdownToTheCruise:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.CruiseCountdown";
                            break;

                        case AppNameEnum.CountItDown:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.CountItDownCountdown";
                            break;

                        case AppNameEnum.CountdownToTheWedding:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.WeddingCountdown";
                            break;

                        case AppNameEnum.DisneyTrivia:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.DisneyTrivia";
                            break;

                        case AppNameEnum.BirthdayCountdown:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.BirthdayCountdown";
                            break;
                        case AppNameEnum.DisCruiseCountdown:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.DisCruiseCountdown";
                            break;
                        case AppNameEnum.HolidayCountdown:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.HolidayCountdown";
                            break;
                        case AppNameEnum.NewYearCountdown:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.NewYearCountdown";
                            break;
                        case AppNameEnum.VacationCountdown:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.VacationCountdownApp";
                            break;
                        case AppNameEnum.ChristmasCountdown:
                            _storeUrl = "https://play.google.com/store/apps/details?id=com.example.ChristmasCountdown";
                            break;
                    }
                }
                else
                {
                    // iOS 
                    _storeUrl = "https://apps.apple.com/us/app/countdown-to-the-mouse/id0000000000";
                }
            }
            catch (System.Exception ex)
            {
            }

            return _storeUrl;
        }

        public static void InitializeSettingIfFirstUse()
        {
            // The block runs once per install, because the completion flag is set inside it and
            // later calls skip it while that flag stays true.
            if (!AppSettings.FirstUseInitializationComplete)
            {
                AppSettings.AppDownloadDate = System.DateTime.Now;
                AppSettings.DisneyWorld = true;
                // TimeOfDay keeps only the clock part, so the quiet-hours window here runs from
                // 21:00 to 08:00, crossing midnight.
                AppSettings.NoNotifyStart = DateTime.Parse("9:00 PM").TimeOfDay;
                AppSettings.NoNotifyFinish = DateTime.Parse("8:00 AM").TimeOfDay;
                AppSettings.DisneyHotel = true;
                AppSettings.SendNotifications = true;
                // Both the default image and the currently shown image start as the variant's
                // default photo.
                AppSettings.DefaultImage = MasterPhotos.GetCurrentAppDefaltImage();
                AppSettings.SelectedImage = MasterPhotos.GetCurrentAppDefaltImage();
                AppSettings.SelectedSlideshowInterval = "1 Day";
                AppSettings.FirstUseInitializationComplete = true;
                AppSettings.ProductIdLocalizedPrice = "$3.99";
                AppSettings.SendNewBlogPostNotifications = true;
                AppSettings.ShowNewUI4Ring = true;
                AppSettings.ShowNewMainPageUI = true;

                // AppCenter.Start must run before Analytics.TrackEvent for the event to be sent.
                // The value NEW separates first-install subscriptions from the Existing ones
                // reported by ResetVariablesDueToUpdate.
                if (AppSettings.IsAndroidDisneyCountdown)
                {
                    FirebaseNotificationService.SubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.DisneyNews);

                    // Send start information to analytics
                    AppCenter.Start("android=" + AppSettings.AppCenterSecretAndroid + ";" + "ios=" + AppSettings.AppCenterSecretIos,
                               typeof(Analytics), typeof(Crashes));

                    var _eventProperties = new Dictionary<string, string>
                                    {
                                        { "Subscribed DisneyNews", "NEW" }
                                    };

                    Analytics.TrackEvent("Firebase Subscription", _eventProperties);
                }
            }
        }

        public static void ReportStatsForFirstLaunchForCurrentVersion()
        {
            // Fires on the first launch of a newly installed version, but not on the very first
            // launch after install, so fresh installs send nothing here.
            if (VersionTracking.IsFirstLaunchForCurrentVersion && !VersionTracking.IsFirstLaunchEver)
            {
                /* Turn on Analytics */
                AppCenter.Start("android=" + AppSettings.AppCenterSecretAndroid + ";" + "ios=" + AppSettings.AppCenterSecretIos,
                                typeof(Analytics), typeof(Crashes));

                // Send All Stats for New Version Update

                var _eventProperties = new Dictionary<string, string>
                {
                    { "FullApp", AppSettings.FullApp.ToString() },
                    { "UsedAllTriviaQuestionsAlready", AppSettings.UsedAllTriviaQuestionsAlready.ToString() },
                    { "DaysLeftAreZero", (AppSettings.DaysLeft == 0).ToString() },
                    { "Already Visited Videos", MainPageMenuService.GetAlreadyVisited(MainPageMenuEnum.Videos).ToString() },
                };

                // Values are sent as strings, so booleans arrive as True or False; beta testers
                // get one extra key.
                if (AppSettings.JoinedBeta)
                {
                    _eventProperties.Add("Beta Tester Days Left", AppSettings.GetEstimatedDaysLeftForAnalytics());
                }

                // The event name carries the version, e.g. STATS_3.1 for version 3.1, so each
                // release's stats are grouped separately.
                Analytics.TrackEvent("STATS_" + VersionTracking.CurrentVersion, _eventProperties);
            }
        }

        public static void ResetVariablesDueToUpdate()
        {
            // Everything before the per-version check runs on every call, and these two variants
            // are always treated as fully unlocked.
            if (AppSettings.IsRetirementCountdown || AppSettings.IsCountdownWidgetAndMore)
            {
                AppSettings.FullApp = true;
            }

            // Repeats on each call until NewUIMessageAlreadyShown becomes true, but only for
            // installs on or before the cut-off date.
            if (!AppSettings.NewUIMessageAlreadyShown &&
                AppSettings.AppDownloadDate <= System.DateTime.ParseExact("08/20/2022", "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture))
            {
                AppSettings.ShowNewUI4Ring = true;
                AppSettings.ShowNewMainPageUI = true;
            }

            if (VersionTracking.IsFirstLaunchForCurrentVersion)
            {
                // Have You Voted Yet Notification
                if (!AppSettings.ResetVotedForNextNewFeature)
                {
                    AppSettings.ResetVotedForNextNewFeature = true;
                    AppSettings.VotedForNextNewFeature = false;
                    AppSettings.NextDateToSendVotedForFeature = System.DateTime.Now.AddDays(3);
                    NotificationAppService.SetNotificationDelivered("HaveYouVotedYet", false);
                }

                // On older Android installs, notifications whose window has already passed are
                // marked delivered. The nested checks add up: DaysLeft 2 marks the four 15-day
                // ones plus TriviaReminderThreeDays, 1 also marks ExciteOnlyOneDayLeft, and 0 or
                // below marks all eight.
                if (AppSettings.AppDownloadDate < System.DateTime.ParseExact("04/18/2022", "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) &&
                    AppSettings.IsAndroidDisneyCountdown)
                {
                    // Customize MagicBand Notification Reset
                    if (AppSettings.DaysLeft <= 15)
                    {
                        NotificationAppService.SetNotificationDelivered("CustomizeMagicBands", true);
                        NotificationAppService.SetNotificationDelivered("CustomizeMagicBands11", true);
                        NotificationAppService.SetNotificationDelivered("CustomizeMagicBandsDayBefore", true);
                        NotificationAppService.SetNotificationDelivered("TipMagicBandsOffSite", true);
                    }

                    if (AppSettings.DaysLeft <= 3)
                    {
                        NotificationAppService.SetNotificationDelivered("TriviaReminderThreeDays", true);
                        if (AppSettings.DaysLeft <= 1)
                        {
                            NotificationAppService.SetNotificationDelivered("ExciteOnlyOneDayLeft", true);
                            if (AppSettings.DaysLeft <= 0)
                            {
                                NotificationAppService.SetNotificationDelivered("ExciteYourGoingToDisney", true);
                                NotificationAppService.SetNotificationDelivered("TriviaReminderZeroDays", true);
                            }
                        }
                    }
                }

                // Cleared on every new version, so the beta message can be shown again.
                AppSettings.NewBetaMessageAlreadyShown = false;

                if (!AppSettings.FullApp)
                {
                    // Remove Default images
                    var string_temp_list = GetString("UnlockedImages");
                    // The raw comma-separated string is read directly. If any entry is not in
                    // MasterPhotos.AppPhotos, the whole unlocked list is replaced by AppPhotos;
                    // e.g. "img_001,old_x" with old_x unknown resets it. An empty or blank string
                    // skips this step.
                    if (!string.IsNullOrWhiteSpace(string_temp_list))
                    {
                        var _defaultImagesUnlocked = string_temp_list.Split(',').ToList();
                        foreach (var _image in _defaultImagesUnlocked)
                        {
                            if (!MasterPhotos.AppPhotos.Contains(_image))
                            {
                                AppSettings.UnlockedImages = MasterPhotos.AppPhotos;
                            }
                        }
                    }
                }

                // Each missing topic subscription is added and reported with the value Existing,
                // starting AppCenter first so the event is sent. The news topic also needs
                // SendNewBlogPostNotifications, and the beta topic needs JoinedBeta.
                if (AppSettings.IsDisneyCountdown)
                {
                    string[] _subscribedTopics = FirebaseNotificationService.GetAllSubscribedFirebaseNotificationTopics();
                    if (!_subscribedTopics.Contains(FirbaseNotificationTopicEnum.DisneyNews.ToString()) && AppSettings.SendNewBlogPostNotifications)
                    {
                        FirebaseNotificationService.SubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.DisneyNews);

                        /* Turn on Analytics */
                        AppCenter.Start("android=" + AppSettings.AppCenterSecretAndroid + ";" + "ios=" + AppSettings.AppCenterSecretIos,
                                        typeof(Analytics), typeof(Crashes));

                        var _eventProperties = new Dictionary<string, string>
                                        {
                                            { "Subscribed DisneyNews", "Existing" }
                                        };

                        Analytics.TrackEvent("Firebase Subscription", _eventProperties);
                    }

                    if (!_subscribedTopics.Contains(FirbaseNotificationTopicEnum.Beta.ToString()) && AppSettings.JoinedBeta)
                    {
                        FirebaseNotificationService.SubscribeToFirebaseNotificationTopic(FirbaseNotificationTopicEnum.Beta);

                        /* Turn on Analytics */
                        AppCenter.Start("android=" + AppSettings.AppCenterSecretAndroid + ";" + "ios=" + AppSettings.AppCenterSecretIos,
                                        typeof(Analytics), typeof(Crashes));

                        var _eventProperties = new Dictionary<string, string>
                                        {
                                            { "Subscribed Beta", "Existing" }
                                        };

                        Analytics.TrackEvent("Firebase Subscription", _eventProperties);
                    }
                }
            }

            // iOS Slideshow Reset
            if (Device.RuntimePlatform == "iOS")
            {
                // Runs on every iOS call: intervals under 15 minutes are raised to 15 Min, so a
                // stored 1 Min or 5 Min never survives here.
                if (AppSettings.SelectedSlideshowInterval == "1 Min" ||
                    AppSettings.SelectedSlideshowInterval == "5 Min")
                {
                    AppSettings.SelectedSlideshowInterval = "15 Min";
                }
            }

            if (!AppSettings.ResetVariablesDueToUpdateComplete)
            {
                // The one-time migrations below run until ResetVariablesDueToUpdateComplete is set
                // at the end, and each step applies only to installs older than its own cut-off
                // date.
                if (AppSettings.AppDownloadDate < DateTime.ParseExact("02/01/2020", "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture))
                {
                    // Clear out photos
                    ClearOutOldPhotos();
                }

                if (AppSettings.AppDownloadDate < System.DateTime.ParseExact("03/02/2021", "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture))
                {
                    // for any one that is just the refreshing
                    AppSettings.SendNewBlogPostNotifications = true;
                }

                if (AppSettings.IsDisneyCountdown && !AppSettings.FullApp &&
                    AppSettings.AppDownloadDate < System.DateTime.ParseExact("06/15/2021", "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture))
                {
                    if (!AppSettings.UnlockedImages.Contains("img_022"))
                    {
                        // The list is assigned back through the setter so that the added entry is
                        // saved.
                        var _unlockedImages = AppSettings.UnlockedImages;
                        _unlockedImages.Add("img_022");
                        AppSettings.UnlockedImages = _unlockedImages;
                    }
                }

                if (!AppSettings.ConvertedToFreeNotifications && !AppSettings.FullApp &&
                    !AppSettings.SendNotifications && AppSettings.AppDownloadDate < System.DateTime.ParseExact("10/16/2021", "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture))
                {
                    // Free-version users who had notifications off are switched on once, and
                    // past-due notifications are checked only after SendNotifications is true.
                    AppSettings.ConvertedToFreeNotifications = true;
                    AppSettings.ResetVariablesDueToUpdateComplete = true;
                    AppSettings.SendNotifications = true;
                    NotificationAppService.CheckForPastDueNotifications();

                    // Send out Analytics message that user has turned on notications for free
                    Analytics.TrackEvent("Turn on Notifications for free", null);
                }

                AppSettings.ResetVariablesDueToUpdateComplete = true;
            }
        }

        public static void ClearOutOldPhotos()
        {
            // Keeps the selected images that are still in MasterPhotoList, in their order; e.g.
            // selected [a, x] with master [a, b] gives [a]. If none remain, the first master photo
            // is used, so MasterPhotoList must not be empty or First throws. Nothing changes while
            // the slideshow is off.
            if (AppSettings.SlideshowEnabled)
            {
                List<string> _sel = AppSettings.SelectedImages;
                List<string> _mpl = AppSettings.MasterPhotoList;
                List<string> _cl_new = new List<string>();
                foreach (string _s in _sel)
                {
                    if (_mpl.Contains(_s))
                    {
                        _cl_new.Add(_s);
                    }
                }

                // Assert that SelectedImages has at least one element
                if (_cl_new.Count <= 0)
                {
                    _cl_new.Add(_mpl.First());
                }

                AppSettings.SelectedImages = _cl_new;
            }
        }

        public static void WriteLog(string logMessage)
        {
            if (AppSettings.EnableLogging)
            {
                // All log entries share one preference string, and each new line is prepended, so
                // the newest entry comes first.
                var _log = GetString("logs");

                // Prepend a line to the log
                SetString("logs", System.DateTime.Now.ToLocalTime().ToString() + ": LOG " + logMessage +
                            System.Environment.NewLine + _log);
            }
        }

        public static void CalcAndSetDaysLeftString()
        {
            AppSettings.DaysLeftString = AppSettings.DaysLeftCalculatedString;
        }

        public static string GetNextPhotoForSlideshow()
        {
            List<string> _sel = AppSettings.SelectedImages;
            // With an empty list or the slideshow off, the shown image stays as it is and is
            // simply returned.
            if (_sel.Any() && AppSettings.SlideshowEnabled)
            {
                // Steps forward with wrap-around: for [a, b, c] with c shown, index 2 becomes 3,
                // which is past the end, so a is chosen. A shown image not in the list gives index
                // -1 and restarts at the first entry, and a blank entry falls back to the default
                // image.
                int _currentPicId = _sel.IndexOf(AppSettings.SelectedImage);
                int _newPicId = _currentPicId + 1;
                if (_newPicId >= _sel.Count() || _currentPicId == -1)
                {
                    _newPicId = 0;
                }

                if (_sel.Count <= 0 || string.IsNullOrWhiteSpace(_sel[_newPicId]))
                {
                    AppSettings.SelectedImage = MasterPhotos.GetCurrentAppDefaltImage();
                }
                else
                {
                    AppSettings.SelectedImage = _sel[_newPicId];
                }
            }

            // iOS callers get the name with a .jpg extension, while the stored name is left
            // without it.
            if (Device.RuntimePlatform == "iOS")
            {
                return AppSettings.SelectedImage + ".jpg";
            }
            else
            {
                return AppSettings.SelectedImage;
            }
        }

        public static string GetPreviousPhotoForSlideshow()
        {
            List<string> _sel = AppSettings.SelectedImages;
            if (_sel.Any() && AppSettings.SlideshowEnabled)
            {
                int _currentPicId = _sel.IndexOf(AppSettings.SelectedImage);
                // Steps back with wrap-around: for [a, b, c] with a shown, index -1 wraps to 2,
                // giving c. A shown image not in the list gives IndexOf -1, then -2, which also
                // wraps to the last entry.
                int _newPicId = _currentPicId - 1;
                if (_newPicId < 0)
                {
                    _newPicId = _sel.Count() - 1;
                }

                // Assert that SelectedImages has at least one element
                if (_sel.Count <= 0 || string.IsNullOrWhiteSpace(_sel[_newPicId]))
                {
                    AppSettings.SelectedImage = MasterPhotos.GetCurrentAppDefaltImage();
                }
                else
                {
                    AppSettings.SelectedImage = _sel[_newPicId];
                }
            }

            if (Device.RuntimePlatform == "iOS")
            {
                return AppSettings.SelectedImage + ".jpg";
            }
            else
            {
                return AppSettings.SelectedImage;
            }
        }

        public static int GetMinuteValueForSelectedSlideshowInterval()
        {
            // Unknown or missing interval text falls back to 1440 minutes, the same as 1 Day; e.g.
            // 12 Hrs gives 720.
            switch (AppSettings.SelectedSlideshowInterval)
            {
                case "1 Min":
                    return 1;

                case "5 Min":
                    return 5;

                case "15 Min":
                    return 15;

                case "30 Min":
                    return 30;

                case "1 Hr":
                    return 60;

                case "12 Hrs":
                    return 720;

                case "1 Day":
                    return 1440;

                default:
                    return 1440;
            }
        }
    }
}
