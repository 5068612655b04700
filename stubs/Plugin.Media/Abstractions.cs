// Stand-in for Plugin.Media.Abstractions (Xam.Plugin.Media), which the registry does not serve.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        Task<bool> Initialize();

        bool IsPickPhotoSupported { get; }

        /// <summary>Lets the user choose a photo; null when the user cancels.</summary>
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }

    public enum PhotoSize
    {
        /// <summary>The default: the picture as it is.</summary>
        Full,
        MaxWidthHeight,
    }

    public class PickMediaOptions
    {
        public int? MaxWidthHeight { get; set; }

        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;

        public int CompressionQuality { get; set; } = 100;
    }

    /// <summary>A picked photo: a private copy of the chosen file.</summary>
    public sealed class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        /// <summary>The stand-in keeps the picture as stored (it reads no EXIF orientation), so this is the file's stream.</summary>
        public Stream GetStreamWithImageRotatedForExternalStorage()
        {
            return File.OpenRead(Path);
        }
    }

    public class MediaPermissionException : Exception
    {
        public MediaPermissionException(string message)
            : base(message)
        {
        }
    }
}
