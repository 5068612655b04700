using System;
using Shared.Models;
using Xunit;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// Counting down to the trip: the first-use pop-up's date, the days left on the home page (old UI: the number and
    /// its "Days Left" string; new UI: the rings ticking on Device.StartTimer), the flyout's date picker and switches.
    /// </summary>
    public class CountdownTests
    {
        static string Day(int daysFromToday) => DateTime.Today.AddDays(daysFromToday).ToString("yyyy-MM-dd");

        /// <summary>Answers the first-use pop-up with the date and returns from the welcome page to the home page.</summary>
        static AndroidDevice.Device StartAndAnswer(int daysAhead) => AppOnDevice.StartOnHomePage(daysAhead);

        [Fact]
        public void TheAnsweredDateCountsDownOnTheHomePageAndTheFlyoutDateChangesIt()
        {
            var device = AppOnDevice.Start();
            device.WaitFor("What is the start date of your cruise?");
            device.Run("pick DatePicker " + Day(10));
            device.Run("tap Done");
            Assert.Contains("10 days to go.", device.WaitFor("Welcome to Countdown To The Cruise!"));
            device.Run("back");

            // The new UI counts to the departure moment (midnight starting that day): 9 days and some hours.
            string rings = device.WaitFor("MainPageFlyoutDetail");
            Assert.Contains("Label \"9\"", rings);
            Assert.Contains("Label \"Days\"", rings);

            // The old UI shows the days left, the departure day included.
            device.Run("flyout");
            device.Run("toggle 3");
            device.Run("flyout");
            string oldUi = device.WaitFor("Days Left: 10");
            Assert.Contains("Label \"10\"", oldUi);

            device.Run("flyout");
            device.Run("pick DatePicker " + Day(20));
            string changed = device.WaitFor("Days Left: 20");
            Assert.Contains("Label \"20\"", changed);
            Assert.Equal(DateTime.Today.AddDays(20), device.OnMain(() => AppSettings.DepartureDate));
        }

        [Fact]
        public void TheRingsTickDownWhileTheAppRuns()
        {
            var device = StartAndAnswer(3);
            string first = device.Screen();
            device.WaitSeconds(1.2);
            string later = device.Screen();

            Assert.Contains("Label \"2\"", first);
            Assert.NotEqual(SecondsShown(first), SecondsShown(later));
        }

        static string SecondsShown(string screen)
        {
            var lines = screen.Split('\n');
            int index = Array.FindIndex(lines, l => l.Contains("Label \"Seconds\""));
            return lines[index - 1];
        }

        [Fact]
        public void ADateBeforeTodayCannotBePickedAndTheCountShowsZeroDays()
        {
            var device = StartAndAnswer(10);
            device.Run("flyout");
            device.Run("toggle 3");

            // On focus the picker's minimum becomes now, so a past date falls back to today: 0 days left, not less.
            device.Run("pick DatePicker " + Day(-5));
            string screen = device.WaitFor("Days Left: 0");
            Assert.Contains("Label \"0\"", screen);
            Assert.Equal(DateTime.Today, device.OnMain(() => AppSettings.DepartureDate));
        }

        [Fact]
        public void TheFlyoutSwitchesShowAndHideTheirPartsAndSurviveARestart()
        {
            var device = StartAndAnswer(10);
            device.Run("flyout");
            device.Run("toggle 1");
            device.Run("tap \"1 Ring\"");
            device.Run("flyout");

            string home = device.WaitFor("MainPageFlyoutDetail");
            Assert.DoesNotContain("Add Widget To Home Screen", home);
            Assert.DoesNotContain("Label \"Hours\"", home);
            Assert.Contains(" Days", home);

            device.Run("quit");
            device.Start();
            string again = device.WaitFor("MainPageFlyoutDetail");
            Assert.DoesNotContain("What is the start date of your cruise?", again);
            Assert.DoesNotContain("Add Widget To Home Screen", again);
            Assert.DoesNotContain("Label \"Hours\"", again);
            Assert.Equal(DateTime.Today.AddDays(10), device.OnMain(() => AppSettings.DepartureDate));
        }
    }
}
