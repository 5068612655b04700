// Stand-in for the Syncfusion license registration (Syncfusion.Licensing), which the registry does not serve.
namespace Syncfusion.Licensing
{
    /// <summary>
    /// Accepts a license registration. It validates nothing, keeps no key and accepts none: no key
    /// makes anything licensed here.
    /// </summary>
    public static class SyncfusionLicenseProvider
    {
        /// <summary>
        /// The key is neither checked nor kept.
        /// </summary>
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
