/*
 * Shows a popup whose frame animates in when the view is built, then hands each of its four button
 * taps to an Action field that the caller assigns. The view itself decides nothing about what the
 * taps do.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmDLOrWDWOnlyView
    {
        public Action WDWPlayStoreLinkClickedAction;
        public Action DLPlayStoreLinkClickedAction;
        public Action ContinueClickedAction;
        public Action CancelPurchaseClickedAction;

        public ConfirmDLOrWDWOnlyView()
        {
            InitializeComponent();

            BindingContext = new Models.AppSettingsModel();

            // The task is created unstarted and only posts work to the main thread, so the
            // constructor returns before the animation runs.
            System.Threading.Tasks.Task AnimateTimer = new System.Threading.Tasks.Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // Shrinking to 0.1 and fading to 0 almost instantly hides the frame before
                    // IsVisible turns on, so it never flashes at full size.
                    await ConfirmQuitGameFrame.ScaleTo(0.1, 1);
                    await ConfirmQuitGameFrame.FadeTo(0, 0);

                    ConfirmQuitGameFrame.IsVisible = true;

                    // Fade and scale run together, both over 200 ms.
                    await Task.WhenAll(
                        ConfirmQuitGameFrame.FadeTo(1, 200, Easing.CubicIn),
                        ConfirmQuitGameFrame.ScaleTo(1, 200));
                });
            });

            AnimateTimer.Start();
        }

        void btnWDWPlayStoreLink_Clicked(System.Object sender, System.EventArgs e)
        {
            // Each handler invokes its Action directly, so that field must be assigned before the
            // button can be tapped.
            WDWPlayStoreLinkClickedAction.Invoke();
        }

        void btnDLPlayStoreLink_Clicked(System.Object sender, System.EventArgs e)
        {
            DLPlayStoreLinkClickedAction.Invoke();
        }

        void btnContinue_Clicked(System.Object sender, System.EventArgs e)
        {
            ContinueClickedAction.Invoke();
        }

        void btnCancelPurchase_Clicked(System.Object sender, System.EventArgs e)
        {
            CancelPurchaseClickedAction.Invoke();
        }
    }
}
