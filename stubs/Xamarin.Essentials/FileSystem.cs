// Stand-in for Xamarin.Essentials.FileSystem: the app's data folder on the Android device stand-in.
namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// The app's private files folder on the device (Context.FilesDir), the folder that
        /// DEVICE_DATA_DIR chooses.
        /// </summary>
        public static string AppDataDirectory => Android.App.Application.Context.FilesDir.AbsolutePath;
    }
}
