using Xamarin.Forms;

namespace Shared.CustomControls
{
    /// <summary>
    /// A WebView whose platform renderer lets embedded HTML5 video (such as the video page's
    /// embeds) go full screen.
    /// </summary>
    public class FullScreenEnabledWebView : WebView
    {
    }
}
