// Stand-in for Xamarin.Essentials.Launcher: opens a URI with an ACTION_VIEW intent on the Android device stand-in, which shows the outside app it opens.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            Open(uri);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the URI when the device has something to open it with: any absolute URI with a
        /// scheme; a relative one cannot be opened and gives false.
        /// </summary>
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            if (!uri.IsAbsoluteUri || string.IsNullOrEmpty(uri.Scheme))
            {
                return Task.FromResult(false);
            }

            Open(uri);
            return Task.FromResult(true);
        }

        private static void Open(Uri uri)
        {
            var text = uri.IsAbsoluteUri ? uri.AbsoluteUri : uri.OriginalString;
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(text));
            Application.Context.StartActivity(intent);
        }
    }
}
