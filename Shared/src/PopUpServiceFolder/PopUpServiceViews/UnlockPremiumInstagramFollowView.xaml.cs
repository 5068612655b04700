/*
 * Pop-up view that offers a premium unlock in return for an Instagram follow; it animates itself
 * in on creation and hands its Close and Instagram button clicks to actions that the host assigns.
 */
using Shared.Models;
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using Shared.Services;
using Xamarin.Essentials;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    public partial class UnlockPremiumInstagramFollowView : ContentView
    {
        public Action InstagramFollowLinkClickedAction;
        public Action CloseClickedAction;
        
        public UnlockPremiumInstagramFollowView()
        {
            InitializeComponent();

            BindingContext = new AppSettingsModel();

            // The frame is first shrunk to 0.1 and made transparent, so it grows and fades in
            // together over 200 ms only after becoming visible.
            Task scaleViewIn = new Task(() => MainThread.BeginInvokeOnMainThread(async () =>
            {
                await ConfirmQuitGameFrame.ScaleTo(0.1, 1);
                await ConfirmQuitGameFrame.FadeTo(0, 0);
                ConfirmQuitGameFrame.IsVisible = true;
                await Task.WhenAll(ConfirmQuitGameFrame.FadeTo(1, 200, Easing.CubicIn), ConfirmQuitGameFrame.ScaleTo(1, 200));
            }));
            scaleViewIn.Start();
        }

        private void btnClose_Clicked(object sender, EventArgs e)
        {
            // The host must assign this action before the button is pressed.
            CloseClickedAction();
        }

        private async void btnEmailLink_Clicked(object sender, EventArgs e)
        {
            await EmailService.SendContactMeEmail();
        }

        private void btnInstagramFollowLink_Clicked(object sender, EventArgs e)
        {
            InstagramFollowLinkClickedAction();
        }
    }
}
