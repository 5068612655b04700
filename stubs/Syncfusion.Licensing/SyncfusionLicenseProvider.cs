// Stand-in for the Syncfusion license registration (Syncfusion.Licensing), which the registry does not serve.
using System.Threading;

namespace Syncfusion.Licensing
{
    /// <summary>
    /// Records that a license registration was asked for. It validates nothing, keeps no key and
    /// accepts none: no key makes anything licensed here.
    /// </summary>
    public static class SyncfusionLicenseProvider
    {
        static int _registerLicenseCallCount;

        /// <summary>
        /// How many times RegisterLicense has been called in this process.
        /// </summary>
        public static int RegisterLicenseCallCount
        {
            get { return Volatile.Read(ref _registerLicenseCallCount); }
        }

        /// <summary>
        /// Records the call. The key is neither checked nor kept.
        /// </summary>
        public static void RegisterLicense(string licenseKey)
        {
            Interlocked.Increment(ref _registerLicenseCallCount);
        }
    }
}
