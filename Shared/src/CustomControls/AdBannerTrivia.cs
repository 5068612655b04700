/*
 * A trivia ad banner view with settable size and type, hidden from construction unless the app is
 * not the full version and ads are enabled.
 */
using Shared.Enums;
using Shared.Models;
using Xamarin.Forms;

namespace Shared.CustomControls
{
    public class AdBannerTrivia : View
    {
        public AdBannerSizesEnum AdBannerSize { get; set; }
        public AdBannerTypesEnum AdBannerType { get; set; }
        public AdBannerTrivia()
        {
            // Set background color to prevent weirdness
            this.BackgroundColor = Xamarin.Forms.Color.Accent;
            // Evaluated only in the constructor, so toggling either setting afterwards leaves this
            // banner's visibility as it was.
            IsVisible = !AppSettings.FullApp && AppSettings.AdsEnabled;
        }
    }
}
