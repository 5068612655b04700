using System.IO;

namespace Shared.Interfaces
{
    /// <summary>
    /// Platform file storage, fetched with DependencyService.
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Writes the stream as fileName in folderName of the app's storage and returns the saved
        /// file's full path.
        /// </summary>
        string SavePicture(string fileName, Stream data, string folderName);
    }
}
