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

        public int Size() => Values.Count;

        public bool IsEmpty => Values.Count == 0;

        public ICollection<string> KeySet() => Values.Keys.ToList();

        public bool ContainsKey(string key) => key != null && Values.ContainsKey(key);

        public void Remove(string key) => Values.Remove(key);

        public void Clear() => Values.Clear();

        public object Get(string key) => key != null && Values.TryGetValue(key, out var value) ? value : null;

        public void PutString(string key, string value) => Values[key] = value;

        public string GetString(string key) => Get(key) as string;

        public string GetString(string key, string defaultValue) => Get(key) as string ?? defaultValue;

        public void PutInt(string key, int value) => Values[key] = value;

        public int GetInt(string key, int defaultValue = 0) => Get(key) is int value ? value : defaultValue;

        public void PutLong(string key, long value) => Values[key] = value;

        public long GetLong(string key, long defaultValue = 0) => Get(key) is long value ? value : defaultValue;

        public void PutBoolean(string key, bool value) => Values[key] = value;

        public bool GetBoolean(string key, bool defaultValue = false) => Get(key) is bool value ? value : defaultValue;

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

        public void PutBundle(string key, Bundle value) => Values[key] = value;

        public Bundle GetBundle(string key) => Get(key) as Bundle;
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

        public Java.Lang.Thread Thread => new Java.Lang.Thread(DeviceHost.MainLoop.Thread);

        public bool IsCurrentThread => DeviceHost.MainLoop.IsMainThread;
    }

    public class Handler : Java.Lang.Object
    {
        public Handler()
            : this(Looper.MyLooper() ?? throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare()"))
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        public Looper Looper { get; }

        public bool Post(Action action)
        {
            DeviceHost.MainLoop.Post(action, 0, false, this);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            DeviceHost.MainLoop.Post(action, delayMillis, false, this);
            return true;
        }

        public void RemoveCallbacks(Action action)
        {
            DeviceHost.MainLoop.RemoveCallbacks(this, action);
        }

        public void RemoveCallbacksAndMessages(Java.Lang.Object token)
        {
            DeviceHost.MainLoop.RemoveCallbacks(this);
        }
    }

    public enum BuildVersionCodes
    {
        Base = 1,
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        N = 24,
        NMr1 = 25,
        O = 26,
        OMr1 = 27,
        P = 28,
        Q = 29,
        R = 30,
        S = 31,
        SV2 = 32,
        Tiramisu = 33,
        UpsideDownCake = 34,
    }

    public static class Build
    {
        public static string Model => "Pixel 7";

        public static string Manufacturer => "Google";

        public static string Device => "panther";

        public static string Brand => "google";

        public static string Product => "panther";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

            public static string Release => "13";
        }
    }

    public static class SystemClock
    {
        static readonly System.Diagnostics.Stopwatch Boot = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>Milliseconds since the device (this process) booted.</summary>
        public static long ElapsedRealtime() => Boot.ElapsedMilliseconds;

        public static long UptimeMillis() => Boot.ElapsedMilliseconds;
    }
}

namespace Java.Lang
{
    /// <summary>Base of the Java-side objects.</summary>
    public class Object : IDisposable
    {
        public IntPtr Handle => IntPtr.Zero;

        public virtual void Dispose()
        {
        }
    }

    public class Thread : Object
    {
        internal Thread(System.Threading.Thread thread)
        {
            Name = thread.Name;
        }

        public string Name { get; }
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

        public string Name => System.IO.Path.GetFileName(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public bool IsDirectory => System.IO.Directory.Exists(Path);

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
