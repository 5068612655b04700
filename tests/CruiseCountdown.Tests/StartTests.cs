/*
 * Launches the app from cold on the simulated device and checks where it lands. It covers the
 * first-run date question and welcome, a first run under a culture with a different calendar, and
 * the page each notification name routes to.
 */
using System.Globalization;
using Xunit;

namespace CruiseCountdown.Tests
{
    /// <summary>The start: SplashActivity → MainActivity → SharedApp → the page a notification name maps to.</summary>
    public class StartTests
    {
        [Fact]
        public void FirstRunAsksTheTripDateThenCountsDownOnTheHomePage()
        {
            var device = AppOnDevice.Start();
            device.WaitFor("What is the start date of your cruise?");
            device.Run("pick DatePicker 2030-01-01");
            device.Run("tap Done");

            string welcome = device.WaitFor("Welcome to Countdown To The Cruise!");
            Assert.Contains("days to go.", welcome);

            device.Run("back");
            string home = device.WaitFor("MainPageFlyoutDetail");
            // The home page shows the countdown and no longer asks for the date.
            Assert.Contains("Label \"Days\"", home);
            Assert.DoesNotContain("What is the start date of your cruise?", home);
        }

        [Fact]
        public void TheFirstRunStartsOnADeviceSetToArabicOfSaudiArabia()
        {
            // That culture writes dates in the Umm al-Qura calendar.
            var culture = CultureInfo.DefaultThreadCurrentCulture;
            // The default thread culture is swapped and restored in finally, so later tests run
            // under the previous culture even if this one fails.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("ar-SA");
            try
            {
                var device = AppOnDevice.Start();
                device.WaitFor("What is the start date of your cruise?");
                // Reaching the question is not enough; the device's crash list must also be empty.
                Assert.Empty(device.Crashes);
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("HaveYouVotedYet", "VoteForNextFeaturePage")]
        [InlineData("NewFeatureMiniWidgets", "WidgetScreenshotPage")]
        [InlineData("UnlockSlideshowAndPhotos", "PhotoGridPage")]
        [InlineData("A New Post Title", "BlogRssFeedPage")]
        [InlineData("OnlineCheckIn", "DetailsListTabbedPage \"Notifications\" > PastNotificationsListPage")]
        public void ANotificationNameOpensItsPage(string notificationName, string page)
        {
            // The last case lands inside the Notifications tab of a tabbed page, so the expected
            // text includes that tab path.
            var device = AppOnDevice.Start("NotificationName=" + notificationName);

            device.WaitFor("> " + page);
        }
    }
}
