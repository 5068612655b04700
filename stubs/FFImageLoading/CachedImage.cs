// Stand-in for FFImageLoading.Forms.CachedImage (Xamarin.FFImageLoading.Forms), which the registry does not serve; the project only imports its namespace.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>A plain Xamarin.Forms Image (no caching).</summary>
    public class CachedImage : Image
    {
    }
}
