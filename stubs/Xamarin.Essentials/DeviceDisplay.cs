// Stand-in for Xamarin.Essentials.DeviceDisplay: the Android device stand-in's screen metrics and orientation, its keep-screen-on setting and display-change notice.
using System;
using Android.App;
using AndroidDevice.Host;

namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        private static readonly object Locker = new object();
        private static EventHandler<DisplayInfoChangedEventArgs> mainDisplayInfoChanged;
        private static DisplayInfo lastDisplayInfo;
        private static bool keepScreenOn;

        public static DisplayInfo MainDisplayInfo
        {
            get
            {
                var resources = Application.Context.Resources;
                var metrics = resources.DisplayMetrics;
                var orientation = resources.Configuration.Orientation switch
                {
                    Android.Content.Res.Orientation.Portrait => DisplayOrientation.Portrait,
                    Android.Content.Res.Orientation.Landscape => DisplayOrientation.Landscape,
                    _ => DisplayOrientation.Unknown
                };
                return new DisplayInfo(metrics.WidthPixels, metrics.HeightPixels, metrics.Density, orientation);
            }
        }

        /// <summary>
        /// Whether the app asks the device to keep the screen on while it is in front.
        /// </summary>
        public static bool KeepScreenOn
        {
            get
            {
                lock (Locker)
                {
                    return keepScreenOn;
                }
            }
            set
            {
                lock (Locker)
                {
                    keepScreenOn = value;
                }
            }
        }

        /// <summary>
        /// Raised on the main thread when the screen's size, density or orientation changes (the
        /// device turns it when an activity asks for another orientation). The device is listened
        /// to only while there are listeners here.
        /// </summary>
        public static event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged
        {
            add
            {
                lock (Locker)
                {
                    var wasEmpty = mainDisplayInfoChanged == null;
                    mainDisplayInfoChanged += value;
                    if (wasEmpty && mainDisplayInfoChanged != null)
                    {
                        try
                        {
                            lastDisplayInfo = MainDisplayInfo;
                        }
                        catch (Exception)
                        {
                            // No screen to read yet: the first reading will count as a change.
                            lastDisplayInfo = default;
                        }
                        ActivityLauncher.OrientationChanged += OnDeviceOrientationChanged;
                    }
                }
            }
            remove
            {
                lock (Locker)
                {
                    mainDisplayInfoChanged -= value;
                    if (mainDisplayInfoChanged == null)
                    {
                        ActivityLauncher.OrientationChanged -= OnDeviceOrientationChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Called by the device on its main thread after the screen turned.
        /// </summary>
        private static void OnDeviceOrientationChanged(Android.Content.Res.Orientation orientation)
        {
            EventHandler<DisplayInfoChangedEventArgs> handlers;
            var current = MainDisplayInfo;
            lock (Locker)
            {
                if (current.Width == lastDisplayInfo.Width
                    && current.Height == lastDisplayInfo.Height
                    && current.Density == lastDisplayInfo.Density
                    && current.Orientation == lastDisplayInfo.Orientation)
                {
                    return;
                }

                lastDisplayInfo = current;
                handlers = mainDisplayInfoChanged;
            }

            MainThread.BeginInvokeOnMainThread(() => handlers?.Invoke(null, new DisplayInfoChangedEventArgs(current)));
        }
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density, DisplayOrientation orientation)
        {
            Width = width;
            Height = height;
            Density = density;
            Orientation = orientation;
        }

        /// <summary>Width in pixels.</summary>
        public double Width { get; }

        /// <summary>Height in pixels.</summary>
        public double Height { get; }

        /// <summary>Pixels per device-independent unit.</summary>
        public double Density { get; }

        public DisplayOrientation Orientation { get; }
    }

    public enum DisplayOrientation
    {
        Unknown,
        Portrait,
        Landscape
    }

    public class DisplayInfoChangedEventArgs : EventArgs
    {
        public DisplayInfoChangedEventArgs(DisplayInfo displayInfo)
        {
            DisplayInfo = displayInfo;
        }

        public DisplayInfo DisplayInfo { get; }
    }
}
