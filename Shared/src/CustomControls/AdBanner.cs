/*
 * A view that carries an ad banner's size and type, and hides itself from construction unless the
 * app is not the full version and ads are enabled.
 */
using Shared.Enums;
using Shared.Models;
using Xamarin.Forms;

namespace Shared.CustomControls
{
    public class AdBanner : View
    {
        public AdBannerSizesEnum AdBannerSize { get; set; }
        public AdBannerTypesEnum AdBannerType { get; set; }

        public AdBanner()
        {
            // Set background color to prevent weirdness
            this.BackgroundColor = Xamarin.Forms.Color.Accent;
            // Read once here, so a later change to either setting does not show or hide an
            // existing banner.
            IsVisible = !AppSettings.FullApp && AppSettings.AdsEnabled;
        }
    }
}
