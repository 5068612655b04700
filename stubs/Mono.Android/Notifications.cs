// Stand-in for Android notifications and alarms (Android.App.NotificationManager, Notification, NotificationChannel,
// PendingIntent, AlarmManager and AndroidX.Core.App.NotificationCompat): posted notifications go to the device's
// notification list, alarms to its alarm list, and the device fires due alarms.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidDevice.Host;

namespace Android.App
{
    public enum NotificationImportance
    {
        Default = 3,
    }

    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; set; }

        public string ContentTitle { get; set; }

        public string ContentText { get; set; }

        public string BigText { get; set; }

        public int SmallIcon { get; set; }

        public bool AutoCancel { get; set; }

        public PendingIntent ContentIntent { get; set; }

        public long When { get; set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }

        public string Name { get; set; }

        public NotificationImportance Importance { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();

        public static NotificationManager FromContext(Context context) => Instance;

        public void Notify(int id, Notification notification) => Notify(null, id, notification);

        public void Notify(string tag, int id, Notification notification)
        {
            if (notification == null) throw new ArgumentNullException(nameof(notification));
            lock (DeviceHost.Notifications)
            {
                DeviceHost.Notifications.RemoveAll(n => n.Id == id && n.Tag == tag);
                // The notification is added whatever its ChannelId holds, even one never passed to
                // CreateNotificationChannel, and no permission is checked. Android 8 and later
                // drops a notification whose channel does not exist, and Android 13 also requires
                // the POST_NOTIFICATIONS permission.
                DeviceHost.Notifications.Add(new PostedNotification { Id = id, Tag = tag, Notification = notification, PostedAt = DateTime.Now });
            }
        }

        public void CancelAll()
        {
            lock (DeviceHost.Notifications)
            {
                DeviceHost.Notifications.Clear();
            }
        }

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (DeviceHost.NotificationChannels)
            {
                // The new channel object replaces the old one outright, importance included.
                // Android instead updates the existing channel and will not raise its importance
                // when it is created again.
                DeviceHost.NotificationChannels.RemoveAll(c => c.Id == channel.Id);
                DeviceHost.NotificationChannels.Add(channel);
            }
        }

        public NotificationChannel GetNotificationChannel(string channelId)
        {
            lock (DeviceHost.NotificationChannels)
            {
                return DeviceHost.NotificationChannels.FirstOrDefault(c => c.Id == channelId);
            }
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x08000000,
        Immutable = 0x04000000,
    }

    public enum PendingIntentKind
    {
        Activity,
        Broadcast,
    }

    /// <summary>A token the system keeps: equal (kind, request code, filter-equal intent) means the same PendingIntent.</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        internal static readonly List<PendingIntent> Registry = new List<PendingIntent>();

        PendingIntent(PendingIntentKind kind, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            Kind = kind;
            RequestCode = requestCode;
            Intent = intent;
            Flags = flags;
        }

        public PendingIntentKind Kind { get; }

        public int RequestCode { get; }

        /// <summary>The intent this token sends (the device reads it; not an Android member).</summary>
        public Intent Intent { get; private set; }

        public PendingIntentFlags Flags { get; }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => Get(PendingIntentKind.Activity, requestCode, intent, flags);

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => Get(PendingIntentKind.Broadcast, requestCode, intent, flags);

        static PendingIntent Get(PendingIntentKind kind, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (Registry)
            {
                var existing = Registry.FirstOrDefault(p => p.Kind == kind && p.RequestCode == requestCode && p.Intent.FilterEquals(intent));
                if ((flags & PendingIntentFlags.NoCreate) != 0)
                {
                    return existing;
                }
                if (existing != null && (flags & PendingIntentFlags.CancelCurrent) != 0)
                {
                    existing.Cancel();
                    existing = null;
                }
                if (existing != null)
                {
                    if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                    {
                        existing.Intent = new Intent(intent);
                    }
                    return existing;
                }
                var created = new PendingIntent(kind, requestCode, new Intent(intent), flags);
                Registry.Add(created);
                return created;
            }
        }

        public void Cancel()
        {
            lock (Registry)
            {
                Registry.Remove(this);
            }
        }

        /// <summary>Performs the operation: starts the activity or delivers the broadcast.</summary>
        public void Send()
        {
            // A token that was already cancelled, including a one-shot one sent before, still runs
            // its intent here. Android throws PendingIntent.CanceledException when a cancelled
            // PendingIntent is sent.
            if ((Flags & PendingIntentFlags.OneShot) != 0)
            {
                Cancel();
            }
            if (Kind == PendingIntentKind.Activity)
            {
                ActivityLauncher.Start(Intent);
            }
            else
            {
                var intent = new Intent(Intent);
                DeviceHost.MainLoop.Post(() => ActivityLauncher.Broadcast(intent));
            }
        }

        public override bool Equals(object obj) => ReferenceEquals(this, obj);

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
    }

    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1,
    }

    public class AlarmManager : Java.Lang.Object
    {
        public const long IntervalHour = 3600000;
        internal static readonly AlarmManager Instance = new AlarmManager();
        static bool checking;

        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
            => Schedule(type, triggerAtMillis, TimeSpan.FromMilliseconds(Math.Max(1000, intervalMillis)), operation);

        public void Cancel(PendingIntent operation)
        {
            lock (DeviceHost.Alarms)
            {
                DeviceHost.Alarms.RemoveAll(a => ReferenceEquals(a.Operation, operation));
            }
        }

        static void Schedule(AlarmType type, long triggerAtMillis, TimeSpan? repeat, PendingIntent operation)
        {
            if (operation == null) throw new ArgumentNullException(nameof(operation));
            DateTime due;
            if (type == AlarmType.Rtc || type == AlarmType.RtcWakeup)
            {
                due = DateTimeOffset.FromUnixTimeMilliseconds(triggerAtMillis).UtcDateTime;
            }
            else
            {
                due = DateTime.UtcNow.AddMilliseconds(triggerAtMillis - Android.OS.SystemClock.ElapsedRealtime());
            }
            lock (DeviceHost.Alarms)
            {
                DeviceHost.Alarms.RemoveAll(a => ReferenceEquals(a.Operation, operation));
                DeviceHost.Alarms.Add(new ScheduledAlarm { Type = type, DueUtc = due, Repeat = repeat, Operation = operation });
                if (!checking)
                {
                    checking = true;
                    DeviceHost.MainLoop.Post(CheckAlarms, 1000, true);
                }
            }
        }

        /// <summary>Fires the due alarms (the device checks every second on the main loop).</summary>
        public static void FireDueAlarms()
        {
            List<ScheduledAlarm> due;
            lock (DeviceHost.Alarms)
            {
                var now = DateTime.UtcNow;
                due = DeviceHost.Alarms.Where(a => a.DueUtc <= now).OrderBy(a => a.DueUtc).ToList();
                foreach (var alarm in due)
                {
                    if (alarm.Repeat.HasValue)
                    {
                        while (alarm.DueUtc <= now)
                        {
                            alarm.DueUtc += alarm.Repeat.Value;
                        }
                    }
                    else
                    {
                        DeviceHost.Alarms.Remove(alarm);
                    }
                }
            }
            foreach (var alarm in due)
            {
                alarm.Operation.Send();
            }
        }

        static void CheckAlarms()
        {
            FireDueAlarms();
            DeviceHost.MainLoop.Post(CheckAlarms, 1000, true);
        }
    }
}

