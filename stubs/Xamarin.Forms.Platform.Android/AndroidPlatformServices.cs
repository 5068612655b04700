// Stand-in for the Android platform services of Xamarin.Forms.Platform.Android (IPlatformServices, DeviceInfo,
// Ticker, ISystemResourcesProvider, IDeserializer, IIsolatedStorageFile) on the device's main loop and data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AndroidDevice.Host;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class AndroidPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => !DeviceHost.MainLoop.IsMainThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light here, while Xamarin.Forms on Android reads the night mode from the device
        /// configuration and can report Dark.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action)
        {
            DeviceHost.MainLoop.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new LoopTicker();
        }

        public Assembly[] GetAssemblies()
        {
            DeviceHost.LoadHeadReferences();
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();
        }

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
            {
                var bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""));
                return string.Concat(bytes.Select(b => b.ToString("x2")));
            }
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Default:
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Header:
                    return 14;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                default:
                    return 17;
            }
        }

        /// <summary>
        /// Every name gives Color.Default here, while Xamarin.Forms on Android maps its
        /// NamedPlatformColor names to the device's system colors and gives Color.Default only for
        /// other names.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            // Only local servers (the stand-in web server) are reached from the device.
            if (uri.IsFile)
            {
                return File.OpenRead(uri.LocalPath);
            }
            if (!uri.IsLoopback)
            {
                // Any other remote URI gives a null stream here instead of being downloaded, as
                // Xamarin.Forms would do.
                return null;
            }
            using (var client = new System.Net.Http.HttpClient())
            {
                var bytes = await client.GetByteArrayAsync(uri, cancellationToken).ConfigureAwait(false);
                return new MemoryStream(bytes);
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new DataFolderStorage(DeviceHost.DataDir);

        public void OpenUriAction(Uri uri)
        {
            // No activity is started here: the URI is only passed to
            // DeviceHost.RecordOutsideOpening, while Xamarin.Forms on Android starts an
            // ACTION_VIEW activity for it.
            DeviceHost.RecordOutsideOpening(new OutsideOpening { Action = global::Android.Content.Intent.ActionView, Data = uri?.ToString() });
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            long ms = Math.Max(1, (long)interval.TotalMilliseconds);
            void Tick()
            {
                if (callback())
                {
                    DeviceHost.MainLoop.Post(Tick, ms, true);
                }
            }
            DeviceHost.MainLoop.Post(Tick, ms, true);
        }

        public void QuitApplication()
        {
            DeviceHost.MainLoop.Post(() =>
            {
                foreach (var activity in DeviceHost.BackStack.ToArray())
                {
                    activity.Finish();
                }
            });
        }

        /// <summary>No native views here: a simple measure from the text a view shows.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            double width;
            double height;
            string text = null;
            double fontSize = 14;
            switch (view)
            {
                case Label label:
                    text = label.Text ?? label.FormattedText?.ToString();
                    fontSize = label.FontSize;
                    break;
                case Button button:
                    text = button.Text;
                    fontSize = button.FontSize;
                    break;
                case Entry entry:
                    text = string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text;
                    break;
            }
            if (text != null)
            {
                double charWidth = Math.Max(1, fontSize * 0.55);
                double lineHeight = fontSize * 1.3;
                double full = text.Length * charWidth;
                width = double.IsInfinity(widthConstraint) || widthConstraint <= 0 ? full : Math.Min(full, widthConstraint);
                int lines = width > 0 ? Math.Max(1, (int)Math.Ceiling(full / width)) : 1;
                height = lines * lineHeight;
                if (view is Button || view is Entry)
                {
                    width += 32;
                    height = Math.Max(height, 48);
                }
            }
            else if (view is Switch || view is CheckBox)
            {
                width = 52;
                height = 32;
            }
            else if (view is Image || view is ImageButton)
            {
                width = 100;
                height = 100;
            }
            else if (view is ListView || view is ItemsView || view is WebView)
            {
                width = double.IsInfinity(widthConstraint) ? 392 : widthConstraint;
                height = double.IsInfinity(heightConstraint) ? 400 : heightConstraint;
            }
            else
            {
                width = 40;
                height = 40;
            }
            if (!double.IsInfinity(heightConstraint) && heightConstraint > 0)
            {
                height = Math.Min(height, heightConstraint);
            }
            return new SizeRequest(new Size(width, height), new Size(Math.Min(width, 40), Math.Min(height, 20)));
        }
    }

    /// <summary>Animation frames every 16 ms on the main loop while animations run.</summary>
    public class LoopTicker : Ticker
    {
        readonly object gate = new object();
        bool enabled;

        /// <summary>
        /// Frames here come from a 16 ms repost on the main loop, while Xamarin.Forms on Android
        /// drives its ticker with a ValueAnimator paced by the display.
        /// </summary>
        protected override void EnableTimer()
        {
            lock (gate)
            {
                if (enabled) return;
                enabled = true;
                DeviceHost.MainLoop.AnimationStarted();
            }
            DeviceHost.MainLoop.Post(Tick, 16, true, this);
        }

        protected override void DisableTimer()
        {
            lock (gate)
            {
                if (!enabled) return;
                enabled = false;
                DeviceHost.MainLoop.AnimationStopped();
            }
            DeviceHost.MainLoop.RemoveCallbacks(this);
        }

        void Tick()
        {
            if (!enabled) return;
            SendSignals();
            if (enabled)
            {
                DeviceHost.MainLoop.Post(Tick, 16, true, this);
            }
        }
    }

    /// <summary>A phone screen: 1080 x 2280 px at density 2.75; turns with the activity's requested orientation.</summary>
    public class AndroidDeviceInfo : DeviceInfo
    {
        public AndroidDeviceInfo()
        {
            ActivityLauncher.OrientationChanged += orientation =>
            {
                CurrentOrientation = orientation == global::Android.Content.Res.Orientation.Landscape ? DeviceOrientation.Landscape : DeviceOrientation.Portrait;
                OnPropertyChanged(nameof(PixelScreenSize));
                OnPropertyChanged(nameof(ScaledScreenSize));
            };
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize
        {
            get
            {
                var metrics = global::Android.Content.Res.Resources.GetSystem().DisplayMetrics;
                return new Size(metrics.WidthPixels, metrics.HeightPixels);
            }
        }

        public override Size ScaledScreenSize => new Size(PixelScreenSize.Width / ScalingFactor, PixelScreenSize.Height / ScalingFactor);

        public override double ScalingFactor => DeviceHost.ScreenDensity;
    }

    /// <summary>The Device.Styles the Application looks up (list item, title, body, caption…).</summary>
    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            // Each style here sets only a fixed font size, while Xamarin.Forms on Android builds
            // these styles from the theme's text appearances, taking both font size and text
            // colour.
            dictionary[Device.Styles.TitleStyleKey] = LabelStyle(24);
            dictionary[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            dictionary[Device.Styles.BodyStyleKey] = LabelStyle(16);
            dictionary[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            dictionary[Device.Styles.ListItemTextStyleKey] = LabelStyle(16);
            dictionary[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
            return dictionary;
        }

        static Style LabelStyle(double fontSize)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }
    }

    /// <summary>Application.Properties, kept in PropertyStore.forms in the data folder.</summary>
    public class PropertiesDeserializer : IDeserializer
    {
        const string FileName = "PropertyStore.forms";

        static string PathName => Path.Combine(DeviceHost.DataDir, FileName);

        static DataContractSerializer Serializer => new DataContractSerializer(typeof(Dictionary<string, object>));

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            IDictionary<string, object> result = new Dictionary<string, object>();
            try
            {
                if (File.Exists(PathName))
                {
                    using (var stream = File.OpenRead(PathName))
                    {
                        result = (IDictionary<string, object>)Serializer.ReadObject(stream) ?? result;
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Could not read " + PathName + ": " + e.Message);
            }
            return Task.FromResult(result);
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var copy = new Dictionary<string, object>(properties);
            var temp = PathName + ".tmp";
            using (var stream = File.Create(temp))
            {
                Serializer.WriteObject(stream, copy);
            }
            File.Copy(temp, PathName, true);
            File.Delete(temp);
            return Task.CompletedTask;
        }
    }

    /// <summary>The app's isolated storage: files under the data folder.</summary>
    public class DataFolderStorage : IIsolatedStorageFile
    {
        readonly string root;

        public DataFolderStorage(string root)
        {
            this.root = root;
        }

        string Full(string path) => Path.Combine(root, path ?? "");

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
            => Task.FromResult<Stream>(new FileStream(Full(path), mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            => Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }
}
