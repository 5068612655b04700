// Stand-in for Android home-screen widgets (Android.Appwidget.AppWidgetManager and AppWidgetProvider, Android.Widget.RemoteViews):
// placed widgets go to the device's widget list, which the device's screen shows one line each.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidDevice.Host;

namespace Android.Appwidget
{
    public class AppWidgetManager : Java.Lang.Object
    {
        public const string ActionAppwidgetUpdate = "android.appwidget.action.APPWIDGET_UPDATE";

        static readonly AppWidgetManager Instance = new AppWidgetManager();

        public static AppWidgetManager GetInstance(Context context) => Instance;

        /// <summary>The launcher of this device can pin widgets.</summary>
        public bool IsRequestPinAppWidgetSupported => true;

        public int[] GetAppWidgetIds(ComponentName provider)
        {
            lock (DeviceHost.Widgets)
            {
                return DeviceHost.Widgets.Where(w => w.Provider.ClassName == provider?.ClassName).Select(w => w.Id).ToArray();
            }
        }

        public void UpdateAppWidget(int appWidgetId, Widget.RemoteViews views)
        {
            lock (DeviceHost.Widgets)
            {
                var widget = DeviceHost.Widgets.FirstOrDefault(w => w.Id == appWidgetId);
                if (widget != null)
                {
                    widget.Views = views;
                }
            }
        }

        public void UpdateAppWidget(int[] appWidgetIds, Widget.RemoteViews views)
        {
            foreach (var id in appWidgetIds ?? new int[0])
            {
                UpdateAppWidget(id, views);
            }
        }

        public void UpdateAppWidget(ComponentName provider, Widget.RemoteViews views) => UpdateAppWidget(GetAppWidgetIds(provider), views);

        /// <summary>
        /// Asks the launcher to pin the provider's widget; the user of this device accepts at once: the widget is placed,
        /// the provider gets its update broadcast and the success callback is sent.
        /// </summary>
        public bool RequestPinAppWidget(ComponentName provider, Bundle extras, PendingIntent successCallback)
        {
            if (provider?.Type == null) throw new ArgumentException("The provider must be a widget provider of this app.", nameof(provider));
            lock (DeviceHost.Widgets)
            {
                int id = DeviceHost.Widgets.Count == 0 ? 1 : DeviceHost.Widgets.Max(w => w.Id) + 1;
                DeviceHost.Widgets.Add(new PlacedWidget { Id = id, Provider = provider });
            }
            var update = new Intent(ActionAppwidgetUpdate);
            update.SetComponent(provider);
            DeviceHost.MainLoop.Post(() => ActivityLauncher.Broadcast(update));
            successCallback?.Send();
            return true;
        }
    }

    /// <summary>A BroadcastReceiver that turns the widget update broadcast into OnUpdate.</summary>
    public abstract class AppWidgetProvider : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent?.Action == AppWidgetManager.ActionAppwidgetUpdate)
            {
                var manager = AppWidgetManager.GetInstance(context);
                var ids = manager.GetAppWidgetIds(new ComponentName(context, GetType()));
                if (ids.Length > 0)
                {
                    OnUpdate(context, manager, ids);
                }
            }
        }

        public virtual void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds)
        {
        }
    }
}

namespace Android.Widget
{
    /// <summary>The views of a widget as the app describes them (texts, images and int setters by view id).</summary>
    public class RemoteViews : Java.Lang.Object
    {
        readonly List<KeyValuePair<int, string>> texts = new List<KeyValuePair<int, string>>();
        readonly Dictionary<int, string> images = new Dictionary<int, string>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public RemoteViews(string packageName, int layoutId)
        {
        }

        /// <summary>The texts set, in the order their views were first set (device side, not an Android member).</summary>
        public IReadOnlyList<string> Texts => texts.Select(t => t.Value).ToList();

        /// <summary>The image uris set (device side, not an Android member).</summary>
        public IReadOnlyList<string> Images => images.Values.ToList();

        /// <summary>The values of the SetInt calls by method name (device side, not an Android member).</summary>
        public IReadOnlyDictionary<string, int> Ints => ints;

        public void SetTextViewText(int viewId, string text)
        {
            int index = texts.FindIndex(t => t.Key == viewId);
            var pair = new KeyValuePair<int, string>(viewId, text);
            if (index >= 0)
            {
                texts[index] = pair;
            }
            else
            {
                texts.Add(pair);
            }
        }

        public void SetImageViewUri(int viewId, Android.Net.Uri uri) => images[viewId] = uri?.ToString();

        public void SetInt(int viewId, string methodName, int value) => ints[methodName] = value;
    }
}
