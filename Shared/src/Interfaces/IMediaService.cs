namespace Shared.Interfaces
{
    /// <summary>
    /// Platform image handling, fetched with DependencyService.
    /// </summary>
    public interface IMediaService
    {
        /// <summary>
        /// Scales the encoded image to fit maxWidth by maxHeight, keeping its aspect ratio, and
        /// returns it encoded again.
        /// </summary>
        byte[] ResizeBitmapKeepAspect(byte[] imageData, int maxWidth, int maxHeight);
    }
}
