// Stand-in for the Android picker of Plugin.Media (Xam.Plugin.Media), which the registry does not serve: the device offers the image files of its pictures folder.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Plugin.Media
{
    /// <summary>
    /// PickPhotoAsync lists the .png/.jpg/.jpeg files of the device pictures folder
    /// ($DEVICE_PICTURES_DIR, default &lt;device data folder&gt;/../Pictures) in an action sheet
    /// ("Choose a photo", buttons = file names) on the current MainPage, and copies the chosen file
    /// to a fresh temp file, as the plugin hands out a private copy. Cancel gives null. The options
    /// are not applied: the picture is copied as it is (the caller does its own resizing).
    /// </summary>
    internal sealed class MediaImplementation : IMedia
    {
        private static readonly string[] ImageExtensions = { ".png", ".jpg", ".jpeg" };

        public bool IsPickPhotoSupported => true;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public async Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
        {
            var folder = PicturesFolder;
            var fileNames = Directory.Exists(folder)
                ? Directory.GetFiles(folder)
                    .Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                    .Select(Path.GetFileName)
                    .OrderBy(n => n, StringComparer.OrdinalIgnoreCase)
                    .ToArray()
                : new string[0];

            var page = Application.Current?.MainPage;
            if (page == null)
            {
                return null;
            }

            var choice = await Device.InvokeOnMainThreadAsync(() => page.DisplayActionSheet("Choose a photo", "Cancel", null, fileNames));
            if (string.IsNullOrEmpty(choice) || !fileNames.Contains(choice))
            {
                return null;
            }

            var tempFolder = Path.Combine(Path.GetTempPath(), "Plugin.Media");
            Directory.CreateDirectory(tempFolder);
            var copy = Path.Combine(tempFolder, Path.GetFileNameWithoutExtension(choice) + "_" + Guid.NewGuid().ToString("N") + Path.GetExtension(choice));
            File.Copy(Path.Combine(folder, choice), copy);
            return new MediaFile(copy);
        }

        private static string PicturesFolder
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DEVICE_PICTURES_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    var data = Environment.GetEnvironmentVariable("DEVICE_DATA_DIR");
                    if (string.IsNullOrEmpty(data))
                    {
                        data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".android-device", "data");
                    }
                    dir = Path.Combine(data, "..", "Pictures");
                }
                return Path.GetFullPath(dir);
            }
        }
    }
}
