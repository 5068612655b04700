/*
 * A pop-up view that animates itself into view when built, then lets the user buy the app, open a
 * page describing premium features, or check for an earlier purchase. Before buying in Disney
 * countdown mode, it asks for confirmation through PopUpService, then passes the activity
 * indicator to PurchaseService. If an earlier purchase is found, the view's content is swapped for
 * a message view.
 */
using Shared.FrameworkOverrides;
using Shared.Models;
using Shared.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurchasePopUpView : ContentView
    {
        public Action ClosePurchasePopUpAction;
        public DateTime popDatePickerDate;
        bool popDateSelected;
        bool popDisneyHotelSelected;

        public PurchasePopUpView()
        {
            InitializeComponent();
            BindingContext = new AppSettingsModel();

            // The task runs the animation off the constructor, and the work is passed back to the
            // main thread because view animations must run on the UI thread.
            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The frame is first shrunk to 10% and made fully transparent, so that the
                    // last step grows and fades it in together over 200 ms.
                    await PurchasePopUpFrame.ScaleTo(.1, 1);
                    await PurchasePopUpFrame.FadeTo(0, 0);
                    PurchasePopUpFrame.IsVisible = true;
                    await Task.WhenAll(PurchasePopUpFrame.FadeTo(1, 200, Easing.CubicIn), PurchasePopUpFrame.ScaleTo(1, 200));
                });

            });
            t.Start();
        }

        async void BtnPurchase_Clicked(object sender, EventArgs e)
        {
            // Starts as confirmed, so users outside Disney countdown mode skip the extra dialog.
            bool isConfirmed = true;
            if (AppSettings.IsDisneyOrDisneylandCountdown)
            {
                // The `as` cast yields null when the root content is not an AbsoluteLayout.
                isConfirmed = await PopUpService.ConfirmDLOrWDWOnly(this.Content as AbsoluteLayout);
            }

            PurchaseResultsModel purchaseResults = new PurchaseResultsModel();

            if (isConfirmed)
            {
                PurchaseService purchaseService = new PurchaseService();
                purchaseResults = await purchaseService.PurchaseApplication(this.activityIndicator, "MainPage");
            }
            else
            {
                // A declined confirmation gives a not-purchased result with a cancel message, and
                // PurchaseService is never called.
                purchaseResults.Purchased = false;
                purchaseResults.ResponseDialogMessage = "Purchase Canceled!";
            }
        }

        async void BtnNoThankYou_Clicked(object sender, EventArgs e)
        {
        }

        void ShowIncludedWithPremium(object sender, EventArgs e)
        {
            NavigationDispatcher nd = new NavigationDispatcher(this.Navigation);
            nd.PushAsync(new PremiumDescriptionPage());
        }

        async void CheckForPreviousPurchase(object sender, EventArgs e)
        {

            PurchaseService purchaseService = new PurchaseService();
            bool wasSubscribed = await purchaseService.WasItemPurchased();

            if (wasSubscribed)
            {
                // Setting Content replaces the whole pop-up layout, so only the message view stays
                // visible.
                this.Content = new DisplayMessageAlertView();
            }
        }
    }
}
