// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms.Platform.Android: Init installs the device's platform services
// (main loop, timers, ticker, named sizes, device info, system resources, the Properties store and the dialogs).
using System;
using Android.Content;
using Android.OS;
using AndroidDevice.Host;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly object Gate = new object();

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            lock (Gate)
            {
                if (IsInitialized)
                {
                    return;
                }
                DeviceHost.LoadHeadReferences();
                Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
                Device.Info = new Platform.Android.AndroidDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                Device.SetFlowDirection(FlowDirection.LeftToRight);
                DependencyService.Register<ISystemResourcesProvider, Platform.Android.SystemResourcesProvider>();
                DependencyService.Register<IDeserializer, Platform.Android.PropertiesDeserializer>();
                // Scans the loaded assemblies for [assembly: Dependency], ExportEffect and the like, as the real Init does.
                Registrar.RegisterAll(new Type[0]);
                Platform.Android.FormsHost.Initialize();
                IsInitialized = true;
            }
        }
    }
}
