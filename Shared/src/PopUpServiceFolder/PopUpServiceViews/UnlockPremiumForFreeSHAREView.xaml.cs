/*
 * A popup content view that animates a frame into view when built and sends close, share and email
 * taps to an action set by the caller or to services. The constructor binds a new AppSettingsModel
 * and then queues the entrance animation on the main thread. Share failures are reported to App
 * Center Crashes rather than thrown.
 */
using System;
using System.Threading.Tasks;
using Shared.Models;
using Shared.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Shared.Interfaces;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnlockPremiumForFreeSHAREView : ContentView
    {
        public Action JoinBetaPlayStoreLinkClickedAction;
        /// <summary>
        /// Must be assigned before the close button is tapped, since Invoke on a null delegate
        /// throws.
        /// </summary>
        public Action CloseClickedAction;
        public UnlockPremiumForFreeSHAREView()
        {
            InitializeComponent();
            this.BindingContext = new AppSettingsModel();
            Task t = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The frame snaps to 10% scale and zero opacity before IsVisible is set, so
                    // nothing flashes; fade and scale then run together over 200 ms.
                    await ConfirmQuitGameFrame.ScaleTo(0.1, 1, null);
                    await ConfirmQuitGameFrame.FadeTo(0, 0, null);
                    ConfirmQuitGameFrame.IsVisible = true;
                    await Task.WhenAll(
                        ConfirmQuitGameFrame.FadeTo(1, 200, Easing.CubicIn),
                        ConfirmQuitGameFrame.ScaleTo(1, 200, null)
                    );
                });
            });
            t.Start();
        }


        private void btnClose_Clicked(object sender, EventArgs e)
        {
            CloseClickedAction.Invoke();

            
        }

        private async void btnShareAppUrl_Clicked(object sender, EventArgs e)
        {
            try
            {
                await DependencyService.Get<IXamarinEssentialsShare>().ShareAppStoreListing();
                // Recorded only when the share call finishes without throwing.
                Analytics.TrackEvent("Share Button Unlock Premium");
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }


        private async void btnEmailLink_Clicked(object sender, EventArgs e)
        {
            await EmailService.SendContactMeEmail();
        }
    }
}
