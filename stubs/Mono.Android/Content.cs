// Stand-in for the Android.Content, Android.Content.PM, Android.Content.Res, Android.Util and Android.Net types of
// Mono.Android (Context, Intent, BroadcastReceiver, Uri, PackageManager, Resources and the manifest enums).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using AndroidDevice.Host;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";

        /// <summary>
        /// Unlike Android, where the package name comes from the installed package, here it is the
        /// manifest's package attribute, or the head assembly's name in lower case when the
        /// manifest has none.
        /// </summary>
        public virtual string PackageName => DeviceHost.PackageName;

        public virtual Java.IO.File FilesDir => new Java.IO.File(DeviceHost.DataDir);

        public virtual Resources Resources => Resources.System;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual void StartActivity(Intent intent)
        {
            ActivityLauncher.Start(intent);
        }

        /// <summary>
        /// Only the alarm service name gives an object in this stub; every other name, such as a
        /// notification service, gives null, where Android returns the system service.
        /// </summary>
        public virtual object GetSystemService(string name)
        {
            switch (name)
            {
                case AlarmService:
                    return Android.App.AlarmManager.Instance;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gives "string/" followed by the id, not the resource's text; Android looks up the
        /// localized string and throws Resources.NotFoundException for an unknown id.
        /// </summary>
        public virtual string GetString(int resId) => "string/" + resId;
    }

    public class ContextWrapper : Context
    {
    }

    public class ComponentName : Java.Lang.Object
    {
        readonly string className;

        public ComponentName(Context context, Type type)
        {
            Type = type;
            PackageName = context?.PackageName ?? DeviceHost.PackageName;
        }

        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            this.className = className;
        }

        public ComponentName(Context context, string className)
            : this(context?.PackageName ?? DeviceHost.PackageName, className)
        {
        }

        Type type;
        bool resolved;

        /// <summary>
        /// The .NET type of the activity or receiver; a class name of this app's package is resolved to its type the way
        /// the system finds a component by name (null when it names another app's component).
        /// </summary>
        public Type Type
        {
            get
            {
                if (!resolved)
                {
                    resolved = true;
                    if (type == null && className != null && PackageName == DeviceHost.PackageName)
                    {
                        type = PackageManager.ResolveClass(className);
                    }
                }
                return type;
            }
            private set
            {
                type = value;
                resolved = true;
            }
        }

        public string PackageName { get; }

        /// <summary>
        /// ClassName is the .NET full name of a resolved type, or else the name as given; in
        /// Xamarin.Android it is the Java class name of the component.
        /// </summary>
        public string ClassName => Type?.FullName ?? className;

        public override string ToString() => PackageName + "/" + ClassName;
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        ClearTask = 0x00008000,
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        Bundle extras;
        readonly List<string> categories = new List<string>();

        public Intent()
        {
        }

        public Intent(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Intent other)
        {
            Action = other.Action;
            Data = other.Data;
            Type = other.Type;
            Component = other.Component;
            Flags = other.Flags;
            Package = other.Package;
            categories.AddRange(other.categories);
            if (other.extras != null)
            {
                extras = new Bundle(other.extras);
            }
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; set; }

        public string Package { get; set; }

        public ComponentName Component { get; set; }

        public ActivityFlags Flags { get; set; }

        public ICollection<string> Categories => categories.Count == 0 ? null : categories.ToList();

        /// <summary>A copy of the extras, or null when there are none (as on Android).</summary>
        public Bundle Extras => extras == null || extras.IsEmpty ? null : new Bundle(extras);

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            Data = null;
            return this;
        }

        public Intent SetClass(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
            return this;
        }

        public Intent SetClassName(string packageName, string className)
        {
            Component = new ComponentName(packageName, className);
            return this;
        }

        public Intent SetClassName(Context packageContext, string className)
        {
            Component = new ComponentName(packageContext, className);
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        Bundle Ensure() => extras ?? (extras = new Bundle());

        public Intent PutExtras(Bundle bundle)
        {
            if (bundle != null)
            {
                Ensure().PutAll(bundle);
            }
            return this;
        }

        public Intent PutExtras(Intent source) => PutExtras(source?.extras);

        public Intent PutExtra(string name, string value)
        {
            Ensure().PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            Ensure().PutStringArray(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            Ensure().PutParcelable(name, value);
            return this;
        }

        /// <summary>
        /// Any stored value comes back through ToString; Android's getStringExtra gives null when
        /// the extra under that name is not a String.
        /// </summary>
        public string GetStringExtra(string name) => extras?.Get(name)?.ToString();

        public string[] GetStringArrayExtra(string name) => extras?.GetStringArray(name);

        public IParcelable GetParcelableExtra(string name) => extras?.GetParcelable(name);

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            if (title != null)
            {
                chooser.PutExtra(ExtraTitle, title);
            }
            return chooser;
        }

        /// <summary>Intent.filterEquals: same action, data, type, package, component and categories (extras ignored).</summary>
        public bool FilterEquals(Intent other)
        {
            if (other == null) return false;
            // Components are compared by ClassName only, so their packages are ignored, and
            // duplicate categories count here; Android compares whole component names and holds
            // categories as a set.
            return Action == other.Action
                && Data?.ToString() == other.Data?.ToString()
                && Type == other.Type
                && Package == other.Package
                && Component?.ClassName == other.Component?.ClassName
                && categories.OrderBy(c => c).SequenceEqual(other.categories.OrderBy(c => c));
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null) parts.Add("act=" + Action);
            if (Data != null) parts.Add("dat=" + Data);
            if (Type != null) parts.Add("typ=" + Type);
            if (Component != null) parts.Add("cmp=" + Component);
            if (extras != null && !extras.IsEmpty) parts.Add("(has extras)");
            return "Intent { " + string.Join(" ", parts) + " }";
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message)
            : base(message)
        {
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// A null string gives a Uri over "" in this stub; Android's Uri.parse throws on null.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri(uriString ?? "");

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

        public string Scheme
        {
            get
            {
                int colon = text.IndexOf(':');
                return colon > 0 ? text.Substring(0, colon) : null;
            }
        }

        public string Path => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u.AbsolutePath : text;

        public string Host => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u.Host : null;

        public override string ToString() => text;
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2,
        Behind = 3,
        Sensor = 4,
        Nosensor = 5,
        SensorLandscape = 6,
        SensorPortrait = 7,
        ReverseLandscape = 8,
        ReversePortrait = 9,
        UserLandscape = 11,
        UserPortrait = 12,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 0x1,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string VersionName { get; set; }

        public long LongVersionCode { get; set; }

        /// <summary>The manifest's activities (filled when asked for with PackageInfoFlags.Activities).</summary>
        public ActivityInfo[] Activities { get; set; }
    }

    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; set; }

        public string PackageName { get; set; }

        public bool Exported { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name)
                : base(name)
            {
            }
        }

        /// <summary>Reads android:versionName / android:versionCode of the head's AndroidManifest.xml.</summary>
        public virtual PackageInfo GetPackageInfo(string packageName, int flags)
        {
            if (packageName != DeviceHost.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }
            long.TryParse(DeviceHost.ManifestAttribute("versionCode", true), out long code);
            // Missing versionName and versionCode fall back to "1.0" and 1, and a versionCode of 0
            // or one that does not parse also becomes 1; Android reports the installed package's
            // own values.
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = DeviceHost.ManifestAttribute("versionName", true) ?? "1.0",
                LongVersionCode = code == 0 ? 1 : code,
            };
        }

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var info = GetPackageInfo(packageName, (int)flags);
            if ((flags & PackageInfoFlags.Activities) != 0)
            {
                var application = DeviceHost.Manifest?.Root?.Element("application");
                info.Activities = application == null ? new ActivityInfo[0] : application.Elements("activity")
                    .Select(a => new ActivityInfo
                    {
                        Name = (string)a.Attribute(DeviceHost.AndroidNs + "name"),
                        PackageName = packageName,
                        Exported = (string)a.Attribute(DeviceHost.AndroidNs + "exported") == "true",
                    })
                    .Where(a => a.Name != null)
                    .ToArray();
            }
            return info;
        }

        /// <summary>The launcher's intent for the package: its MainLauncher activity (null for another app's package).</summary>
        public virtual Intent GetLaunchIntentForPackage(string packageName)
        {
            // Any package other than this app's gives null, even one that would be installed on a
            // real device.
            if (packageName != DeviceHost.PackageName)
            {
                return null;
            }
            var launcher = AppTypes().FirstOrDefault(t => typeof(Android.App.Activity).IsAssignableFrom(t)
                && System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.App.ActivityAttribute>(t)?.MainLauncher == true);
            if (launcher == null)
            {
                return null;
            }
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            intent.SetClass(Android.App.Application.Context, launcher);
            intent.AddFlags(ActivityFlags.NewTask);
            return intent;
        }

        /// <summary>
        /// Finds the app's class a component name gives (device side, not an Android member): the [Activity(Name)], the .NET
        /// full name, or the Java name Xamarin.Android gives a type without one
        /// (its namespace in lower case, maybe behind a generated package prefix, then the type name).
        /// </summary>
        internal static Type ResolveClass(string className)
        {
            var types = AppTypes().Where(t => typeof(Java.Lang.Object).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            return types.FirstOrDefault(t => System.Reflection.CustomAttributeExtensions.GetCustomAttribute<Android.App.ActivityAttribute>(t)?.Name == className)
                ?? types.FirstOrDefault(t => t.FullName == className)
                ?? types.FirstOrDefault(t =>
                {
                    string javaName = (t.Namespace ?? "").ToLowerInvariant() + "." + t.Name;
                    return className == javaName || className.EndsWith("." + javaName, StringComparison.Ordinal);
                });
        }

        /// <summary>The types of the app's assemblies (the head first, then the other loaded non-framework assemblies).</summary>
        static IEnumerable<Type> AppTypes()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && !a.GetName().Name.StartsWith("System", StringComparison.Ordinal) && !a.GetName().Name.StartsWith("Microsoft.", StringComparison.Ordinal))
                .OrderBy(a => a == DeviceHost.HeadAssembly ? 0 : 1);
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (var type in types)
                {
                    yield return type;
                }
            }
        }
    }
}

namespace Android.Content.Res
{
    public enum Orientation
    {
        Portrait = 1,
        Landscape = 2,
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; } = Orientation.Portrait;
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources System = new Resources();

        Resources()
        {
            SetOrientation(Orientation.Portrait);
        }

        public static Resources GetSystem() => System;

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        /// <summary>Turns the screen (the device calls this when an activity asks for another orientation).</summary>
        internal void SetOrientation(Orientation orientation)
        {
            bool landscape = orientation == Orientation.Landscape;
            DisplayMetrics.WidthPixels = landscape ? DeviceHost.ScreenHeightPixels : DeviceHost.ScreenWidthPixels;
            DisplayMetrics.HeightPixels = landscape ? DeviceHost.ScreenWidthPixels : DeviceHost.ScreenHeightPixels;
            DisplayMetrics.Density = DeviceHost.ScreenDensity;
            Configuration.Orientation = orientation;
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // Any non-null name gets a hash-based id in the 0x7Fxxxxxx range, and defType and
            // defPackage are ignored; Android returns 0 for a resource that does not exist.
            return name == null ? 0 : (name.GetHashCode() & 0x00FFFFFF) | 0x7F000000;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public float Density { get; set; }
    }
}
