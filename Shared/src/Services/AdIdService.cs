/*
 * Resolves the ad unit identifier string for a banner slot or a rewarded-ad purpose in whichever
 * app is current, by filtering two hard-coded tables. GetBannerAdId and GetRewardedAdId each
 * rebuild the whole table through the matching public table method. They keep rows whose AppName
 * equals AppSettings.CurrentAppNameEnum and whose type equals the argument, then return that row's
 * AdId. No state is kept between calls, and the only shared input is the current app value, which
 * is read at call time. A pair with no row yields null, so a new app or ad type works only once
 * its rows are added here.
 */
using Shared.Enums;
using Shared.Models;
using System.Collections.Generic;
using System.Linq;

namespace Shared.Services
{
    /// <summary>
    /// Holds no fields, so every call starts from freshly built tables and neither lookup can see
    /// what the other returned. Both tables are keyed by the pair of app and ad type, and in the
    /// rows written here each pair appears at most once, so the first-match lookups are
    /// unambiguous. CountdownWidgetAndMore and RetirementCountdown have rows in both tables with an
    /// empty AdId. Their lookups therefore succeed and hand back an empty string. A pair that has
    /// no row at all hands back null instead, and a caller sees these as two different results.
    /// </summary>
    public static class AdIdService
    {
        /// <summary>
        /// Returns the rewarded ad unit identifier for the given purpose in the current app, or
        /// null when the table has no row for that app and purpose. Every app in the rewarded table
        /// has a row for each of Slideshow, Photos, AddDevicePhoto, PackingListCredits and
        /// PackingListPdfUnlock, so for those apps a lookup of any of these purposes always finds a
        /// row. DisneyTrivia has rows in the banner table but none here, so every call made while
        /// it is the current app returns null, whatever purpose is passed.
        /// </summary>
        public static string GetRewardedAdId(AdRewardedTypeEnum adRewardedType)
        {
            // GetRewardedAdIdTableRecords builds the full list before filtering starts. Where and
            // Select then run lazily, and FirstOrDefault stops at the first matching row, so no
            // later rows are read. The current app is read inside the predicate for each row
            // tested. Example: with CountdownToTheCruise current and PackingListCredits requested,
            // every row before the Cruise group fails the app test. The Cruise Slideshow, Photos
            // and AddDevicePhoto rows then fail the type test, and the AdId of the fourth Cruise
            // row is returned. With DisneyTrivia current, no row passes, and the default for
            // string, null, comes back.
            return GetRewardedAdIdTableRecords().Where(w => w.AppName == AppSettings.CurrentAppNameEnum && w.AdRewardedType == adRewardedType).Select(s => s.AdId).FirstOrDefault();
        }

        /// <summary>
        /// Returns the banner ad unit identifier for the given slot in the current app, or null
        /// when no row pairs them. Coverage differs by app. Main exists for every app in the banner
        /// table, and WidgetCreator and NewFeatureVoting exist for every app except DisneyTrivia.
        /// WeatherDays and WeatherHours exist only for the beach, cruise, DisCruise, both mouse,
        /// Universal Studios, vacation and wedding apps. Trivia exists only for the two mouse apps
        /// and DisneyTrivia. There is no fallback to another slot or app, so a missing pair always
        /// returns null.
        /// </summary>
        public static string GetBannerAdId(AdBannerTypesEnum adBannerType)
        {
            // Works the same way as the rewarded lookup: the whole banner list is built, then
            // scanned in order until the first row that matches both the current app and the slot.
            // Example: with BirthdayCountdown current, asking for Main first passes over the beach
            // group. It then skips the Birthday WidgetCreator and NewFeatureVoting rows and
            // returns the AdId of the Birthday Main row. Asking for WeatherHours finds no Birthday
            // row and returns null. With DisneyTrivia current, Trivia and Main return the same
            // string, because its two rows carry an identical AdId.
            return GetBannerIdTableRecords().Where(w => w.AppName == AppSettings.CurrentAppNameEnum && w.AdBannerType == adBannerType).Select(s => s.AdId).FirstOrDefault();
        }

