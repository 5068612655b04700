using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Shared;
using Shared.Enums;
using Shared.Models;
using Shared.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static SharedAndroid.NotificationHelper;

namespace CruiseCountdown.Android
{
    /// <summary>
    /// Loads the shared app for this head's variant. A notification tap reaches it through the intent
    /// extras: at start-up the name goes to SharedApp, and while the app runs it is sent as "Push".
    /// </summary>
    [Activity(Label = "Cruise Countdown", Theme = "@style/MyTheme.Splash", LaunchMode = LaunchMode.SingleTop,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Forms.Init(this, savedInstanceState);

            AppSettings.CurrentAppNameEnum = AppNameEnum.CountdownToTheCruise;

            // The full-screen pages turn landscape on while they show and off again when they close.
            MessagingCenter.Subscribe<FullScreenSlideshowPage>(this, "allowLandScapePortrait", sender => AllowLandscape(true));
            MessagingCenter.Subscribe<FullScreenSlideshowPage>(this, "preventLandScape", sender => AllowLandscape(false));
            MessagingCenter.Subscribe<YouTubeFullScreenPage>(this, "allowLandScapePortrait", sender => AllowLandscape(true));
            MessagingCenter.Subscribe<YouTubeFullScreenPage>(this, "preventLandScape", sender => AllowLandscape(false));

            LoadApplication(new SharedApp(Intent?.GetStringExtra(NotificationNameExtra)));
        }

        void AllowLandscape(bool allow)
        {
            RequestedOrientation = allow ? ScreenOrientation.Sensor : ScreenOrientation.Portrait;
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            string notificationName = intent?.GetStringExtra(NotificationNameExtra);
            if (!string.IsNullOrEmpty(notificationName))
            {
                MessagingCenter.Send<object, string>(this, "Push", notificationName);
            }
        }
    }
}
