/*
 * Configures the page's bindable properties in a private constructor, so only code inside the
 * class can create it.
 */
using Shared.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{
    public partial class PhotoGridPage : BackOverrideContentPage
    {
        private PhotoGridPage()
        {
            this.SetValue(TitleProperty, "Select Image");
            this.SetValue(EnableBackButtonOverrideProperty, true);
            // NavigationPage's attached property hides the bar only when this page is shown inside
            // a NavigationPage.
            this.SetValue(NavigationPage.HasNavigationBarProperty, false);
        }
    }
}