namespace AndroidX.Core.App
{
    using Android.App;

    public class NotificationCompat : Java.Lang.Object
    {
        public abstract class Style : Java.Lang.Object
        {
            internal abstract void Apply(Notification notification);
        }

        public class BigTextStyle : Style
        {
            string bigText;

            public BigTextStyle BigText(string text)
            {
                bigText = text;
                return this;
            }

            internal override void Apply(Notification notification)
            {
                notification.BigText = bigText;
            }
        }

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();
            Style style;

            public Builder(Android.Content.Context context, string channelId)
            {
                notification.ChannelId = channelId;
                notification.When = Java.Lang.JavaSystem.CurrentTimeMillis();
            }

            public Builder SetContentTitle(string title)
            {
                notification.ContentTitle = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                notification.ContentText = text;
                return this;
            }

            public Builder SetSmallIcon(int icon)
            {
                notification.SmallIcon = icon;
                return this;
            }

            public Builder SetAutoCancel(bool autoCancel)
            {
                notification.AutoCancel = autoCancel;
                return this;
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                notification.ContentIntent = intent;
                return this;
            }

            public Builder SetStyle(Style value)
            {
                style = value;
                return this;
            }

            public Notification Build()
            {
                style?.Apply(notification);
                return notification;
            }
        }
    }
}