        /// <summary>
        /// Builds and returns a new list with new row objects on every call. A caller that adds,
        /// removes or edits rows changes only its own copy, and GetBannerAdId keeps seeing the rows
        /// written here. Rows are grouped by app, with a comment naming each group. Within a group,
        /// the order of slots does not affect lookups while each app and slot pair appears once. A
        /// second row for an existing pair placed after the first would never be returned by
        /// GetBannerAdId, because only the first match is used.
        /// </summary>
        public static List<BannerAdIdTable> GetBannerIdTableRecords()
        {
            // Each initializer sets AppName, AdBannerType and AdId. The first two form the lookup
            // key, and AdId is the value returned. Every group has its own rows and nothing is
            // inherited, so a slot shared by several apps still needs one row per app. The
            // CountdownWidgetAndMore and RetirementCountdown groups carry only WidgetCreator,
            // NewFeatureVoting and Main, each with an empty AdId, so those three lookups succeed
            // with an empty string rather than null. The DisneyTrivia group reuses one identifier
            // string for both of its rows.
            return new List<BannerAdIdTable>
            {
                //Countdown To The Beach
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_01>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_02>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_03>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdBannerType = AdBannerTypesEnum.WeatherDays, AdId = "<BANNER_AD_UNIT_ID_04>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdBannerType = AdBannerTypesEnum.WeatherHours, AdId = "<BANNER_AD_UNIT_ID_05>"},
                
                //Birthday Countdown
                new BannerAdIdTable { AppName = AppNameEnum.BirthdayCountdown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_06>"},
                new BannerAdIdTable { AppName = AppNameEnum.BirthdayCountdown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_07>"},
                new BannerAdIdTable { AppName = AppNameEnum.BirthdayCountdown, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_08>"},
                
                //Christmas Countdown
                new BannerAdIdTable { AppName = AppNameEnum.ChristmasCountdown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_09>"},
                new BannerAdIdTable { AppName = AppNameEnum.ChristmasCountdown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_10>"},
                new BannerAdIdTable { AppName = AppNameEnum.ChristmasCountdown, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_11>"},
                
                //Countdown Widget & More
                new BannerAdIdTable { AppName = AppNameEnum.CountdownWidgetAndMore, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = ""},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownWidgetAndMore, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = ""},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownWidgetAndMore, AdBannerType = AdBannerTypesEnum.Main, AdId = ""},
                
                //Count It Down
                new BannerAdIdTable { AppName = AppNameEnum.CountItDown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_12>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountItDown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_13>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountItDown, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_14>"},
                
                //Countdown To The Cruise
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_15>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_16>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_17>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdBannerType = AdBannerTypesEnum.WeatherDays, AdId = "<BANNER_AD_UNIT_ID_18>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdBannerType = AdBannerTypesEnum.WeatherHours, AdId = "<BANNER_AD_UNIT_ID_19>"},
                
                //DisCruise Countdown
                new BannerAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_20>"},
                new BannerAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_21>"},
                new BannerAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_22>"},
                new BannerAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdBannerType = AdBannerTypesEnum.WeatherDays, AdId = "<BANNER_AD_UNIT_ID_23>"},
                new BannerAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdBannerType = AdBannerTypesEnum.WeatherHours, AdId = "<BANNER_AD_UNIT_ID_24>"},
                
                //Countdown To The Mouse
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_25>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_26>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdBannerType = AdBannerTypesEnum.Trivia, AdId = "<BANNER_AD_UNIT_ID_27>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_28>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdBannerType = AdBannerTypesEnum.WeatherDays, AdId = "<BANNER_AD_UNIT_ID_29>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdBannerType = AdBannerTypesEnum.WeatherHours, AdId = "<BANNER_AD_UNIT_ID_30>"},
                
                //Countdown To The Mouse Disneyland
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_31>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_32>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdBannerType = AdBannerTypesEnum.Trivia, AdId = "<BANNER_AD_UNIT_ID_33>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_34>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdBannerType = AdBannerTypesEnum.WeatherDays, AdId = "<BANNER_AD_UNIT_ID_35>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdBannerType = AdBannerTypesEnum.WeatherHours, AdId = "<BANNER_AD_UNIT_ID_36>"},
                
                //DISNEY TRIVIA
                new BannerAdIdTable { AppName = AppNameEnum.DisneyTrivia, AdBannerType = AdBannerTypesEnum.Trivia, AdId = "<BANNER_AD_UNIT_ID_37>"},
                new BannerAdIdTable { AppName = AppNameEnum.DisneyTrivia, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_37>"},
                
                //Holiday Countdown
                new BannerAdIdTable { AppName = AppNameEnum.HolidayCountdown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_38>"},
                new BannerAdIdTable { AppName = AppNameEnum.HolidayCountdown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_39>"},
                new BannerAdIdTable { AppName = AppNameEnum.HolidayCountdown, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_40>"},
                
                //NewYear Countdown
                new BannerAdIdTable { AppName = AppNameEnum.NewYearCountdown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_41>"},
                new BannerAdIdTable { AppName = AppNameEnum.NewYearCountdown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_42>"},
                new BannerAdIdTable { AppName = AppNameEnum.NewYearCountdown, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_43>"},
                
                //Retirement Countdown
                new BannerAdIdTable { AppName = AppNameEnum.RetirementCountdown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = ""},
                new BannerAdIdTable { AppName = AppNameEnum.RetirementCountdown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = ""},
                new BannerAdIdTable { AppName = AppNameEnum.RetirementCountdown, AdBannerType = AdBannerTypesEnum.Main, AdId = ""},
                
                //Universal Studios Countdown
                new BannerAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_44>"},
                new BannerAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_45>"},
                new BannerAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_46>"},
                new BannerAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdBannerType = AdBannerTypesEnum.WeatherDays, AdId = "<BANNER_AD_UNIT_ID_47>"},
                new BannerAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdBannerType = AdBannerTypesEnum.WeatherHours, AdId = "<BANNER_AD_UNIT_ID_48>"},
                
                //Vacation Countdown
                new BannerAdIdTable { AppName = AppNameEnum.VacationCountdown, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_49>"},
                new BannerAdIdTable { AppName = AppNameEnum.VacationCountdown, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_50>"},
                new BannerAdIdTable { AppName = AppNameEnum.VacationCountdown, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_51>"},
                new BannerAdIdTable { AppName = AppNameEnum.VacationCountdown, AdBannerType = AdBannerTypesEnum.WeatherDays, AdId = "<BANNER_AD_UNIT_ID_52>"},
                new BannerAdIdTable { AppName = AppNameEnum.VacationCountdown, AdBannerType = AdBannerTypesEnum.WeatherHours, AdId = "<BANNER_AD_UNIT_ID_53>"},
                
                //Countdown To The Wedding
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdBannerType = AdBannerTypesEnum.WidgetCreator, AdId = "<BANNER_AD_UNIT_ID_54>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdBannerType = AdBannerTypesEnum.NewFeatureVoting, AdId = "<BANNER_AD_UNIT_ID_55>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdBannerType = AdBannerTypesEnum.Main, AdId = "<BANNER_AD_UNIT_ID_56>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdBannerType = AdBannerTypesEnum.WeatherDays, AdId = "<BANNER_AD_UNIT_ID_57>"},
                new BannerAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdBannerType = AdBannerTypesEnum.WeatherHours, AdId = "<BANNER_AD_UNIT_ID_58>"},
            };
        }

        /// <summary>
        /// Builds a new rewarded table with fresh row objects on every call, so callers can change
        /// the returned list without affecting GetRewardedAdId. It covers the same apps as the
        /// banner table except DisneyTrivia. Every app group lists the same five purposes in the
        /// same order, so the table is a full grid of app by purpose for the apps it names. A
        /// purpose added to AdRewardedTypeEnum needs one row per app here, or lookups for it return
        /// null. An app added to AppNameEnum likewise returns null until its five rows exist.
        /// </summary>
        public static List<RewardedAdIdTable> GetRewardedAdIdTableRecords()
        {
            // Each row sets AppName, AdRewardedType and AdId, with the first two forming the key.
            // Row order matters only when several rows match, and no pair repeats here, so each
            // lookup has at most one hit. The CountdownWidgetAndMore and RetirementCountdown
            // groups hold all five purposes with an empty AdId, so GetRewardedAdId finds them and
            // returns an empty string. Example: with HolidayCountdown current and Photos
            // requested, the scan passes all earlier groups and the Holiday Slideshow row. It then
            // returns the AdId of the Holiday Photos row, the second in its group.
            return new List<RewardedAdIdTable>
            {
                //Countdown To The Beach
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_01>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_02>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_03>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_04>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheBeach, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_05>"},
                
                //Birthday Countdown
                new RewardedAdIdTable { AppName = AppNameEnum.BirthdayCountdown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_06>"},
                new RewardedAdIdTable { AppName = AppNameEnum.BirthdayCountdown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_07>"},
                new RewardedAdIdTable { AppName = AppNameEnum.BirthdayCountdown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_08>"},
                new RewardedAdIdTable { AppName = AppNameEnum.BirthdayCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_09>"},
                new RewardedAdIdTable { AppName = AppNameEnum.BirthdayCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_10>"},
                
                //Christmas Countdown
                new RewardedAdIdTable { AppName = AppNameEnum.ChristmasCountdown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_11>"},
                new RewardedAdIdTable { AppName = AppNameEnum.ChristmasCountdown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_12>"},
                new RewardedAdIdTable { AppName = AppNameEnum.ChristmasCountdown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_13>"},
                new RewardedAdIdTable { AppName = AppNameEnum.ChristmasCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_14>"},
                new RewardedAdIdTable { AppName = AppNameEnum.ChristmasCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_15>"},
                
                //Countdown Widget & More
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownWidgetAndMore, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = ""},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownWidgetAndMore, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = ""},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownWidgetAndMore, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = ""},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownWidgetAndMore, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = ""},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownWidgetAndMore, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = ""},
                
                //Count It Down
                new RewardedAdIdTable { AppName = AppNameEnum.CountItDown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_16>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountItDown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_17>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountItDown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_18>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountItDown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_19>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountItDown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_20>"},
                
                //Countdown To The Cruise
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_21>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_22>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_23>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_24>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheCruise, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_25>"},
                
                //DisCruise
                new RewardedAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_26>"},
                new RewardedAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_27>"},
                new RewardedAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_28>"},
                new RewardedAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_29>"},
                new RewardedAdIdTable { AppName = AppNameEnum.DisCruiseCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_30>"},
                
                //Countdown To The Mouse
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_31>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_32>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_33>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_34>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouse, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_35>"},
                
                //Countdown To The Mouse Disneyland
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_36>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_37>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_38>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_39>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheMouseDisneyland, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_40>"},
                
                //Holiday Countdown
                new RewardedAdIdTable { AppName = AppNameEnum.HolidayCountdown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_41>"},
                new RewardedAdIdTable { AppName = AppNameEnum.HolidayCountdown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_42>"},
                new RewardedAdIdTable { AppName = AppNameEnum.HolidayCountdown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_43>"},
                new RewardedAdIdTable { AppName = AppNameEnum.HolidayCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_44>"},
                new RewardedAdIdTable { AppName = AppNameEnum.HolidayCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_45>"},
                
                //NewYear Countdown
                new RewardedAdIdTable { AppName = AppNameEnum.NewYearCountdown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_46>"},
                new RewardedAdIdTable { AppName = AppNameEnum.NewYearCountdown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_47>"},
                new RewardedAdIdTable { AppName = AppNameEnum.NewYearCountdown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_48>"},
                new RewardedAdIdTable { AppName = AppNameEnum.NewYearCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_49>"},
                new RewardedAdIdTable { AppName = AppNameEnum.NewYearCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_50>"},
                
                //Retirement Countdown
                new RewardedAdIdTable { AppName = AppNameEnum.RetirementCountdown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = ""},
                new RewardedAdIdTable { AppName = AppNameEnum.RetirementCountdown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = ""},
                new RewardedAdIdTable { AppName = AppNameEnum.RetirementCountdown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = ""},
                new RewardedAdIdTable { AppName = AppNameEnum.RetirementCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = ""},
                new RewardedAdIdTable { AppName = AppNameEnum.RetirementCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = ""},
                
                //Universal Studios Countdown
                new RewardedAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_51>"},
                new RewardedAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_52>"},
                new RewardedAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_53>"},
                new RewardedAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_54>"},
                new RewardedAdIdTable { AppName = AppNameEnum.UniversalStudiosCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_55>"},
                
                //Vacation Countdown
                new RewardedAdIdTable { AppName = AppNameEnum.VacationCountdown, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_56>"},
                new RewardedAdIdTable { AppName = AppNameEnum.VacationCountdown, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_57>"},
                new RewardedAdIdTable { AppName = AppNameEnum.VacationCountdown, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_58>"},
                new RewardedAdIdTable { AppName = AppNameEnum.VacationCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_59>"},
                new RewardedAdIdTable { AppName = AppNameEnum.VacationCountdown, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_60>"},
                
                //Countdown To The Wedding
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdRewardedType = AdRewardedTypeEnum.Slideshow, AdId = "<REWARDED_AD_UNIT_ID_61>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdRewardedType = AdRewardedTypeEnum.Photos, AdId = "<REWARDED_AD_UNIT_ID_62>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdRewardedType = AdRewardedTypeEnum.AddDevicePhoto, AdId = "<REWARDED_AD_UNIT_ID_63>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdRewardedType = AdRewardedTypeEnum.PackingListCredits, AdId = "<REWARDED_AD_UNIT_ID_64>"},
                new RewardedAdIdTable { AppName = AppNameEnum.CountdownToTheWedding, AdRewardedType = AdRewardedTypeEnum.PackingListPdfUnlock, AdId = "<REWARDED_AD_UNIT_ID_65>"},
            };
        }
    }
}
