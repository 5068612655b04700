// Stand-in for Xamarin.Essentials.DeviceInfo: the Android device stand-in's platform, idiom, name, model and manufacturer.
using System;
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        // Android calls a device a tablet when its smallest screen side is at least 600 dp.
        private const double TabletSmallestWidthDp = 600;

        public static DevicePlatform Platform => DevicePlatform.Android;

        /// <summary>
        /// This stub gives only Phone or Tablet. The library on Android can also report TV or Watch
        /// from the device's UI mode.
        /// </summary>
        public static DeviceIdiom Idiom
        {
            get
            {
                var metrics = Application.Context.Resources.DisplayMetrics;
                var density = metrics.Density > 0 ? metrics.Density : 1;
                var smallestWidthDp = Math.Min(metrics.WidthPixels, metrics.HeightPixels) / density;
                return smallestWidthDp >= TabletSmallestWidthDp ? DeviceIdiom.Tablet : DeviceIdiom.Phone;
            }
        }

        /// <summary>The name the owner knows the device by; the model when it has none.</summary>
        public static string Name => Build.Model;

        public static string Model => Build.Model;

        public static string Manufacturer => Build.Manufacturer;
    }

    /// <summary>
    /// Only Android and iOS exist here. The library also defines UWP, macOS, Unknown and others,
    /// plus a public Create.
    /// </summary>
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        private readonly string name;

        private DevicePlatform(string name)
        {
            this.name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);

        public override int GetHashCode() => name == null ? 0 : name.GetHashCode();

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);

        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        private readonly string name;

        private DeviceIdiom(string name)
        {
            this.name = name;
        }

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");

        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public bool Equals(DeviceIdiom other) => string.Equals(name, other.name, StringComparison.Ordinal);

        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);

        public override int GetHashCode() => name == null ? 0 : name.GetHashCode();

        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);

        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }
}
