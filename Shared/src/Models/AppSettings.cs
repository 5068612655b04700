/*
 * Exposes the app's persisted settings as static properties, each reading and writing one keyed
 * value through AppSettingsService (used here as AppSettingService), so values survive restarts. A
 * stored CurrentAppNameEnum selects which countdown variant is running. Many read-only properties
 * derive from it: platform-and-variant checks, which pages to show, packing-list wording and
 * icons, and computed targets for the New Year and Christmas variants. DepartureDate and
 * DepartureTime combine into DepartureDateAndTime and DaysLeft. Their setters stamp
 * DepartureDateSetDate and recompute the days-left string, and the date setter also logs analytics
 * and refreshes the widget and notifications. Several other setters push changes to platform
 * services obtained through DependencyService, mostly the home-screen widget.
 */
using Microsoft.AppCenter.Analytics;
using Plugin.FirebasePushNotification;
using Shared.ExtentionMethods;
using Shared.FirebaseModels;
using Shared.Images;
using Shared.Interfaces;
using Shared.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;
using AppName = Shared.Enums.AppNameEnum;
using AppSettingService = Shared.Services.AppSettingsService;

namespace Shared.Models
{
    /// <summary>
    /// Static, so every caller shares one view of the settings. Only the screen metrics and
    /// AppFeatureToggles are held in memory; every other getter re-reads the store on each access.
    /// Most keys come from nameof, which ties the stored key to the property name, so renaming such
    /// a property makes existing installs read the default. Properties keyed by a string literal
    /// keep their key when renamed.
    /// </summary>
    public static class AppSettings
    {
        #region Get Set Store UI_4 Not Shown On Main Page
        /// <summary>
        /// Plain read-through of a stored flag that defaults to false, with no side effects on get
        /// or set.
        /// </summary>
        public static bool ShowNewFeatureRidesPage
        {
            get
            {
                return AppSettingService.GetBool(nameof(ShowNewFeatureRidesPage), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(ShowNewFeatureRidesPage), value);
            }
        }
        #endregion End

        #region Key:RunningWithinCountdownApp
        /// <summary>
        /// Derived, not stored: true for every variant except DisneyTrivia, including when
        /// CurrentAppNameEnum holds a number that matches no enum member.
        /// </summary>
        public static bool RunningWithinCountdownApp
        {
            get
            {
                //If current app is disney trivial IE not in countdown then return false, meaning app is used only as trivia game within holiday coundown
                return CurrentAppNameEnum != AppName.DisneyTrivia;
            }
        }
        #endregion end

        #region Key:ShrinkDisplay
        public static bool ShrinkDisplay
        {
            get
            {
                return AppSettingService.GetBool(nameof(ShrinkDisplay), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(ShrinkDisplay), value);
            }
        }
        #endregion end

        #region Key:CurrentAppNameEnum
        /// <summary>
        /// Persisted as the enum's int value and cast back without a range check, so a stored
        /// number with no matching member comes back as an unnamed enum value and matches none of
        /// the recognizers below. Every recognizer, page flag and date switch reads this on each
        /// call, so their results depend on it having been set first.
        /// </summary>
        public static AppName CurrentAppNameEnum
        {
            get
            {
                return (AppName)AppSettingService.GetInt(nameof(CurrentAppNameEnum));
            }
            set
            {
                AppSettingService.SetInt(nameof(CurrentAppNameEnum), (int)value);
            }
        }
        #endregion end

