// Stand-in for ImageCircle.Forms.Plugin.Abstractions.CircleImage (Xam.Plugins.Forms.ImageCircle), which the registry does not serve; the project only imports its namespace.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    /// <summary>A plain Xamarin.Forms Image (not clipped to a circle).</summary>
    public class CircleImage : Image
    {
    }
}
