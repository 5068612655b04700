// Stand-in for the Android device itself (not an Android API): the device state that the Android stand-in types share —
// data folder, main-thread loop, activity back stack, posted notifications, alarms, home-screen widgets and "opened in another app" records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace AndroidDevice.Host
{
    /// <summary>An intent that left the app: a link, a share sheet, an e-mail composer, a store page.</summary>
    public class OutsideOpening
    {
        public string Action { get; set; }
        public string Data { get; set; }
        public string Type { get; set; }
        public string Text { get; set; }
        public string Subject { get; set; }
        public string Email { get; set; }
        public string Stream { get; set; }
        public string Title { get; set; }

        public override string ToString()
        {
            var parts = new List<string>();
            parts.Add(ShortAction(Action));
            if (!string.IsNullOrEmpty(Title)) parts.Add("title=\"" + Title + "\"");
            if (!string.IsNullOrEmpty(Data)) parts.Add(Data);
            if (!string.IsNullOrEmpty(Type)) parts.Add("type=" + Type);
            if (!string.IsNullOrEmpty(Subject)) parts.Add("subject=\"" + Subject + "\"");
            if (!string.IsNullOrEmpty(Email)) parts.Add("to=" + Email);
            if (!string.IsNullOrEmpty(Text)) parts.Add("text=\"" + Text.Replace("\n", "\\n") + "\"");
            if (!string.IsNullOrEmpty(Stream)) parts.Add("stream=" + Stream);
            return string.Join(" ", parts);
        }

        static string ShortAction(string action)
        {
            if (action == null) return "VIEW";
            int dot = action.LastIndexOf('.');
            return dot >= 0 ? action.Substring(dot + 1) : action;
        }
    }

    /// <summary>A notification on the device's notification shade.</summary>
    public class PostedNotification
    {
        public int Id { get; set; }
        public string Tag { get; set; }
        public Notification Notification { get; set; }
        public DateTime PostedAt { get; set; }

        public override string ToString()
        {
            var n = Notification;
            string text = n.BigText ?? n.ContentText;
            return "id=" + Id + " \"" + n.ContentTitle + "\"" + (string.IsNullOrEmpty(text) ? "" : ": " + text.Replace("\n", "\\n"));
        }
    }

    /// <summary>An alarm set with AlarmManager.</summary>
    public class ScheduledAlarm
    {
        public Android.App.AlarmType Type { get; set; }
        public DateTime DueUtc { get; set; }
        public TimeSpan? Repeat { get; set; }
        public PendingIntent Operation { get; set; }

        public override string ToString()
        {
            var target = Operation?.Intent?.Component?.ClassName ?? Operation?.Intent?.Action ?? "?";
            return DueUtc.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") + (Repeat.HasValue ? " every " + Repeat.Value : "")
                + " " + (Operation?.Kind.ToString() ?? "") + " " + target;
        }
    }

    /// <summary>A widget placed on the home screen (AppWidgetManager.RequestPinAppWidget) and what it shows.</summary>
    public class PlacedWidget
    {
        public int Id { get; set; }
        public ComponentName Provider { get; set; }
        public Android.Widget.RemoteViews Views { get; set; }

        public override string ToString()
        {
            string name = Provider?.Type?.Name ?? Provider?.ClassName ?? "?";
            if (Views == null)
            {
                return name + ": (empty)";
            }
            var parts = new List<string>(Views.Texts.Where(t => !string.IsNullOrEmpty(t)));
            foreach (var image in Views.Images.Where(i => !string.IsNullOrEmpty(i)))
            {
                parts.Add("picture " + image.Substring(image.LastIndexOf('/') + 1));
            }
            if (Views.Ints.TryGetValue("setBackgroundColor", out int color) || Views.Ints.TryGetValue("setColorFilter", out color))
            {
                uint argb = (uint)color;
                parts.Add("colour #" + (argb >> 24 == 0xFF ? (argb & 0xFFFFFF).ToString("X6") : argb.ToString("X8")));
            }
            return name + ": " + string.Join(", ", parts);
        }
    }

    /// <summary>The device: one per process (Android runs one app per process too).</summary>
    public static class DeviceHost
    {
        static readonly object Gate = new object();
        static Assembly headAssembly;
        static MainLoop mainLoop;

        public const int ScreenWidthPixels = 1080;
        public const int ScreenHeightPixels = 2280;
        public const float ScreenDensity = 2.75f;

        /// <summary>The app's data folder: $DEVICE_DATA_DIR, default ~/.android-device/data. Created if missing.</summary>
        public static string DataDir
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DEVICE_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".android-device", "data");
                }
                Directory.CreateDirectory(dir);
                return Path.GetFullPath(dir);
            }
        }

        /// <summary>The device's pictures folder: $DEVICE_PICTURES_DIR, default &lt;data folder&gt;/../Pictures. Created if missing.</summary>
        public static string PicturesDir
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DEVICE_PICTURES_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(DataDir, "..", "Pictures");
                }
                Directory.CreateDirectory(dir);
                return Path.GetFullPath(dir);
            }
        }

        public static string CacheDir
        {
            get
            {
                var dir = Path.Combine(DataDir, "cache");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>The one main-thread loop (started on first use).</summary>
        public static MainLoop MainLoop
        {
            get
            {
                lock (Gate)
                {
                    if (mainLoop == null)
                    {
                        mainLoop = new MainLoop();
                    }
                    return mainLoop;
                }
            }
        }

        /// <summary>The activity back stack, bottom first. Touched on the main thread only.</summary>
        public static List<Activity> BackStack { get; } = new List<Activity>();

        public static Activity TopActivity => BackStack.Count > 0 ? BackStack[BackStack.Count - 1] : null;

        public static List<OutsideOpening> OutsideOpenings { get; } = new List<OutsideOpening>();

        public static List<PostedNotification> Notifications { get; } = new List<PostedNotification>();

        public static List<NotificationChannel> NotificationChannels { get; } = new List<NotificationChannel>();

        public static List<ScheduledAlarm> Alarms { get; } = new List<ScheduledAlarm>();

        /// <summary>The widgets on the home screen.</summary>
        public static List<PlacedWidget> Widgets { get; } = new List<PlacedWidget>();

        /// <summary>Uncaught exceptions from work on the main loop (a real device would crash); the screen printer shows them.</summary>
        public static List<Exception> Crashes { get; } = new List<Exception>();

        /// <summary>The Xamarin.Forms Application that FormsAppCompatActivity.LoadApplication loaded (kept as object: no Forms dependency here).</summary>
        public static object RunningApplication { get; set; }

        /// <summary>The app head assembly (holds the MainLauncher activity and AndroidManifest.xml beside it).</summary>
        public static Assembly HeadAssembly
        {
            get { return headAssembly; }
            set
            {
                headAssembly = value;
                manifest = null;
            }
        }

        static XDocument manifest;

        /// <summary>The head's AndroidManifest.xml (copied beside the head assembly by its build), or null.</summary>
        public static XDocument Manifest
        {
            get
            {
                if (manifest == null)
                {
                    var candidates = new List<string>();
                    if (headAssembly != null && !string.IsNullOrEmpty(headAssembly.Location))
                    {
                        candidates.Add(Path.Combine(Path.GetDirectoryName(headAssembly.Location), "AndroidManifest.xml"));
                        candidates.Add(Path.Combine(Path.GetDirectoryName(headAssembly.Location), "Properties", "AndroidManifest.xml"));
                    }
                    candidates.Add(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"));
                    candidates.Add(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml"));
                    var path = candidates.FirstOrDefault(File.Exists);
                    if (path != null)
                    {
                        manifest = XDocument.Load(path);
                    }
                }
                return manifest;
            }
        }

        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        public static string ManifestAttribute(string name, bool androidNamespace)
        {
            var root = Manifest?.Root;
            if (root == null) return null;
            var attr = androidNamespace ? root.Attribute(AndroidNs + name) : root.Attribute(name);
            return attr?.Value;
        }

        public static string PackageName
        {
            get
            {
                return ManifestAttribute("package", false)
                    ?? (headAssembly?.GetName().Name ?? "com.example.app").ToLowerInvariant();
            }
        }

        /// <summary>Forgets the previous app run (for tests that start the app several times in one process).</summary>
        public static void Reset()
        {
            MainLoop.Invoke(() =>
            {
                foreach (var activity in BackStack.ToList())
                {
                    activity.Destroyed = true;
                }
                BackStack.Clear();
            });
            lock (OutsideOpenings) OutsideOpenings.Clear();
            lock (Notifications) Notifications.Clear();
            lock (NotificationChannels) NotificationChannels.Clear();
            lock (Alarms) Alarms.Clear();
            lock (Widgets) Widgets.Clear();
            lock (Crashes) Crashes.Clear();
            RunningApplication = null;
            PendingIntent.Registry.Clear();
        }

        public static void RecordOutsideOpening(OutsideOpening opening)
        {
            lock (OutsideOpenings)
            {
                OutsideOpenings.Add(opening);
            }
        }

        public static void RecordCrash(Exception e)
        {
            lock (Crashes)
            {
                Crashes.Add(e);
            }
            Console.Error.WriteLine("[crash] " + e);
        }

        /// <summary>
        /// Loads the assemblies the head references (the app's own libraries), so scans over the AppDomain
        /// (DependencyService registrations) find them. Framework assemblies are left alone.
        /// </summary>
        public static void LoadHeadReferences()
        {
            if (headAssembly == null) return;
            var seen = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name));
            var queue = new Queue<Assembly>();
            queue.Enqueue(headAssembly);
            while (queue.Count > 0)
            {
                var asm = queue.Dequeue();
                foreach (var reference in asm.GetReferencedAssemblies())
                {
                    if (IsFramework(reference.Name) || !seen.Add(reference.Name)) continue;
                    try
                    {
                        queue.Enqueue(Assembly.Load(reference));
                    }
                    catch (Exception)
                    {
                        // Not there: the app will fail where it needs it, as on a device.
                    }
                }
            }
        }

        static bool IsFramework(string name)
        {
            return name.StartsWith("System", StringComparison.Ordinal) || name.StartsWith("Microsoft.", StringComparison.Ordinal)
                || name == "mscorlib" || name == "netstandard" || name == "Mono.Android";
        }
    }
}
