using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.Core.App;
using Shared.Interfaces;
using Shared.Notifications.DWorldNotifications.BlogNews;
using Shared.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.NotificationHelper))]

namespace SharedAndroid
{
    /// <summary>
    /// Local notifications on Android: a repeating alarm wakes NotificationAlarmReceiver, which asks
    /// NotificationAppService for the due reminder and posts it. A tap opens the head's MainActivity with the
    /// reminder's NameId in the <see cref="NotificationNameExtra"/> extra.
    /// </summary>
    public class NotificationHelper : INotificationHelper
    {
        /// <summary>The intent extra that carries the tapped notification's NameId (or blog post title) to MainActivity.</summary>
        public const string NotificationNameExtra = "NotificationName";

        public const string ChannelId = "reminders";

        /// <summary>How often the alarm checks for due reminders (and refreshes the days-left widget).</summary>
        public const long CheckIntervalMillis = AlarmManager.IntervalHour;

        const int CheckAlarmRequestCode = 1000;

        public void SetNotificationAndDaysLeftAlarmsDependency()
        {
            var context = Android.App.Application.Context;
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            // The first check runs now; later ones every interval. Setting it again replaces the same alarm.
            alarmManager.SetRepeating(AlarmType.Rtc, Java.Lang.JavaSystem.CurrentTimeMillis(), CheckIntervalMillis, CheckAlarmIntent(context));
        }

        public void ResetNotificationsDependency()
        {
            var context = Android.App.Application.Context;
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            var pending = CheckAlarmIntent(context);
            alarmManager.Cancel(pending);
            pending.Cancel();
            SetNotificationAndDaysLeftAlarmsDependency();
        }

        /// <summary>Android has no notification permission prompt for this app: always granted.</summary>
        public bool IOSNotificationPermissionsIsGrantedDependency() => true;

        /// <summary>Nothing to ask on Android: the permissions are granted at install.</summary>
        public void GetNotificationPermissionsDependency()
        {
        }

        public void DebugBuildAndSendNotificationDependency(string nameId)
        {
            var notification = NotificationAppService.GetNotificationList().FirstOrDefault(n => n.NameId == nameId);
            if (notification != null)
            {
                Post(Android.App.Application.Context, notification);
            }
        }

        public void BuildAndSendNotificationDependency(BlogPostNotificationModel blogPostNotification)
        {
            if (blogPostNotification != null)
            {
                PostBlogPost(Android.App.Application.Context, blogPostNotification);
            }
        }

        public void DebugResetAllNotificationsDependency()
        {
            foreach (var notification in NotificationAppService.GetNotificationList())
            {
                NotificationAppService.SetNotificationDelivered(notification.NameId, false);
                NotificationAppService.SetNotificationRemindMeLater(notification.NameId, null);
            }
            NotificationManager.FromContext(Android.App.Application.Context).CancelAll();
        }

        /// <summary>iOS only: Android keeps no pending requests to list.</summary>
        public void IOSGetPendingNotificationRequestsAsyncDependency()
        {
        }

        /// <summary>iOS only: Android keeps no pending requests; the check alarm stays (the notification switch is read when it fires).</summary>
        public void IOSRemoveAllPendingNotificationRequestsDependency()
        {
        }

        /// <summary>
        /// What the check alarm does: posts the due reminder and the due blog post NotificationAppService gives (marking
        /// each delivered so it is not posted again) and refreshes the days-left widget.
        /// </summary>
        public static void CheckAndPostDueNotifications(Context context)
        {
            var due = NotificationAppService.CheckForNotificationsNow(out BlogPostNotificationModel blogPost);
            if (due != null)
            {
                Post(context, due);
                MarkDelivered(due.NameId);
                // A reminder postponed with "remind me later" is due again only when the user postpones it again.
                NotificationAppService.SetNotificationRemindMeLater(due.NameId, null);
            }
            if (blogPost != null)
            {
                PostBlogPost(context, blogPost);
                MarkDelivered(blogPost.NameId);
            }
            new UpdateWidget().UpdateDaysLeft();
        }

        static void MarkDelivered(string nameId)
        {
            NotificationAppService.SetNotificationDelivered(nameId, true);
            NotificationAppService.SetNotificationDeliveredDate(nameId, DateTime.Now);
        }

        static void Post(Context context, INotification notification)
        {
            Notify(context, NotificationId(notification.NameId), notification.MessageTitle, notification.MessageDescription, notification.NameId);
        }

        static void PostBlogPost(Context context, BlogPostNotificationModel post)
        {
            // MainActivity takes a name with a space as a blog post title and opens the blog page on it.
            string title = post.MessageTitle ?? post.NameId;
            Notify(context, NotificationId(title), title, post.MessageDescription, title);
        }

        static void Notify(Context context, int id, string title, string text, string notificationName)
        {
            var manager = NotificationManager.FromContext(context);
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O && manager.GetNotificationChannel(ChannelId) == null)
            {
                manager.CreateNotificationChannel(new NotificationChannel(ChannelId, "Reminders", NotificationImportance.Default));
            }

            var intent = MainActivityIntent(context);
            intent.PutExtra(NotificationNameExtra, notificationName);
            // One request code per notification, so each keeps its own extras.
            var contentIntent = PendingIntent.GetActivity(context, id, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);

            var builder = new NotificationCompat.Builder(context, ChannelId)
                .SetContentTitle(title)
                .SetContentText(text)
                .SetStyle(new NotificationCompat.BigTextStyle().BigText(text))
                .SetSmallIcon(context.Resources.GetIdentifier("icon", "mipmap", context.PackageName))
                .SetAutoCancel(true)
                .SetContentIntent(contentIntent);
            manager.Notify(id, builder.Build());
        }

        /// <summary>
        /// The intent for the head's MainActivity (SingleTop: a tap while the app runs reaches its OnNewIntent). This
        /// library can't name the head's type, so it finds the activity among the package's by its conventional name;
        /// failing that, it starts the app as the launcher does.
        /// </summary>
        static Intent MainActivityIntent(Context context)
        {
            var packageManager = context.PackageManager;
            var info = packageManager.GetPackageInfo(context.PackageName, PackageInfoFlags.Activities);
            var main = info.Activities?.FirstOrDefault(a => a.Name.EndsWith(".MainActivity", StringComparison.Ordinal));
            if (main == null)
            {
                return packageManager.GetLaunchIntentForPackage(context.PackageName) ?? new Intent(Intent.ActionMain);
            }
            var intent = new Intent();
            intent.SetClassName(context.PackageName, main.Name);
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.SingleTop | ActivityFlags.ClearTop);
            return intent;
        }

        static PendingIntent CheckAlarmIntent(Context context)
        {
            var intent = new Intent(context, typeof(NotificationAlarmReceiver));
            return PendingIntent.GetBroadcast(context, CheckAlarmRequestCode, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);
        }

        /// <summary>A notification id that stays the same for a name across runs (string.GetHashCode does not).</summary>
        static int NotificationId(string name)
        {
            unchecked
            {
                int hash = 17;
                foreach (char c in name ?? "")
                {
                    hash = hash * 31 + c;
                }
                return hash & 0x7FFFFFFF;
            }
        }
    }

    /// <summary>Woken by the check alarm: posts what is due.</summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class NotificationAlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            NotificationHelper.CheckAndPostDueNotifications(context);
        }
    }
}
