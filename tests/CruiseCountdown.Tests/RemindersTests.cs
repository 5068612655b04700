using System;
using System.Linq;
using Shared.Enums;
using Shared.Interfaces;
using Shared.Models;
using Shared.Notifications.DWorldNotifications.AppReleaseNews;
using Shared.Services;
using Xamarin.Forms;
using Xunit;

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// Reminders on the device: the check alarm that SharedApp sets fires, NotificationHelper's receiver asks
    /// NotificationAppService.CheckForNotificationsNow and posts the due reminder; tapping it opens the page
    /// MapNotificatioToCorrectPage gives. App news is offered only after 15:00 and outside quiet hours (21:00-08:00 by
    /// default), so these tests set the phone's time zone to where it is 17:xx instead of hanging on the wall clock.
    /// </summary>
    public class RemindersTests
    {
        internal static AndroidDevice.Device StartAndAnswer() => AppOnDevice.StartAndAnswer();

        [Fact]
        public void TheAlarmPostsTheDueAppNewsReminderAndTappingItOpensItsPage()
        {
            using (new LocalHour(17))
            {
                var device = StartAndAnswer();
                // Setting the date reset the check alarm to now; the device fires it.
                device.WaitSeconds(0.3);

                var posted = Assert.Single(device.Notifications);
                Assert.Equal("Sharable Mini Widgets! New Feature!", posted.Notification.ContentTitle);
                Assert.True(device.OnMain(() => NotificationAppService.GetNotificationDelivered("NewFeatureMiniWidgets")));

                device.Run("open 1");
                device.WaitFor("> WidgetScreenshotPage");
                Assert.Empty(device.Notifications);
                Assert.Empty(device.Crashes);
            }
        }

        [Fact]
        public void AReminderTappedWhileTheAppIsClosedStartsItOnThatPageWithHomeBeneath()
        {
            // 03:xx is inside the default quiet hours: the check alarm posts nothing of its own.
            using (new LocalHour(3))
            {
                var device = StartAndAnswer();
                device.Run("back");
                device.Run("quit");
                Assert.True(device.IsClosed);

                // As the debug panel in Settings posts it, with the app closed.
                device.OnMain(() => DependencyService.Get<INotificationHelper>().DebugBuildAndSendNotificationDependency("NewFeatureMiniWidgets"));
                var posted = Assert.Single(device.Notifications);
                Assert.Equal("NewFeatureMiniWidgets", posted.Notification.ContentIntent.Intent.GetStringExtra("NotificationName"));

                device.Run("open 1");
                device.WaitFor("> WidgetScreenshotPage");
                device.Run("back");
                device.WaitFor("MainPageFlyoutDetail");
                Assert.Empty(device.Crashes);
            }
        }
    }

    /// <summary>The rules the reminders rest on, each with its variant set in the test.</summary>
    public class ReminderRulesTests
    {
        static AndroidDevice.Device StartAs(AppNameEnum variant)
        {
            var device = AppOnDevice.Start();
            device.OnMain(() =>
            {
                AppSettings.CurrentAppNameEnum = variant;
                AppSettings.FirstTimeUseQuestionsAnswered = true;
            });
            return device;
        }

        /// <summary>
        /// Just before midnight the trip tomorrow is still one day away, and a reminder is due on the day its DaysBefore
        /// equals the days left; one whose day has passed is marked delivered instead of being sent late.
        /// </summary>
        [Theory]
        [InlineData(-1, 0)]
        [InlineData(0, 0)]
        [InlineData(1, 1)]
        [InlineData(59, 59)]
        [InlineData(60, 60)]
        [InlineData(61, 61)]
        public void DaysLeftAndTheDueDayAtTheDayBoundary(int departureInDays, int daysLeft)
        {
            using (new LocalHour(23))
            {
                var device = StartAs(AppNameEnum.CountdownToTheMouse);
                device.OnMain(() =>
                {
                    AppSettings.DisneyHotel = true;
                    AppSettings.NoNotifyStart = new TimeSpan(1, 0, 0);
                    AppSettings.NoNotifyFinish = new TimeSpan(2, 0, 0);
                    AppSettings.DepartureDate = DateTime.Today.AddDays(departureInDays);
                });

                var reminder = device.OnMain(() => NotificationAppService.GetNotificationList().Single(n => n.NameId == "DisneyDiningReservations180"));
                Assert.Equal(daysLeft, device.OnMain(() => AppSettings.DaysLeft));
                Assert.Equal(60 >= daysLeft, device.OnMain(() => ((Shared.Notifications.NotificationBase)reminder).IsItTimeToNotify(60)));

                device.OnMain(() => NotificationAppService.GetPastNotifications());
                Assert.Equal(60 > daysLeft, device.OnMain(() => NotificationAppService.GetNotificationDelivered("DisneyDiningReservations180")));
            }
        }

        [Theory]
        [InlineData("16:00", "18:00", false)]
        [InlineData("16:00", "10:00", false)]
        [InlineData("20:00", "09:00", true)]
        public void NothingIsPostedInsideQuietHours(string start, string finish, bool posted)
        {
            using (new LocalHour(17))
            {
                var device = StartAs(AppNameEnum.CountdownToTheCruise);
                device.OnMain(() =>
                {
                    AppSettings.NoNotifyStart = TimeSpan.Parse(start);
                    AppSettings.NoNotifyFinish = TimeSpan.Parse(finish);
                });

                var due = device.OnMain(() => NotificationAppService.CheckForNotificationsNow(out _));

                Assert.Equal(posted, due != null);
                Assert.Equal(posted, device.OnMain(() => new NewFeatureMiniWidgets().ValidHours()));
            }
        }

        [Theory]
        [InlineData(true, "DisneyDiningReservations180", "DisneyDiningReservations180OffSite")]
        [InlineData(false, "DisneyDiningReservations180OffSite", "DisneyDiningReservations180")]
        public void TheHotelSwitchKeepsOnlyTheOnSiteOrTheOffSiteReminders(bool disneyHotel, string kept, string dropped)
        {
            var device = StartAs(AppNameEnum.CountdownToTheMouse);
            device.OnMain(() => AppSettings.DisneyHotel = disneyHotel);

            var names = device.OnMain(() => NotificationAppService.GetNotificationList().Select(n => n.NameId).ToList());
            var listed = device.OnMain(() => NotificationAppService.GetNotificationDetails(null, false).Select(n => n.NameId).ToList());

            Assert.Contains(kept, names);
            Assert.DoesNotContain(dropped, names);
            Assert.Contains(kept, listed);
            Assert.DoesNotContain(dropped, listed);
        }

        [Fact]
        public void EachReminderIsPostedOnce()
        {
            using (new LocalHour(17))
            {
                var device = RemindersTests.StartAndAnswer();
                device.WaitSeconds(0.3);
                // The check alarm fires again (changing the date resets it to now): the next reminder, not the same one.
                device.OnMain(() => DependencyService.Get<INotificationHelper>().ResetNotificationsDependency());
                device.WaitSeconds(0.3);

                var titles = device.Notifications.Select(n => n.Notification.ContentTitle).ToList();
                Assert.Equal(new[] { "Sharable Mini Widgets! New Feature!", "New Feature!" }, titles);
                Assert.True(device.OnMain(() => NotificationAppService.GetNotificationDelivered("NewFeaturePrintableLists")));
                Assert.Equal(DateTime.Today, device.OnMain(() => NotificationAppService.GetNotificationDeliveredDate("NewFeatureMiniWidgets").Date));
            }
        }
    }

    /// <summary>
    /// The phone's time zone set (as its date and time settings do) so that the local time is hour:xx; put back on
    /// Dispose. The Etc zones count the other way round: Etc/GMT-3 is three hours ahead of UTC.
    /// </summary>
    sealed class LocalHour : IDisposable
    {
        readonly string before = Environment.GetEnvironmentVariable("TZ");

        public LocalHour(int hour)
        {
            int offset = hour - DateTime.UtcNow.Hour;
            if (offset > 14) offset -= 24;
            if (offset < -12) offset += 24;
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
            TimeZoneInfo.ClearCachedData();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TZ", before);
            TimeZoneInfo.ClearCachedData();
        }
    }
}
