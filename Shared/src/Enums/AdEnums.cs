/*
 * Enumerations naming where an ad banner appears, which banner size it uses, and what a rewarded
 * ad unlocks.
 */
namespace Shared.Enums
{
    public enum AdBannerTypesEnum
    {
        Main,
        WidgetCreator,
        Photos,
        PackingList,
        Notifications,
        Trivia,
        NewFeatureVoting,
        WeatherHours,
        WeatherDays,
    }

    public enum AdBannerSizesEnum
    {
        Standardbanner,
        LargeBanner,
        MediumRectangle,
        FullBanner,
        Leaderboard,
        SmartBannerPortrait
    }

    /// <summary>
    /// Members are numbered from 1, so default(AdRewardedTypeEnum) is 0 and matches no member; None
    /// is 5, not 0.
    /// </summary>
    public enum AdRewardedTypeEnum
    {
        Slideshow = 1,
        Photos = 2,
        AddDevicePhoto = 3,
        PackingListCredits = 4,
        None = 5,
        EndOfTriviaRound = 6,
        TriviaPlaySpeed = 7,
        TriviaPlayHowMany = 8,
        PackingListPdfUnlock = 9,
    }
}
