/*
 * Shows a page that describes the premium features, bound to a fresh AppSettingsModel. The private
 * builders return HTML lists for the countdown variants. The Android-only list item from
 * GetWidgetSlideshowIfItApplies is spliced into those lists. The back button pops the page through
 * NavigationDispatcher.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Models;
using Shared.FrameworkOverrides;

namespace Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PremiumDescriptionPage : ContentPage
    {
        public PremiumDescriptionPage()
        {
            InitializeComponent();
            // Each page instance binds to its own new AppSettingsModel, so XAML bindings read from
            // that object rather than from an inherited context.
            this.BindingContext = new AppSettingsModel();
        }

        private string GetDisneyPremiumDescription()
        {
            return @"

</ul>
";
        }

        private string GetBeachCountdownPremiumDescription()
        {
            // The HTML is assembled at call time: the Android-only item is concatenated right
            // after the images entry, so the list's length and order differ by platform.
            return @"
<h3>Premium Includes...</h3>

<ul>
<li style='padding-bottom:10px'>Access to over 100 images to choose from</li>" + GetWidgetSlideshowIfItApplies() + @"<li style='padding-bottom:10px'>Enables the full screen slideshow</li>
<li style='padding-bottom:10px'>Ability to add as many groups and items to the packing list as you want</li>
<li style='padding-bottom:10px'>Ability to upload your own photos</li>
</ul>
";
        }

        private string GetDisneylandCountdownPremiumDescription()
        {
            return @"
<h3>Premium Includes...</h3>

<ul>
<li style='padding-bottom:10px'>Access to over 100 images to choose from</li>" + GetWidgetSlideshowIfItApplies() + @"<li style='padding-bottom:10px'>Enables the full screen slideshow</li>
<li style='padding-bottom:10px'>Ability to add as many groups and items to the packing list as you want</li>
<li style='padding-bottom:10px'>Ability to upload your own photos</li>
</ul>
";
        }

        private string GetUniversalStudiosCountdownPremiumDescription()
        {
            // Same markup as the other countdown variants except for the stated image count.
            return @"
<h3>Premium Includes...</h3>

<ul>
<li style='padding-bottom:10px'>Access to over 40 images to choose from</li>" + GetWidgetSlideshowIfItApplies() + @"<li style='padding-bottom:10px'>Enables the full screen slideshow</li>
<li style='padding-bottom:10px'>Ability to add as many groups and items to the packing list as you want</li>
<li style='padding-bottom:10px'>Ability to upload your own photos</li>
</ul>
";
        }

        public string GetWidgetSlideshowIfItApplies()
        {
            // RuntimePlatform is compared by exact string, so only "Android" adds the item; every
            // other platform gets an empty string and the list is unchanged.
            if (Device.RuntimePlatform == "Android")
            {
                return "<li style='padding-bottom:10px'></li>";
            }
            else
            {
                return "";
            }
        }

        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            // Marshals to the UI thread, then calls OnBackButtonPressed before the animated pop.
            Device.BeginInvokeOnMainThread(async () =>
            {
                OnBackButtonPressed();
                await new NavigationDispatcher(Navigation).PopAsync(true);
            });
        }
    }
}
