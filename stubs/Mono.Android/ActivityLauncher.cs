// Stand-in for the Android activity manager (the system side of startActivity, finish, back and broadcasts):
// it keeps the back stack and runs each activity's lifecycle on the main loop as Android does.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace AndroidDevice.Host
{
    public static class ActivityLauncher
    {
        /// <summary>Raised on the main thread when the screen turns (an activity asked for another orientation).</summary>
        public static event Action<Android.Content.Res.Orientation> OrientationChanged;

        /// <summary>startActivity: queued on the main loop, from any thread.</summary>
        public static void Start(Intent intent)
        {
            if (intent == null) throw new ArgumentNullException(nameof(intent));
            var copy = new Intent(intent);
            // Every intent without an activity type is recorded as if some other app handled it.
            // Android throws ActivityNotFoundException when no installed app matches an implicit
            // intent.
            if (copy.Component?.Type == null)
            {
                // Another app handles it: resolved (and recorded) at once, as startActivity resolves synchronously.
                RecordOutside(copy);
                return;
            }
            DeviceHost.MainLoop.Post(() => StartNow(copy));
        }

        /// <summary>The launcher's start of the app: ActionMain + CategoryLauncher on the MainLauncher activity, plus extras.</summary>
        public static Intent LaunchIntent(Type mainActivity, Android.OS.Bundle extras)
        {
            var intent = new Intent(Application.Context, mainActivity);
            intent.SetAction(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            intent.AddFlags(ActivityFlags.NewTask);
            if (extras != null)
            {
                intent.PutExtras(extras);
            }
            return intent;
        }

        static void StartNow(Intent intent)
        {
            var type = intent.Component?.Type;
            if (type == null)
            {
                RecordOutside(intent);
                return;
            }
            if (!typeof(Activity).IsAssignableFrom(type))
            {
                throw new ActivityNotFoundException("Unable to find explicit activity class " + type.FullName);
            }

            var attribute = type.GetCustomAttribute<ActivityAttribute>();
            var launchMode = attribute?.LaunchMode ?? LaunchMode.Multiple;
            var stack = DeviceHost.BackStack;

            if ((intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0)
            {
                foreach (var old in stack.ToArray().Reverse())
                {
                    Remove(old);
                }
            }

            var top = DeviceHost.TopActivity;
            bool singleTop = launchMode != LaunchMode.Multiple || (intent.Flags & ActivityFlags.SingleTop) != 0;
            var existing = stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
            // SingleInstance is treated like SingleTask inside the one back stack. Android gives a
            // singleInstance activity a task of its own, with no other activity in it.
            bool clearTop = launchMode == LaunchMode.SingleTask || launchMode == LaunchMode.SingleInstance || (intent.Flags & ActivityFlags.ClearTop) != 0;

            if (existing != null && clearTop && existing != top)
            {
                foreach (var above in stack.Skip(stack.IndexOf(existing) + 1).Reverse().ToArray())
                {
                    Remove(above);
                }
                existing.PerformRestart();
                existing.PerformStart();
                top = existing;
                if (!singleTop && (intent.Flags & ActivityFlags.SingleTop) == 0 && launchMode == LaunchMode.Multiple)
                {
                    // CLEAR_TOP alone recreates the activity.
                    Remove(existing);
                    top = DeviceHost.TopActivity;
                }
                else
                {
                    existing.PerformNewIntent(intent);
                    existing.PerformResume();
                    return;
                }
            }

            if (top != null && top.GetType() == type && (singleTop || clearTop) && !top.IsFinishing)
            {
                top.PerformPause();
                top.PerformNewIntent(intent);
                top.PerformResume();
                return;
            }

            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            top?.PerformPause();
            stack.Add(activity);
            if (attribute != null && attribute.ScreenOrientation != ScreenOrientation.Unspecified)
            {
                activity.RequestedOrientation = attribute.ScreenOrientation;
            }
            activity.PerformCreate(null);
            if (activity.IsFinishing)
            {
                FinishActivity(activity);
                return;
            }
            activity.PerformStart();
            activity.PerformResume();
            if (top != null)
            {
                top.PerformStop();
                bool noHistory = top.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true
                    || (top.Intent != null && (top.Intent.Flags & ActivityFlags.NoHistory) != 0);
                if (noHistory || top.IsFinishing)
                {
                    top.IsFinishing = true;
                    top.PerformDestroy();
                    stack.Remove(top);
                }
            }
        }

        static void Remove(Activity activity)
        {
            activity.IsFinishing = true;
            activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            DeviceHost.BackStack.Remove(activity);
        }

        /// <summary>finish(): the activity leaves the stack; the one below comes back.</summary>
        public static void FinishActivity(Activity activity)
        {
            var stack = DeviceHost.BackStack;
            if (!stack.Contains(activity))
            {
                activity.PerformDestroy();
                return;
            }
            bool wasTop = activity == DeviceHost.TopActivity;
            activity.IsFinishing = true;
            activity.PerformPause();
            stack.Remove(activity);
            if (wasTop && DeviceHost.TopActivity != null)
            {
                var below = DeviceHost.TopActivity;
                if (!below.Started)
                {
                    below.PerformRestart();
                    below.PerformStart();
                }
                below.PerformResume();
            }
            activity.PerformStop();
            activity.PerformDestroy();
        }

        /// <summary>True when the top activity is resumed (the app is on screen, not sent home).</summary>
        public static bool IsInForeground => DeviceHost.TopActivity?.Resumed == true;

        /// <summary>The back key: goes to the top activity.</summary>
        public static void BackPressed()
        {
            DeviceHost.TopActivity?.OnBackPressed();
        }

        internal static void MoveTaskToBack()
        {
            var top = DeviceHost.TopActivity;
            top?.PerformPause();
            top?.PerformStop();
        }

        /// <summary>Brings a task sent to the back (home) to the front again.</summary>
        public static void BringToFront()
        {
            var top = DeviceHost.TopActivity;
            if (top != null && !top.Started)
            {
                top.PerformRestart();
                top.PerformStart();
                top.PerformResume();
            }
        }

        internal static void ApplyOrientation(ScreenOrientation requested)
        {
            var resources = Android.Content.Res.Resources.System;
            var current = resources.Configuration.Orientation;
            var wanted = current;
            switch (requested)
            {
                case ScreenOrientation.Landscape:
                case ScreenOrientation.SensorLandscape:
                case ScreenOrientation.ReverseLandscape:
                case ScreenOrientation.UserLandscape:
                    wanted = Android.Content.Res.Orientation.Landscape;
                    break;
                case ScreenOrientation.Portrait:
                case ScreenOrientation.SensorPortrait:
                case ScreenOrientation.ReversePortrait:
                case ScreenOrientation.UserPortrait:
                case ScreenOrientation.Unspecified:
                case ScreenOrientation.Nosensor:
                    // The device is held upright: free orientation stays portrait.
                    wanted = Android.Content.Res.Orientation.Portrait;
                    break;
            }
            if (wanted != current)
            {
                // Only the system resources change and OrientationChanged is raised; the activity
                // keeps running. Android destroys and recreates the activity on an orientation
                // change unless its configChanges covers it, and ConfigurationChanges is not read
                // here.
                resources.SetOrientation(wanted);
                DeviceHost.MainLoop.Post(() => OrientationChanged?.Invoke(wanted));
            }
        }

        /// <summary>Records an intent that another app would handle (browser, share sheet, mail, store).</summary>
        static void RecordOutside(Intent intent)
        {
            string title = null;
            if (intent.Action == Intent.ActionChooser && intent.GetParcelableExtra(Intent.ExtraIntent) is Intent target)
            {
                title = intent.GetStringExtra(Intent.ExtraTitle);
                if (target.Component?.Type != null)
                {
                    StartNow(target);
                    return;
                }
                intent = target;
            }
            var emails = intent.GetStringArrayExtra(Intent.ExtraEmail);
            DeviceHost.RecordOutsideOpening(new OutsideOpening
            {
                Action = intent.Action,
                Data = intent.Data?.ToString(),
                Type = intent.Type,
                Text = intent.GetStringExtra(Intent.ExtraText),
                Subject = intent.GetStringExtra(Intent.ExtraSubject),
                Email = emails != null ? string.Join(",", emails) : intent.GetStringExtra(Intent.ExtraEmail),
                Stream = intent.GetParcelableExtra(Intent.ExtraStream)?.ToString() ?? intent.GetStringExtra(Intent.ExtraStream),
                Title = title ?? intent.GetStringExtra(Intent.ExtraTitle),
            });
        }

        /// <summary>Delivers a broadcast (on the main thread) to the receiver the intent names.</summary>
        public static void Broadcast(Intent intent)
        {
            var type = intent.Component?.Type;
            if (type != null)
            {
                // Delivery runs at once on the calling thread, and only to the named receiver
                // type. Android's sendBroadcast returns before delivery and also reaches receivers
                // whose filters match an implicit intent, which are dropped here.
                Deliver(type, intent);
            }
        }

        static void Deliver(Type receiverType, Intent intent)
        {
            if (!typeof(BroadcastReceiver).IsAssignableFrom(receiverType))
            {
                throw new InvalidOperationException(receiverType.FullName + " is not a BroadcastReceiver");
            }
            var receiver = (BroadcastReceiver)Activator.CreateInstance(receiverType);
            receiver.OnReceive(Application.Context, intent);
        }
    }
}
