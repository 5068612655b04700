/*
 * Writes a picture stream to a file in a subfolder of the app's private files folder and returns
 * the file's full path.
 */
using System.IO;
using Shared.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(SharedAndroid.FileService))]

namespace SharedAndroid
{
    /// <summary>Saves pictures (photos, thumbnails, screenshots) in a folder of the app's files folder.</summary>
    public class FileService : IFileService
    {
        public string SavePicture(string fileName, Stream data, string folderName)
        {
            var folder = new Java.IO.File(Android.App.Application.Context.FilesDir, folderName ?? "");
            folder.Mkdirs();
            // Only the last part of fileName is kept, so "a/b.jpg" is saved as "b.jpg" in the
            // folder.
            var path = Path.Combine(folder.AbsolutePath, Path.GetFileName(fileName));
            if (data.CanSeek)
            {
                data.Position = 0;
            }
            // File.Create replaces any file of the same name.
            using (var file = File.Create(path))
            {
                data.CopyTo(file);
            }
            return path;
        }
    }
}
