using System;
using System.IO;
using Shared.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.BaseUrl))]

namespace SharedAndroid
{
    /// <summary>
    /// The base URL of the local HTML assets (default.css, default.js) that the notification details pages link to:
    /// the app's Assets folder, which an APK serves as file:///android_asset/ and which lies beside the app here.
    /// </summary>
    public class BaseUrl : IBaseUrl
    {
        public string Get()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Assets");
            return new Uri(folder + Path.DirectorySeparatorChar).AbsoluteUri;
        }
    }
}
