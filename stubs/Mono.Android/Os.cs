// Stand-in for the Android.OS types of Mono.Android (Bundle, PersistableBundle, Looper, Handler, Build, SystemClock).
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidDevice.Host;

namespace Android.OS
{
    public interface IParcelable
    {
    }

    public class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public bool IsEmpty => Values.Count == 0;

        public bool ContainsKey(string key) => key != null && Values.ContainsKey(key);

        public object Get(string key) => key != null && Values.TryGetValue(key, out var value) ? value : null;

        /// <summary>
        /// A null key makes the dictionary throw ArgumentNullException, whereas Android's Bundle
        /// accepts null keys.
        /// </summary>
        public void PutString(string key, string value) => Values[key] = value;

        public void PutStringArray(string key, string[] value) => Values[key] = value;

        public string[] GetStringArray(string key) => Get(key) as string[];

        public override string ToString()
        {
            return "Bundle[{" + string.Join(", ", Values.Select(p => p.Key + "=" + (p.Value is string[] a ? "[" + string.Join(", ", a) + "]" : p.Value))) + "}]";
        }
    }

    public class Bundle : BaseBundle, IParcelable
    {
        public Bundle()
        {
        }

        public Bundle(Bundle other)
        {
            if (other != null)
            {
                PutAll(other);
            }
        }

        public void PutAll(Bundle other)
        {
            foreach (var pair in other.Values)
            {
                Values[pair.Key] = pair.Value;
            }
        }

        public void PutParcelable(string key, IParcelable value) => Values[key] = value;

        public IParcelable GetParcelable(string key) => Get(key) as IParcelable;
    }

    public class PersistableBundle : BaseBundle
    {
    }

    /// <summary>Only the main looper exists on this device: <see cref="MainLoop"/>.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        static readonly Looper Main = new Looper();

        Looper()
        {
        }

        public static Looper MainLooper => Main;

        public static Looper MyLooper() => DeviceHost.MainLoop.IsMainThread ? Main : null;
    }

    public class Handler : Java.Lang.Object
    {
        public Handler(Looper looper)
        {
            if (looper == null) throw new ArgumentNullException(nameof(looper));
        }

        public bool Post(Action action)
        {
            DeviceHost.MainLoop.Post(action, 0, false, this);
            return true;
        }
    }

    public enum BuildVersionCodes
    {
        O = 26,
        Tiramisu = 33,
    }

    public static class Build
    {
        public static string Model => "Pixel 7";

        public static string Manufacturer => "Google";

        public static class VERSION
        {
            /// <summary>
            /// This is fixed at API 33 whatever the host is, so version checks against O or
            /// Tiramisu always pass.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
        }
    }

    public static class SystemClock
    {
        /// <summary>
        /// Counting starts when SystemClock is first used in this process, not at device boot as on
        /// Android.
        /// </summary>
        static readonly System.Diagnostics.Stopwatch Boot = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>Milliseconds since the device (this process) booted.</summary>
        public static long ElapsedRealtime() => Boot.ElapsedMilliseconds;
    }
}

namespace Java.Lang
{
    /// <summary>Base of the Java-side objects.</summary>
    public class Object
    {
    }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public File(File parent, string child)
            : this(System.IO.Path.Combine(parent.Path, child))
        {
        }

        public File(string parent, string child)
            : this(System.IO.Path.Combine(parent, child))
        {
        }

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Mkdirs()
        {
            if (System.IO.Directory.Exists(Path)) return false;
            System.IO.Directory.CreateDirectory(Path);
            return true;
        }

        public bool Delete()
        {
            if (System.IO.File.Exists(Path))
            {
                System.IO.File.Delete(Path);
                return true;
            }
            if (System.IO.Directory.Exists(Path))
            {
                // A non-empty directory makes this throw IOException, where Java's File.delete
                // returns false.
                System.IO.Directory.Delete(Path);
                return true;
            }
            return false;
        }

        public override string ToString() => Path;
    }
}

namespace Android.Runtime
{
    /// <summary>The resource designers call this from their static constructors; ids are already final here.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