        #region Recognizers
        /// <summary>
        /// Each recognizer below re-reads CurrentAppNameEnum from the store on every access; none
        /// of them caches its answer.
        /// </summary>
        public static bool IsDisneyCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheMouse;
            }
        }
        public static bool IsDisneylandCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheMouseDisneyland;
            }
        }
        /// <summary>
        /// True for CountdownToTheMouse and for DisneyTrivia but not for the Disneyland variant,
        /// whereas ShowTriviaForCurrentApp covers both countdown variants and excludes
        /// DisneyTrivia.
        /// </summary>
        public static bool ShowWDWTriviaButton
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheMouse || CurrentAppNameEnum == AppName.DisneyTrivia;
            }
        }
        public static bool IsIOS
        {
            get
            {
                // Compares Xamarin.Forms' runtime platform string, so on any platform other than
                // the two named here both IsIOS and IsAndroid are false.
                return Device.RuntimePlatform == "iOS";
            }
        }
        public static bool IsAndroid
        {
            get
            {
                return Device.RuntimePlatform == "Android";
            }
        }
        public static bool AdsEnabled
        {
            get
            {
                // Ads need both Android and the toggle on AppFeatureToggles; on iOS this is false
                // whatever the toggle says. The toggle is read from whichever instance the static
                // field currently holds.
                return IsAndroid && AppFeatureToggles.AdsAreEnabled;
            }
        }
        public static string CurrentAppNameText
        {
            get
            {
                // Label() is the extension method from Shared.ExtentionMethods; this maps the
                // current enum member to its display text on every read.
                return CurrentAppNameEnum.Label();
            }
        }
        public static bool IsAndroidDisneyCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheMouse && IsAndroid;
            }
        }
        public static bool IsIOSDisneyCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheMouse && IsIOS;
            }
        }
        /// <summary>
        /// Negation of the CountdownToTheMouse check only, so the Disneyland variant and every
        /// other variant count as true here; ShowSlideshowForCurrentApp relies on this.
        /// </summary>
        public static bool IsNOTDisneyCountdown
        {
            get
            {
                return CurrentAppNameEnum != AppName.CountdownToTheMouse;
            }
        }
        public static bool IsDisneyOrDisneylandCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheMouse || CurrentAppNameEnum == AppName.CountdownToTheMouseDisneyland;
            }
        }
        public static bool IsAndroidDisneyOrDisneylandCountdown
        {
            get
            {
                return (CurrentAppNameEnum == AppName.CountdownToTheMouse || CurrentAppNameEnum == AppName.CountdownToTheMouseDisneyland) && IsAndroid;
            }
        }
        public static bool IsBeachCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheBeach;
            }
        }
        public static bool IsUniversalStudiosCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.UniversalStudiosCountdown;
            }
        }
        public static bool IsCruiseCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheCruise;
            }
        }
        public static bool IsCountItDown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountItDown;
            }
        }
        public static bool IsWeddingCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownToTheWedding;
            }
        }
        public static bool IsBirthdayCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.BirthdayCountdown;
            }
        }
        public static bool IsCountdownWidgetAndMore
        {
            get
            {
                return CurrentAppNameEnum == AppName.CountdownWidgetAndMore;
            }
        }
        public static bool IsDisCruiseCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.DisCruiseCountdown;
            }
        }
        public static bool IsHolidayCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.HolidayCountdown;
            }
        }
        public static bool IsNewYearCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.NewYearCountdown;
            }
        }
        public static bool IsRetirementCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.RetirementCountdown;
            }
        }
        public static bool IsVacationCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.VacationCountdown;
            }
        }
        public static bool IsChristmasCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.ChristmasCountdown;
            }
        }
        public static bool IsChristmasOrBirthdayCountdown
        {
            get
            {
                return CurrentAppNameEnum == AppName.ChristmasCountdown || CurrentAppNameEnum == AppName.BirthdayCountdown;
            }
        }

        /// <summary>
        /// Same service call as CurrentAppPlayStoreLink, so the two properties return the same
        /// value.
        /// </summary>
        public static string CurrentAppStoreUrl
        {
            get
            {
                return AppSettingService.GetCurrentAppStoreUrl();
            }
        }
        #endregion end

        #region Show AppFeatureDegugPanel
        public static bool AppFeatureDebugPanelEnabled
        {
            get
            {
                // Keyed by a literal that matches the property name, so it reads the same entry a
                // nameof key would, but keeps that key if the property is renamed.
                return AppSettingService.GetBool("AppFeatureDebugPanelEnabled", false);
            }
            set
            {
                AppSettingService.SetBool("AppFeatureDebugPanelEnabled", value);
            }
        }
        #endregion end

        #region Key:RateUsAnswered
        /// <summary>
        /// Once stored as true it stays true until something stores false; no expiry or re-ask
        /// logic is applied here.
        /// </summary>
        public static bool RateUsAnswered
        {
            get
            {
                return AppSettingService.GetBool(nameof(RateUsAnswered), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(RateUsAnswered), value);
            }
        }
        #endregion end

        #region Key:RateUsShownCount
        /// <summary>
        /// Plain stored counter with no cap; an expression like RateUsShownCount++ calls the getter
        /// and then the setter, so each increment is one store read and one store write.
        /// </summary>
        public static int RateUsShownCount
        {
            get
            {
                return AppSettingService.GetInt(nameof(RateUsShownCount));
            }
            set
            {
                AppSettingService.SetInt(nameof(RateUsShownCount), value);
            }
        }
        #endregion end


        #region Key:RewardedAdSlideshowCredits
        /// <summary>
        /// The credit counters store whatever int they are given with no lower bound here, so a
        /// caller that decrements past zero stores a negative count.
        /// </summary>
        public static int RewardedAdSlideshowCredits
        {
            get
            {
                return AppSettingService.GetInt(nameof(RewardedAdSlideshowCredits));
            }
            set
            {
                AppSettingService.SetInt(nameof(RewardedAdSlideshowCredits), value);
            }


        }
        #endregion end

        #region Key:RewardedAdDevicePhotoCredits
        public static int RewardedAdDevicePhotoCredits
        {
            get
            {
                return AppSettingService.GetInt(nameof(RewardedAdDevicePhotoCredits));
            }
            set
            {
                AppSettingService.SetInt(nameof(RewardedAdDevicePhotoCredits), value);
            }


        }
        #endregion end

        #region Key:RewardedAdPackingListCredits
        public static int RewardedAdPackingListCredits
        {
            get
            {
                return AppSettingService.GetInt(nameof(RewardedAdPackingListCredits));
            }
            set
            {
                AppSettingService.SetInt(nameof(RewardedAdPackingListCredits), value);
            }


        }
        #endregion end

        #region Key:iOSWidgetExists
        public static bool iOSWidgetExists
        {
            get
            {
                return AppSettingService.GetBool(nameof(iOSWidgetExists), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(iOSWidgetExists), value);
            }
        }
        #endregion end

        #region Key:SlideshowUnlocked
        public static bool SlideshowUnlocked
        {
            get
            {
                return AppSettingService.GetBool(nameof(SlideshowUnlocked), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(SlideshowUnlocked), value);
            }
        }
        #endregion
        #region Key:ShowNewUI4Ring

        public static bool ShowNewUI4Ring
        {
            get
            {
                // Unlike most flags this defaults to true, so a fresh install sees the new ring
                // until something stores false.
                return AppSettingService.GetBool(nameof(ShowNewUI4Ring), true);
            }
            set
            {
                AppSettingService.SetBool(nameof(ShowNewUI4Ring), value);
            }
        }
        #endregion end

        #region Key:ShowNewUI1Ring

        public static bool ShowNewUI1Ring
        {
            get
            {
                // Defaults to false, the opposite of ShowNewUI4Ring, so on a fresh install only
                // the UI4 ring flag is on.
                return AppSettingService.GetBool(nameof(ShowNewUI1Ring), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(ShowNewUI1Ring), value);
            }
        }
        #endregion end

        #region Key:DeviceFontScale
        public static double DeviceFontScale
        {
            get
            {
                // No fallback is applied here; a missing key yields whatever GetDouble returns by
                // default.
                return AppSettingService.GetDouble(nameof(DeviceFontScale));
            }
            set
            {
                AppSettingService.SetDouble(nameof(DeviceFontScale), value);
            }
        }
        #endregion end

        #region Key:FullApp
        public static bool FullApp
        {
            get
            {
                return AppSettingService.GetBool(nameof(FullApp), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(FullApp), value);
            }
        }
        public static bool IsFreeApp
        {
            get
            {
                // Derived from FullApp only; there is no separate stored free flag, so setting
                // FullApp flips this too.
                return !FullApp;
            }
        }
        #endregion end

        #region Key:JoinedBeta
        public static bool JoinedBeta
        {
            get
            {
                return AppSettingService.GetBool(nameof(JoinedBeta), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(JoinedBeta), value);
            }
        }
        #endregion end

        #region Key:NewBetaMessageAlreadyShown
        public static bool NewBetaMessageAlreadyShown
        {
            get
            {
                return AppSettingService.GetBool(nameof(NewBetaMessageAlreadyShown), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(NewBetaMessageAlreadyShown), value);
            }
        }
        #endregion end


        #region Key:FreeYouTubeInstagramPopUpAlreadyShown
        public static bool FreeYouTubeInstagramPopUpAlreadyShown
        {
            get
            {
                return AppSettingService.GetBool(nameof(FreeYouTubeInstagramPopUpAlreadyShown), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(FreeYouTubeInstagramPopUpAlreadyShown), value);
            }
        }
        #endregion end

        #region Key:NewUIMessageAlreadyShown
        public static bool NewUIMessageAlreadyShown
        {
            get
            {
                return AppSettingService.GetBool(nameof(NewUIMessageAlreadyShown), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(NewUIMessageAlreadyShown), value);
            }
        }
        #endregion end

        #region Key:MasterPhotoList
        public static List<string> MasterPhotoList
        {
            get
            {
                // Calls MasterPhotos.GetAllPhotos on each access; SelectedImage holds the result
                // in a local so it calls this once per read.
                return MasterPhotos.GetAllPhotos();
            }
        }
        #endregion end

        #region Key:AppDownloadDate
        public static DateTime AppDownloadDate
        {
            get
            {
                return AppSettingService.GetDateTime(nameof(AppDownloadDate));
            }
            set
            {
                AppSettingService.SetDateTime(nameof(AppDownloadDate), value);
            }
        }
        #endregion end

        #region Key:FirstUseInitializationComplete
        public static bool FirstUseInitializationComplete
        {
            get
            {
                // Stored under the literal key FirstUse rather than the property name; a different
                // literal would make every install read false again.
                return AppSettingService.GetBool("FirstUse", false);
            }
            set
            {
                AppSettingService.SetBool("FirstUse", value);
            }
        }
        #endregion end

        #region
        public static bool ResetVariablesDueToUpdateComplete
        {
            get
            {
                // Literal key; each install reads false for a key it has never stored, so a
                // changed literal reads false everywhere until set again.
                return AppSettingService.GetBool("ResetVariables03182022", false);
            }
            set
            {
                AppSettingService.SetBool("ResetVariables03182022", value);
            }
        }
        #endregion end

        #region Key:DefaultImage
        public static string DefaultImage
        {
            get
            {
                // Empty string when unset; unlike SelectedImage there is no fallback to the master
                // photo list.
                return AppSettingService.GetString(nameof(DefaultImage), "");
            }
            set
            {
                AppSettingService.SetString(nameof(DefaultImage), value);
            }
        }
        #endregion end

        #region Key:WeatherLocatioUnitGroup
        public static string WeatherLocatioUnitGroup
        {
            get
            {
                // Falls back to "F" when nothing has been stored; the fallback is not written
                // back.
                return AppSettingService.GetString(nameof(WeatherLocatioUnitGroup), "F");
            }
            set
            {
                AppSettingService.SetString(nameof(WeatherLocatioUnitGroup), value);
            }
        }
        #endregion end

        #region Key:SendNotifications
        public static bool SendNotifications
        {
            get
            {
                return AppSettingService.GetBool(nameof(SendNotifications), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(SendNotifications), value);
            }
        }
        #endregion end

        #region Key:SendNewBlogPostNotifications
        public static bool SendNewBlogPostNotifications
        {
            get
            {
                return AppSettingService.GetBool(nameof(SendNewBlogPostNotifications), false);
            }
            set
            {
                // Topic subscription only happens for the CountdownToTheMouse variant on Android;
                // on every other variant or platform only the flag is stored. The getter reads
                // only the stored flag, never the actual subscription state.
                if (IsAndroidDisneyCountdown)
                {
                    if (value)
                    {
                        // The topic name is the enum member's name as text, so renaming DisneyNews
                        // in the enum changes which topic is subscribed to.
                        CrossFirebasePushNotification.Current.Subscribe(Enums.FirbaseNotificationTopicEnum.DisneyNews.ToString());
                    }
                    else
                    {
                        CrossFirebasePushNotification.Current.Unsubscribe(Enums.FirbaseNotificationTopicEnum.DisneyNews.ToString());
                    }
                }

                // Stored after the subscription call, so if Subscribe or Unsubscribe throws, the
                // flag keeps its old value.
                AppSettingService.SetBool(nameof(SendNewBlogPostNotifications), value);
            }
        }
        #endregion end

        #region Key:DisneyHotel
        public static bool DisneyHotel
        {
            get
            {
                return AppSettingService.GetBool(nameof(DisneyHotel), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(DisneyHotel), value);
            }
        }
        #endregion end

        #region Key:DisneyWorld
        public static bool DisneyWorld
        {
            get
            {
                return AppSettingService.GetBool(nameof(DisneyWorld), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(DisneyWorld), value);
            }
        }
        #endregion end

        #region Key:DisneyLand
        public static bool DisneyLand
        {
            get
            {
                return AppSettingService.GetBool(nameof(DisneyLand), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(DisneyLand), value);
            }
        }
        #endregion end

        #region Key:DaysLeftString
        public static string DaysLeftString
        {
            get
            {
                return AppSettingService.GetString(nameof(DaysLeftString), "");
            }
            set
            {
                AppSettingService.SetString(nameof(DaysLeftString), value);
            }
        }
        #endregion end

        #region Key:DepartureDateSetDate
        public static DateTime DepartureDateSetDate
        {
            get
            {
                DateTime date = new DateTime();
                // For New Year and Christmas the set date is computed as the start of the current
                // period rather than read; Birthday derives it as one year before the target;
                // every other variant reads the timestamp that the DepartureDate and DepartureTime
                // setters stamp.
                switch (CurrentAppNameEnum)
                {
                    case AppName.NewYearCountdown:
                        // 1 January of the current year, the start of the year whose 31 December
                        // DepartureDate targets for this variant.
                        date = new DateTime(DateTime.Now.Year, 01, 01);
                        break;
                    case AppName.ChristmasCountdown:
                        // Day after the previous Christmas: on 1 March of year Y, 26 December of Y
                        // is still ahead, so this falls back to 26 December of Y-1; from 26
                        // December of Y onward it stays in year Y.
                        DateTime christmas = new DateTime(DateTime.Now.Year, 12, 26);
                        if (DateTime.Now < christmas)
                            christmas = new DateTime(DateTime.Now.Year - 1, 12, 26);
                        date = christmas;
                        break;
                    case AppName.BirthdayCountdown:
                        // Uses DepartureDateAndTime, so the stored time of day carries over: a
                        // target of 10 May of year Y at 09:00 gives 10 May of Y-1 at 09:00.
                        date = DepartureDateAndTime.AddYears(-1);
                        break;
                    default:
                        date = AppSettingService.GetDateTime(nameof(DepartureDateSetDate));
                        break;
                }

                return date;
            }
            set
            {
                // Always stored, but the getter only reads it for variants in its default branch;
                // for New Year, Christmas and Birthday the saved value is ignored.
                AppSettingService.SetDateTime(nameof(DepartureDateSetDate), value);
            }
        }
        #endregion end

        #region Key:EnableLogging
        public static bool EnableLogging
        {
            get
            {
                return AppSettingService.GetBool(nameof(EnableLogging), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(EnableLogging), value);
            }
        }
        #endregion end

        #region Key:NoNotifyStart
        public static TimeSpan NoNotifyStart
        {
            get
            {
                // Start and finish are stored as two independent time-of-day values; nothing here
                // orders them or checks that start comes before finish.
                return AppSettingService.GetTimeSpan(nameof(NoNotifyStart));
            }
            set
            {
                AppSettingService.SetTimeSpan(nameof(NoNotifyStart), value);
            }
        }
        #endregion end

        #region Key:NoNotifyFinish
        public static TimeSpan NoNotifyFinish
        {
            get
            {
                return AppSettingService.GetTimeSpan(nameof(NoNotifyFinish));
            }
            set
            {
                AppSettingService.SetTimeSpan(nameof(NoNotifyFinish), value);
            }
        }
        #endregion end

        #region Key:FirstTimeUseQuestionsAnswered
        public static bool FirstTimeUseQuestionsAnswered
        {
            get
            {
                return AppSettingService.GetBool(nameof(FirstTimeUseQuestionsAnswered), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(FirstTimeUseQuestionsAnswered), value);
            }
        }
        #endregion end

        #region Key:SentDeveloperNote
        public static bool SentDeveloperNote
        {
            get
            {
                return AppSettingService.GetBool(nameof(SentDeveloperNote), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(SentDeveloperNote), value);
            }
        }
        #endregion end

        #region Key:CheckForPastDueNotificationsOnMainPageLoad
        public static bool CheckForPastDueNotificationsOnMainPageLoad
        {
            get
            {
                return AppSettingService.GetBool(nameof(CheckForPastDueNotificationsOnMainPageLoad), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(CheckForPastDueNotificationsOnMainPageLoad), value);
            }
        }
        #endregion end

        #region Key:ShowDebugPanels
        public static bool ShowDebugPanels
        {
            get
            {
                return AppSettingService.GetBool(nameof(ShowDebugPanels), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(ShowDebugPanels), value);
            }
        }
        #endregion end

        #region Key:LastDateCheckedForPassedDue
        public static DateTime LastDateCheckedForPassedDue
        {
            get
            {
                return AppSettingService.GetDateTime(nameof(LastDateCheckedForPassedDue));
            }
            set
            {
                AppSettingService.SetDateTime(nameof(LastDateCheckedForPassedDue), value);
            }
        }
        #endregion end

        #region Key:SlideshowEnabled
        public static bool SlideshowEnabled
        {
            get
            {
                return AppSettingService.GetBool(nameof(SlideshowEnabled), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(SlideshowEnabled), value);
            }
        }
        #endregion end

        #region Key:AdTestMode
        public static bool AdTestMode
        {
            get
            {
                return AppSettingService.GetBool(nameof(AdTestMode), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(AdTestMode), value);
            }
        }
        #endregion End

        #region Key:AlreadySetPastNotificationsAfterAppSettingsChange3
        /// <summary>
        /// Each numbered flag has its own key, so setting one says nothing about the other; both
        /// read false until set.
        /// </summary>
        public static bool AlreadySetPastNotificationsAfterAppSettingsChange3
        {
            get
            {
                return AppSettingService.GetBool(nameof(AlreadySetPastNotificationsAfterAppSettingsChange3), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(AlreadySetPastNotificationsAfterAppSettingsChange3), value);
            }
        }
        #endregion end

        #region Key:AlreadySetPastNotificationsAfterAppSettingsChange4
        public static bool AlreadySetPastNotificationsAfterAppSettingsChange4
        {
            get
            {
                return AppSettingService.GetBool(nameof(AlreadySetPastNotificationsAfterAppSettingsChange4), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(AlreadySetPastNotificationsAfterAppSettingsChange4), value);
            }
        }
        #endregion end

        #region Key:CurrentAppPriceEnum
        public static AppPriceEnum CurrentAppPriceEnum
        {
            get
            {
                // Same int round-trip as CurrentAppNameEnum: the stored number is cast back
                // without checking it names a member.
                return (AppPriceEnum)AppSettingService.GetInt(nameof(CurrentAppPriceEnum));
            }
            set
            {
                AppSettingService.SetInt(nameof(CurrentAppPriceEnum), (int)value);
            }


        }
        #endregion end

        #region Key:ProductIdLocalizedPrice
        public static string ProductIdLocalizedPrice
        {
            get
            {
                return AppSettingService.GetString(nameof(ProductIdLocalizedPrice), "");
            }
            set
            {
                AppSettingService.SetString(nameof(ProductIdLocalizedPrice), value);
            }
        }
        #endregion End

        #region Key:DebugDisregardBlogDate
        public static bool DebugDisregardBlogDate
        {
            get
            {
                return AppSettingService.GetBool(nameof(DebugDisregardBlogDate), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(DebugDisregardBlogDate), value);
            }
        }
        #endregion end

        #region Key:VotedForNextNewFeature
        public static bool VotedForNextNewFeature
        {
            get
            {
                return AppSettingService.GetBool(nameof(VotedForNextNewFeature), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(VotedForNextNewFeature), value);
            }
        }
        #endregion end

        #region Key:NextDateToSendVotedForFeature
        public static DateTime NextDateToSendVotedForFeature
        {
            get
            {
                return AppSettingService.GetDateTime(nameof(NextDateToSendVotedForFeature));
            }
            set
            {
                AppSettingService.SetDateTime(nameof(NextDateToSendVotedForFeature), value);
            }
        }
        #endregion end

        #region Key:ResetVotedForNextNewFeature
        public static bool ResetVotedForNextNewFeature
        {
            get
            {
                // Stored under a literal that differs from the property name, so the key must stay
                // exactly as written for existing installs to read their saved value.
                return AppSettingService.GetBool("ResetVotedForNextNewFeatureWEATHER", false);
            }
            set
            {
                AppSettingService.SetBool("ResetVotedForNextNewFeatureWEATHER", value);
            }
        }
        #endregion end

        #region Key:DebugVoting
        public static bool DebugVoting
        {
            get
            {
                return AppSettingService.GetBool(nameof(DebugVoting), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(DebugVoting), value);
            }
        }
        #endregion end

        #region Key:SelectedImages
        public static string SelectedImagesCommaDelString
        {
            get
            {
                // Raw comma-joined string exactly as stored, unsorted, while SelectedImages
                // returns the parsed list sorted.
                string settings = AppSettingService.GetString("SelectedImages", "");
                return settings;
            }
        }
        public static List<string> SelectedImages
        {
            get
            {
                // Three outcomes: nothing or only whitespace stored gives an empty list; a value
                // with no comma becomes a one-item list; otherwise the split entries are sorted,
                // e.g. "b.jpg,a.jpg" reads back as a.jpg then b.jpg. Entries are not trimmed, so
                // "a, b" keeps the leading space on " b".
                List<string> _selectedIds = new List<string>();
                string settings = AppSettingService.GetString("SelectedImages", "");
                if (!string.IsNullOrWhiteSpace(settings))
                {
                    if (settings.IndexOf(',') == -1)
                    {
                        _selectedIds = new List<string>() { settings };
                    }
                    else
                    {
                        return settings.Split(',').OrderBy(s => s).ToList();
                    }

                }
                else
                {
                    return _selectedIds;
                }

                return _selectedIds;
            }
            set
            {
                // Joins with commas and no escaping, so an id containing a comma would read back
                // as two entries; an empty list stores an empty string and reads back as an empty
                // list.
                AppSettingService.SetString("SelectedImages", string.Join(",", value));
            }
        }
        #endregion end

        #region Key:ApplicationApkVersionNumber
        public static int ApplicationApkVersionNumber
        {
            get
            {

                // Parsed on every read; Int32.Parse throws FormatException when the build string
                // from VersionTracking is not a plain integer, such as a dotted build number.
                return Int32.Parse(VersionTracking.CurrentBuild);
            }

        }
        #endregion end

        #region Key:ApplicationApkVersionNameText
        public static string ApplicationApkVersionNameText
        {
            get
            {
                return "Version: " + VersionTracking.CurrentVersion;
            }
        }
        #endregion end

        #region Key:DaysLeftCalculatedString
        public static string DaysLeftCalculatedString
        {
            get
            {
                // Built live from DaysLeft on each read, unlike DaysLeftString which returns
                // whatever was last stored; e.g. 9 days left gives "Days Left: 9".
                return "Days Left: " + DaysLeft.ToString();
            }
        }
        #endregion end

        #region Key:DaysLeft
        public static int DaysLeft
        {
            get
            {
                TimeSpan time;
                // Adding a day counts through the end of the departure day, and TimeSpan.Days
                // keeps whole days only. With a target of 10 June at 00:00 and now 1 June at
                // 12:00, 11 June 00:00 minus now is 9 days 12 hours, giving 9; on the target day
                // itself the span is under a day, giving 0.
                time = DepartureDate.AddDays(1).Subtract(DateTime.Now);
                // Once the target has passed by a full day or more the span is negative, so clamp
                // to 0 and DaysLeft is never negative; spans between minus one day and zero
                // already truncate to 0.
                if (time.Days < 0)
                    return 0;
                return time.Days;
            }
        }
        #endregion end

        #region Key:DepartureTime
        public static TimeSpan DepartureTime
        {
            get
            {
                TimeSpan time;
                // New Year and Christmas targets are fixed at midnight to match their computed
                // DepartureDate; other variants read the stored time, which DepartureDateAndTime
                // adds to the date.
                switch (CurrentAppNameEnum)
                {
                    case AppName.NewYearCountdown:
                    case AppName.ChristmasCountdown:
                        time = new TimeSpan(0, 0, 0);
                        break;
                    default:
                        time = AppSettingService.GetTimeSpan(nameof(DepartureTime));
                        break;
                }

                return time;
            }
            set
            {
                // Compares with the getter result, so re-setting the same time skips the store,
                // the set-date stamp and the recalculation; for New Year and Christmas any
                // non-zero value passes this check but the getter keeps returning midnight.
                if (DepartureTime != value)
                {
                    AppSettingService.SetTimeSpan(nameof(DepartureTime), value);
                    // Stamps when the target changed, which DepartureDateSetDate returns for
                    // variants in its default branch.
                    DepartureDateSetDate = DateTimeNow;
                    // Called only after the store and stamp above, so any of these settings it
                    // reads are already current.
                    AppSettingService.CalcAndSetDaysLeftString();
                }

            }
        }
        #endregion end

        #region Key:DepartureDateAndTime
        public static DateTime DepartureDateAndTime
        {
            get
            {
                // Adds the time-of-day offset to the date: 10 June 00:00 plus 09:30 gives 10 June
                // 09:30; a date that already carried a time part would be pushed further by the
                // offset.
                return DepartureDate.Add(DepartureTime);
            }
        }
        #endregion end

        #region Key:UnlockedImages
        public static List<string> UnlockedImages
        {
            get
            {
                // Not sorted, unlike SelectedImages. When nothing is stored, the getter seeds the
                // store with the current variant's free photos and returns them, so the first read
                // writes a setting and later reads return that saved list.
                string settings = AppSettingService.GetString("UnlockedImages", "");
                if (!string.IsNullOrWhiteSpace(settings))
                {
                    return settings.Split(',').ToList();
                }
                else
                {
                    List<string> freeImages = MasterPhotos.GetCurrentAppFreePhotos();
                    AppSettingService.SetString("UnlockedImages", string.Join(",", freeImages));
                    return freeImages;
                }
            }
            set
            {
                // Same comma join as SelectedImages, with no escaping of commas inside entries.
                AppSettingService.SetString("UnlockedImages", string.Join(",", value));
            }
        }

        #endregion end

        #region Key:IsOutOfUSATestMode
        public static bool IsOutOfUSATestMode
        {
            get
            {
                return AppSettingService.GetBool(nameof(IsOutOfUSATestMode), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(IsOutOfUSATestMode), value);
            }
        }
        #endregion end

        #region Key:DateTimeNow
        public static DateTime DateTimeNow
        {
            get
            {
                // Local time, read fresh on each call; the date and time setters use it to stamp
                // DepartureDateSetDate.
                return DateTime.Now;
            }
        }
        #endregion end

        #region Key:IosNotificationsToDeliverInApp
        public static List<string> IosNotificationsToDeliverInApp
        {
            get
            {
                // Returns null, not an empty list, when nothing is stored, so callers must
                // null-check before iterating; a stored list comes back sorted.
                List<string> _selectedIds = null;
                string settings = AppSettingService.GetString("IosNotificationsToDeliverInApp", "");
                if (!string.IsNullOrWhiteSpace(settings))
                {
                    return settings.Split(',').OrderBy(s => s).ToList();
                }
                return _selectedIds;
            }
            set
            {
                AppSettingService.SetString("IosNotificationsToDeliverInApp", string.Join(",", value));
            }
        }
        #endregion end

        #region PageProperties

        /// <summary>
        /// Each page flag below is derived from the current variant on every read; none is stored.
        /// </summary>
        public static bool ShowDisneyNewsForCurrentApp
        {
            get
            {
                return AppSettings.IsDisneyCountdown;
            }
        }
        public static bool ShowPlanningResourcesForCurrentApp
        {
            get
            {
                return AppSettings.IsDisneyCountdown;
            }
        }
        public static bool ShowVideosForCurrentApp
        {
            get
            {
                return AppSettings.IsDisneyCountdown;
            }
        }
        public static bool ShowTriviaForCurrentApp
        {
            get
            {
                return AppSettings.IsDisneyOrDisneylandCountdown;
            }
        }
        public static bool ShowPackingListForCurrentApp
        {
            get
            {
                // Shown for every variant except Retirement and New Year, including enum values
                // that match no member.
                return !AppSettings.IsRetirementCountdown && !AppSettings.IsNewYearCountdown;
            }
        }
        public static bool ShowRidesPageForCurrentApp
        {
            get
            {
                return AppSettings.IsDisneyCountdown;
            }
        }
        public static bool ShowDateAndTimePickersForCurrentApp
        {
            get
            {
                // Hidden exactly for the two variants whose DepartureDate and DepartureTime
                // getters compute the target, where values picked in the pickers would be ignored
                // on read.
                return !IsNewYearCountdown && !IsChristmasCountdown;
            }
        }
        public static string PackingListName
        {
            get
            {
                // Christmas and Birthday rename the list to gifts; every other variant, including
                // unknown ones, gets the packing wording. The icon properties below follow the
                // same split.
                if (IsChristmasCountdown || IsBirthdayCountdown)
                    return "Gifts";
                return "Packing";
            }
        }
        public static FontImageSource PackingListIcon
        {
            get
            {
                // Looks up a key in the running application's resource dictionary and casts it;
                // Application.Current must exist and each key must be present as a
                // FontImageSource, otherwise the indexer or the cast throws.
                if (IsChristmasCountdown || IsBirthdayCountdown)
                    return (FontImageSource)Application.Current.Resources["Gift"];
                return (FontImageSource)Application.Current.Resources["PackingListIcon"];
            }
        }
        public static FontImageSource PackingListIconW
        {
            get
            {
                // The W variants pair with the plain icons; for gifts the travel icon below reuses
                // the same GiftW resource as this one.
                if (IsChristmasCountdown || IsBirthdayCountdown)
                    return (FontImageSource)Application.Current.Resources["GiftW"];
                return (FontImageSource)Application.Current.Resources["PackingListIconW"];
            }
        }
        public static FontImageSource PackingListEssentialsIcon
        {
            get
            {
                if (IsChristmasCountdown || IsBirthdayCountdown)
                    return (FontImageSource)Application.Current.Resources["GiftOpen"];
                return (FontImageSource)Application.Current.Resources["ClipboardIconW"];
            }
        }
        public static FontImageSource PackingListTravelIcon
        {
            get
            {
                if (IsChristmasCountdown || IsBirthdayCountdown)
                    return (FontImageSource)Application.Current.Resources["GiftW"];
                return (FontImageSource)Application.Current.Resources["PlaneIconW"];
            }
        }
        #endregion

        #region Key:UsedAllTriviaQuestionsAlready
        public static bool UsedAllTriviaQuestionsAlready
        {
            get
            {
                return AppSettingService.GetBool(nameof(UsedAllTriviaQuestionsAlready), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(UsedAllTriviaQuestionsAlready), value);
            }
        }
        #endregion end

        #region Key;ShowSlideshowForCurrentApp
        public static bool ShowSlideshowForCurrentApp
        {
            get
            {
                // Slideshow is offered for every variant except CountdownToTheMouse, including the
                // Disneyland variant.
                return IsNOTDisneyCountdown;
            }
        }
        #endregion end

        #region Key:ConsentServiceDebugMode
        public static bool ConsentServiceDebugMode
        {
            get
            {
                return AppSettingService.GetBool(nameof(ConsentServiceDebugMode), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(ConsentServiceDebugMode), value);
            }
        }
        #endregion end

        #region Key:ResetConcentForConsentService
        public static bool ResetConcentForConsentService
        {
            get
            {
                return AppSettingService.GetBool(nameof(ResetConcentForConsentService), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(ResetConcentForConsentService), value);
            }
        }
        #endregion end

        #region Key:YouTubeChannelLink
        public static string YouTubeChannelLink
        {
            // Fixed string, not stored, and the same for every variant; the three link properties
            // below follow the same pattern.
            get
            {
                return "https://video.example/c/sample-channel";
            }
        }
        #endregion end

        #region Key:InstagramLink
        public static string InstagramLink
        {
            get
            {
                return "https://photos.example/sample_account/";
            }
        }
        #endregion end

        #region Key:FacebookLink
        public static string FacebookLink
        {
            get
            {
                return "https://social.example/sample-page";
            }
        }
        #endregion end

        #region Key:TwitterLink
        public static string TwitterLink
        {
            get
            {
                return "https://microblog.example/SampleAccount";
            }
        }
        #endregion end

        #region Key:CurrentAppPlayStoreLink
        public static string CurrentAppPlayStoreLink
        {
            get
            {
                // Same call as CurrentAppStoreUrl, so both return the same value.
                return AppSettingService.GetCurrentAppStoreUrl();
            }
        }
        #endregion end


        #region Key:RewardedAdPackingListPdfCredits
        public static int RewardedAdPackingListPdfCredits
        {
            get
            {
                return AppSettingService.GetInt(nameof(RewardedAdPackingListPdfCredits));
            }
            set
            {
                AppSettingService.SetInt(nameof(RewardedAdPackingListPdfCredits), value);
            }


        }
        #endregion end

        #region Key:PackingListCreditsRemainingText
        public static string PackingListCreditsRemainingText
        {
            get
            {
                // Reads RewardedAdPackingListCredits, not RewardedAdPackingListPdfCredits; e.g. 3
                // credits gives "Packing List Credits Remaining (3)".
                return "Packing List Credits Remaining (" + AppSettings.RewardedAdPackingListCredits.ToString() + ")";
            }
        }
        #endregion end

        #region Key:ShowNewMainPageUI
        public static bool ShowNewMainPageUI
        {
            get
            {
                // Defaults to true, so a fresh install sees the new main page until something
                // stores false.
                return AppSettingService.GetBool(nameof(ShowNewMainPageUI), true);
            }
            set
            {
                AppSettingService.SetBool(nameof(ShowNewMainPageUI), value);
                // The value is stored first; the widget refresh and alarm run only on Android and
                // sit outside any try block, so an exception from either reaches the caller after
                // the flag has already changed.
                if (global::Xamarin.Forms.Device.RuntimePlatform == "Android")
                {
                    DependencyService.Get<IUpdateWidget>().UpdateBackgroundPicture();
                    DependencyService.Get<IAlarmService>().SetDaysHoursMinuteAlarmForWidget();
                }
            }
        }
        #endregion end

        #region Key:PackingListPdfUnlocked
        public static bool PackingListPdfUnlocked
        {
            get
            {
                return AppSettingService.GetBool(nameof(PackingListPdfUnlocked), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(PackingListPdfUnlocked), value);
            }
        }
        #endregion end

        #region Key:ConvertedToFreeNotifications
        public static bool ConvertedToFreeNotifications
        {
            get
            {
                return AppSettingService.GetBool(nameof(ConvertedToFreeNotifications), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(ConvertedToFreeNotifications), value);
            }
        }
        #endregion end

        #region Key:SelectedSlideshowIntervalChanged
        public static bool SelectedSlideshowIntervalChanged
        {
            get
            {
                return AppSettingService.GetBool(nameof(SelectedSlideshowIntervalChanged), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(SelectedSlideshowIntervalChanged), value);
                // Runs on every set, including setting false, so clearing the flag also refreshes
                // the widget background.
                DependencyService.Get<IUpdateWidget>().UpdateBackgroundPicture();
            }
        }
        public static string SelectedSlideshowInterval
        {
            get
            {
                string value = AppSettingService.GetString(nameof(SelectedSlideshowInterval), "");
                // The fallback is returned but never written, so an unset interval keeps reading
                // as "1 Day".
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = "1 Day"; //Default
                }

                return value;
            }
            set
            {
                // Setting the changed flag first triggers its widget refresh before the new
                // interval string is stored; the flag goes to true on every assignment, even when
                // the interval is unchanged.
                SelectedSlideshowIntervalChanged = true;
                AppSettingService.SetString(nameof(SelectedSlideshowInterval), value);
            }
        }
        #endregion end

        #region Key:FillScreenOnFullScreenSlideshow
        public static bool FillScreenOnFullScreenSlideshow
        {
            get
            {
                return AppSettingService.GetBool(nameof(FillScreenOnFullScreenSlideshow), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(FillScreenOnFullScreenSlideshow), value);
            }
        }
        #endregion end

        #region Key:MainPageControlPanelsIsVisible
        public static bool MainPageControlPanelsIsVisible
        {
            get
            {
                return AppSettingService.GetBool(nameof(MainPageControlPanelsIsVisible), true);
            }
            set
            {
                AppSettingService.SetBool(nameof(MainPageControlPanelsIsVisible), value);
            }
        }
        #endregion end

        #region Key:SelectedSlideshowIntervalMinuteValue

        public static int SelectedSlideshowIntervalMinuteValue
        {
            get
            {
                // The minute count is worked out by the service from the selected interval;
                // nothing is stored under this property's name.
                return AppSettingService.GetMinuteValueForSelectedSlideshowInterval();
            }
        }
        #endregion end

        #region KeyDefaultAppColor
        public static string DefaultAppColor
        {
            get
            {
                // Returns hex digits without a '#'; the Christmas variant gets its own value and
                // every other variant shares the one marked blue.
                if (CurrentAppNameEnum == AppName.ChristmasCountdown)
                    return "2e7d32";
                else
                    return "2196f3"; //Blue
            }
        }
        #endregion end

        #region Key:AppliedThemeCardHexNumber
        public static string AppliedThemeCardHexNumber
        {
            get
            {
                // Stored value is hex digits only and the getter prepends '#', so a stored value
                // that already starts with '#' comes back with two. With nothing stored, the
                // variant default is used, e.g. "#2196f3" outside the Christmas variant.
                string value = AppSettingService.GetString(nameof(AppliedThemeCardHexNumber), "");
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return "#" + value;
                }
                else
                {
                    return "#" + DefaultAppColor;
                }
            }
            set
            {
                AppSettingService.SetString(nameof(AppliedThemeCardHexNumber), value);
                // Widget colour update failures are swallowed, so the stored colour stays even
                // when the widget is not refreshed.
                try
                {
                    DependencyService.Get<IUpdateWidget>().UpdateWidgetColor();
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion end

        #region Key:DepartureDate
        public static DateTime DepartureDate
        {
            get
            {
                DateTime date = new DateTime();
                // New Year and Christmas compute their target on each call from the current year,
                // so those variants roll over without being set; every other variant reads the
                // date stored through the setter.
                switch (CurrentAppNameEnum)
                {
                    case AppName.NewYearCountdown:
                        // 31 December at midnight; because DaysLeft adds one day, the count runs
                        // to 1 January.
                        date = new DateTime(DateTime.Now.Year, 12, 31);
                        break;
                    case AppName.ChristmasCountdown:
                        DateTime christmas = new DateTime(DateTime.Now.Year, 12, 25);
                        // From midnight on 25 December the target moves to next year: on 24
                        // December of year Y it is 25 December of Y, and on 25 December of Y it is
                        // already 25 December of Y+1.
                        if (DateTime.Now >= christmas)
                            christmas = new DateTime(DateTime.Now.Year + 1, 12, 25);
                        date = christmas;
                        break;
                    default:
                        date = AppSettingService.GetDateTime(nameof(DepartureDate));
                        break;
                }

                return date;
            }
            set
            {
                // Compared through the getter, so setting the same value does nothing, with no
                // analytics or widget work; for New Year and Christmas a differing value passes
                // this check and runs the side effects though the getter keeps returning the
                // computed date.
                if (DepartureDate != value)
                {
                    AppSettingService.SetDateTime(nameof(DepartureDate), value);
                    DepartureDateSetDate = DateTimeNow;
                    AppSettingService.CalcAndSetDaysLeftString();

                    // Bucketed after the new date is stored, so the label reflects the new target
                    // rather than the old one.
                    string estDaysLeft = GetEstimatedDaysLeftForAnalytics();

                    try
                    {
                        Dictionary<string, string> properties = new Dictionary<string, string> { { "Days Left", estDaysLeft } };
                        Analytics.TrackEvent("Date Set Days Left", properties);
                        // The second event keys by month and year and records month-day-year, read
                        // back through the getter: a target of 7 March of year Y gives key "3-Y"
                        // and value "3-7-Y", with no zero padding.
                        Dictionary<string, string> properties2 = new Dictionary<string, string> { { DepartureDate.Month.ToString() + "-" + DepartureDate.Year.ToString(), DepartureDate.Month.ToString() + "-" + DepartureDate.Day.ToString() + "-" + DepartureDate.Year.ToString() } };
                        Analytics.TrackEvent("Date Set DepartureDate", properties2);
                    }
                    catch
                    {
                        // Any failure building or sending either event falls back to one generic
                        // event; if that call throws too, the exception leaves the setter before
                        // the widget update below.
                        Analytics.TrackEvent("Something did not work", null);
                    }

                    //Update Home Screen Widget
                    try
                    {
                        // The three calls share one try, so if UpdateDaysLeft throws, the
                        // notification reset and past-notification fetch are skipped and the
                        // exception is swallowed.
                        DependencyService.Get<IUpdateWidget>().UpdateDaysLeft();
                        DependencyService.Get<INotificationHelper>().ResetNotificationsDependency();
                        NotificationAppService.GetPastNotifications();

                    }
                    catch (Exception)
                    {
                    }

                }
            }
        }
        #endregion end

        #region GetEstimatedDaysLeftForAnalytics
        /// <summary>
        /// Maps DaysLeft to a coarse range label for analytics. DaysLeft is never negative, so the
        /// first bucket covers 0 to 10, and the ranges cover every integer so a label is always
        /// set: 75 gives "51-100", 400 gives "301-400", 401 gives "400+". DaysLeft is recomputed
        /// from the clock at each comparison.
        /// </summary>
        public static string GetEstimatedDaysLeftForAnalytics()
        {
            string daysLeft = string.Empty;
            if (DaysLeft <= 10)
            {
                daysLeft = "-10";
            }
            else if (DaysLeft >= 11 && DaysLeft <= 50)
            {
                daysLeft = "11-50";
            }
            else if (DaysLeft >= 51 && DaysLeft <= 100)
            {
                daysLeft = "51-100";
            }
            else if (DaysLeft >= 101 && DaysLeft <= 150)
            {
                daysLeft = "101-150";
            }
            else if (DaysLeft >= 151 && DaysLeft <= 200)
            {
                daysLeft = "151-200";
            }
            else if (DaysLeft >= 201 && DaysLeft <= 300)
            {
                daysLeft = "201-300";
            }
            else if (DaysLeft >= 301 && DaysLeft <= 400)
            {
                daysLeft = "301-400";
            }
            else if (DaysLeft >= 401)
            {
                daysLeft = "400+";
            }

            return daysLeft;
        }
        #endregion End

        #region Key:SelectedImage
        public static string SelectedImage
        {
            get
            {
                // The master list is fetched once into a local that shadows the static property
                // name, and used for both the membership check and the fallback.
                List<string> MasterPhotoList = AppSettings.MasterPhotoList;
                string value = AppSettingService.GetString(nameof(SelectedImage), "");
                // A stored image no longer in the master list is treated as unset: the first
                // master photo is returned instead, or null if the list is empty. The fallback is
                // not written back.
                if (!string.IsNullOrWhiteSpace(value) && MasterPhotoList.Contains(value))
                {
                    return value;
                }
                else
                {
                    return MasterPhotoList.FirstOrDefault();
                }
            }
            set
            {
                // Not checked against the master list on write; an unknown value is stored and the
                // getter then falls back to the first master photo.
                AppSettingService.SetString(nameof(SelectedImage), value);

                //Update Home Screen Widget
                try
                {
                    // Widget refresh failures are swallowed, so the new selection stays stored
                    // even when the widget is not updated.
                    DependencyService.Get<IUpdateWidget>().UpdateBackgroundPicture();
                }
                catch (Exception)
                {
                }


            }
        }
        #endregion end

        #region Key:AppCenterSecretAndroid
        public static string AppCenterSecretAndroid
        {
            get
            {
                // Picks a per-variant value by CurrentAppNameEnum; seven Android variants have
                // their own value, and every other case, including default, returns an empty
                // string. The explicit empty cases behave the same as default.
                switch (AppSettings.CurrentAppNameEnum)
                {
                    case AppName.CountdownToTheMouse:
                        return "<APPCENTER_SECRET_ANDROID_1>";
                    case AppName.CountdownToTheBeach:
                        return "<APPCENTER_SECRET_ANDROID_2>";
                    case AppName.CountdownToTheMouseDisneyland:
                        return "<APPCENTER_SECRET_ANDROID_3>";
                    case AppName.UniversalStudiosCountdown:
                        return "<APPCENTER_SECRET_ANDROID_4>";
                    case AppName.CountdownToTheCruise:
                        return "<APPCENTER_SECRET_ANDROID_5>";
                    case AppName.CountItDown:
                        return "<APPCENTER_SECRET_ANDROID_6>";
                    case AppName.CountdownToTheWedding:
                        return "<APPCENTER_SECRET_ANDROID_7>";
                    case AppName.ChristmasCountdown:
                        return "";
                    case AppName.BirthdayCountdown:
                        return "";
                    case AppName.CountdownWidgetAndMore:
                        return "";
                    case AppName.DisCruiseCountdown:
                        return "";
                    case AppName.HolidayCountdown:
                        return "";
                    case AppName.NewYearCountdown:
                        return "";
                    case AppName.RetirementCountdown:
                        return "";
                    case AppName.VacationCountdown:
                        return "";
                    default:
                        return "";

                }
            }
        }

        #endregion end

        #region Key:AppCenterSecretIos
        public static string AppCenterSecretIos
        {
            get
            {

                // Only the CountdownToTheMouse variant has its own value here; every other case,
                // including default, returns an empty string.
                switch (AppSettings.CurrentAppNameEnum)
                {
                    case AppName.CountdownToTheMouse:
                        return "<APPCENTER_SECRET_IOS_1>";
                    case AppName.CountdownToTheBeach:
                        return "";
                    case AppName.CountdownToTheMouseDisneyland:
                        return "";
                    case AppName.UniversalStudiosCountdown:
                        return "";
                    case AppName.CountdownToTheCruise:
                        return "";
                    case AppName.CountItDown:
                        return "";
                    case AppName.CountdownToTheWedding:
                        return "";
                    case AppName.ChristmasCountdown:
                        return "";
                    case AppName.BirthdayCountdown:
                        return "";
                    case AppName.CountdownWidgetAndMore:
                        return "";
                    case AppName.DisCruiseCountdown:
                        return "";
                    case AppName.HolidayCountdown:
                        return "";
                    case AppName.NewYearCountdown:
                        return "";
                    case AppName.RetirementCountdown:
                        return "";
                    case AppName.VacationCountdown:
                        return "";
                    default:
                        return "";

                }
            }
        }
        #endregion end

        #region Key:TestRewardedAdAtEndOfTrivia
        public static bool TestRewardedAdAtEndOfTrivia
        {
            get
            {
                return AppSettingService.GetBool(nameof(TestRewardedAdAtEndOfTrivia), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(TestRewardedAdAtEndOfTrivia), value);
            }
        }
        #endregion end

        #region Key:PreviouslyOpenedTriviaInCountdown
        public static bool PreviouslyOpenedTriviaInCountdown
        {
            get
            {
                return AppSettingService.GetBool(nameof(PreviouslyOpenedTriviaInCountdown), false);
            }
            set
            {
                AppSettingService.SetBool(nameof(PreviouslyOpenedTriviaInCountdown), value);
            }
        }

        #endregion end

        #region Key:TimesPlayedHowMany
        public static int TimesPlayedHowMany
        {
            get
            {
                // The read can write: if the last recorded play day is before today, the count is
                // reset through the setter, which also stamps today, so the first read each day
                // returns 0. E.g. with 3 plays yesterday, today's first read stores 0 and today's
                // date and returns 0; later reads that day skip the reset.
                if (LastDatePlayedHowMany.Date < DateTime.Now.Date)
                    TimesPlayedHowMany = 0; //Reset if day changes

                return AppSettingService.GetInt(nameof(TimesPlayedHowMany));
            }
            set
            {
                // Every write stamps today's date, which is what the getter's daily reset compares
                // against.
                LastDatePlayedHowMany = DateTime.Now.Date;
                AppSettingService.SetInt(nameof(TimesPlayedHowMany), value);
            }
        }


        #endregion end

        #region Key:LastDatePlayedHowMany
        /// <summary>
        /// Private; only TimesPlayedHowMany reads and writes it, as its reset marker.
        /// </summary>
        private static DateTime LastDatePlayedHowMany
        {
            get
            {
                return AppSettingService.GetDateTime(nameof(LastDatePlayedHowMany));
            }
            set
            {
                AppSettingService.SetDateTime(nameof(LastDatePlayedHowMany), value);
            }
        }
        #endregion end

        #region Key:TimesPlayedSpeed
        public static int TimesPlayedSpeed
        {
            get
            {
                // Same daily reset as TimesPlayedHowMany, tracked with its own date key so the two
                // counters reset independently.
                if (LastDatePlayedSpeed.Date < DateTime.Now.Date)
                    TimesPlayedSpeed = 0; //Reset if day changes

                return AppSettingService.GetInt(nameof(TimesPlayedSpeed));
            }
            set
            {
                LastDatePlayedSpeed = DateTime.Now.Date;
                AppSettingService.SetInt(nameof(TimesPlayedSpeed), value);
            }
        }
        #endregion end

        #region Key:LastDatePlayedSpeed
        /// <summary>
        /// Private; only TimesPlayedSpeed reads and writes it, as its reset marker.
        /// </summary>
        private static DateTime LastDatePlayedSpeed
        {
            get
            {
                return AppSettingService.GetDateTime(nameof(LastDatePlayedSpeed));
            }
            set
            {
                AppSettingService.SetDateTime(nameof(LastDatePlayedSpeed), value);
            }
        }
        #endregion end

        #region Key:ScreenWidth
        /// <summary>
        /// Captured once, when the class is first used, and converted from pixels to
        /// device-independent units; later rotation or display changes do not update it. E.g. 1080
        /// pixels at density 3 gives 360.
        /// </summary>
        public static double ScreenWidth { get; } = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
        #endregion end

        #region Key:ScreenHeight
        public static double ScreenHeight { get; } = DeviceDisplay.MainDisplayInfo.Height / DeviceDisplay.MainDisplayInfo.Density;
        #endregion end

        #region Key:IsSmallScreen
        /// <summary>
        /// Static initializers run in text order, so ScreenWidth must stay above this line;
        /// otherwise this reads 0 and every device counts as small. A width of 360 units counts as
        /// small, 361 does not.
        /// </summary>
        public static bool IsSmallScreen { get; } = ScreenWidth <= 360;
        #endregion end

        #region FirebaseModel
        /// <summary>
        /// Public static field created at type initialization; AdsEnabled reads AdsAreEnabled from
        /// whatever instance is assigned here, so replacing it changes ad behaviour for every
        /// caller at once.
        /// </summary>
        public static AppFeatureToggles AppFeatureToggles = new AppFeatureToggles();

        #endregion end

    }
}
