/*
 * Popup view that animates its frame in when built and passes taps on its close and subscribe
 * buttons to actions the caller sets, while the email button calls EmailService directly.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using System.Threading.Tasks;

using Shared.Services;
using Shared.Models;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnlockPremiumYouTubeSubscribeView : ContentView
    {
        /// <summary>
        /// The caller must assign both actions before the buttons can be tapped.
        /// </summary>
        public Action YouTubeSubscribeLinkClickedAction;
        public Action CloseClickedAction;

        public UnlockPremiumYouTubeSubscribeView()
        {
            InitializeComponent();
            BindingContext = new AppSettingsModel();

            // Runs on a background task and then hands the animation to the main thread, so the
            // constructor returns before the popup appears.
            Task slidingPopUpTask = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await ConfirmQuitGameFrame.ScaleTo(.1, 1); // Make Smaller otherwise results will have Jerky Motion
                    await ConfirmQuitGameFrame.FadeTo(0, 0); // Make Invisible
                    // Shown only once shrunk to 0.1 and fully transparent, so it appears without a
                    // flash.
                    ConfirmQuitGameFrame.IsVisible = true;
                    // Fade-in and growth to full size run together over 200 ms.
                    await Task.WhenAll(ConfirmQuitGameFrame.FadeTo(1, 200, Easing.CubicIn), ConfirmQuitGameFrame.ScaleTo(1, 200));
                });
            });
            slidingPopUpTask.Start();
        }

        private void btnClose_Clicked(object sender, System.EventArgs e) => CloseClickedAction.Invoke();
        private void btnYouTubeSubscribeLink_Clicked(object sender, System.EventArgs e) => YouTubeSubscribeLinkClickedAction.Invoke();
        private async void btnEmailLink_Clicked(object sender, System.EventArgs e) => await EmailService.SendContactMeEmail();
    }
}
