// Stand-in for SkiaSharp.Views.Forms.SKCanvasView (SkiaSharp.Views.Forms), which the registry does not serve; the project only imports its namespace.
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    /// <summary>An empty Xamarin.Forms view (it draws nothing).</summary>
    public class SKCanvasView : View
    {
    }
}
