using System.ComponentModel;

namespace Shared.Enums
{
    /// <summary>
    /// Which app of the family is running. Stored as an int (AppSettings.CurrentAppNameEnum), so the
    /// values are fixed. Member names equal the property names of FirebaseModels.CurrentAppPrices,
    /// which are read by reflection. The Description is the app's display name.
    /// </summary>
    public enum AppNameEnum
    {
        [Description("Countdown To The Mouse")]
        CountdownToTheMouse = 0,
        [Description("Countdown To The Beach")]
        CountdownToTheBeach = 1,
        [Description("Universal Studios Countdown")]
        UniversalStudiosCountdown = 2,
        [Description("Countdown To The Mouse Disneyland")]
        CountdownToTheMouseDisneyland = 3,
        [Description("Countdown To The Cruise")]
        CountdownToTheCruise = 4,
        [Description("Count It Down")]
        CountItDown = 5,
        [Description("Countdown To The Wedding")]
        CountdownToTheWedding = 6,
        [Description("Disney Trivia")]
        DisneyTrivia = 7,
        [Description("Birthday Countdown")]
        BirthdayCountdown = 8,
        [Description("Countdown Widget And More")]
        CountdownWidgetAndMore = 9,
        [Description("DisCruise Countdown")]
        DisCruiseCountdown = 10,
        [Description("Holiday Countdown")]
        HolidayCountdown = 11,
        [Description("New Year Countdown")]
        NewYearCountdown = 12,
        [Description("Retirement Countdown")]
        RetirementCountdown = 13,
        [Description("Vacation Countdown")]
        VacationCountdown = 14,
        [Description("Christmas Countdown")]
        ChristmasCountdown = 15,
    }
}
