/*
 * Code-behind for a purchase overlay that builds itself from compiled XAML and reacts to its
 * buttons; the one handler with a body pushes a PremiumDescriptionPage through a dispatcher built
 * over this view's navigation.
 */
using Shared.FrameworkOverrides;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurchaseOverlayView : ContentView
    {
        public PurchaseOverlayView()
        {
            // Loads the compiled XAML and wires the handlers it names.
            InitializeComponent();
        }

        private async void BtnPurchase_Clicked(object sender, EventArgs e)
        {
            
        }

        private async void BtnNoThankYou_Clicked(object sender, EventArgs e)
        {
        }

        private void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            // A new dispatcher is built on each call.
            var navigationDispatcher = new NavigationDispatcher(Navigation);
            // The push is not awaited, so the handler returns before navigation finishes.
            navigationDispatcher.PushAsync(new PremiumDescriptionPage());
        }

        private async void CheckForPreviousPurchase(object sender, EventArgs e)
        {
           
        }
    }
}
