using System;
using System.IO;
using AndroidDevice;
using Xunit;

// The device's Android and Xamarin.Forms state is static, as on a phone: one app runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CruiseCountdown.Tests
{
    /// <summary>
    /// Starts the app the way the README's start command does: the device program launches the head's
    /// MainLauncher activity, here on a fresh data folder (a first install) for each test.
    /// </summary>
    public static class AppOnDevice
    {
        public static Device Start(params string[] extras)
        {
            var device = new Device(Path.Combine(Path.GetTempPath(), "cruise-tests", Guid.NewGuid().ToString("N")));
            device.Start(extras);
            return device;
        }

        /// <summary>A first install whose first-use pop-up is answered with a trip the given days ahead; ends on the welcome page.</summary>
        public static Device StartAndAnswer(int daysAhead = 30, params string[] extras)
        {
            var device = Start(extras);
            device.WaitFor("What is the start date of your cruise?");
            device.Run("pick DatePicker " + DateTime.Today.AddDays(daysAhead).ToString("yyyy-MM-dd"));
            device.Run("tap Done");
            device.WaitFor("Welcome to Countdown To The Cruise!");
            return device;
        }

        /// <summary>As <see cref="StartAndAnswer"/>, then back from the welcome page to the home page.</summary>
        public static Device StartOnHomePage(int daysAhead = 30, params string[] extras)
        {
            var device = StartAndAnswer(daysAhead, extras);
            device.Run("back");
            device.WaitFor("> MainPageFlyoutDetail");
            return device;
        }

        /// <summary>Carries out a device command the way a user types it; the device must not refuse it.</summary>
        public static string Run(this Device device, string command)
        {
            string output = device.Execute(command);
            Assert.False(output.StartsWith("error:"), output);
            return output;
        }

        /// <summary>Lets the app run until the screen shows the text, or fails after the given seconds.</summary>
        public static string WaitFor(this Device device, string text, double seconds = 10)
        {
            string screen = device.Screen();
            for (double waited = 0; !screen.Contains(text) && waited < seconds; waited += 0.5)
            {
                device.WaitSeconds(0.5);
                screen = device.Screen();
            }
            Assert.True(screen.Contains(text), "Not shown: " + text + "\n" + screen + string.Join("\n", device.Crashes));
            return screen;
        }
    }
}
