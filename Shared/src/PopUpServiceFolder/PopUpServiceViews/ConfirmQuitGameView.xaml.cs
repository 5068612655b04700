/*
 * Shows a quit-round prompt: construction animates its frame in, and the two buttons hand control
 * back through Action fields that the caller assigns.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmQuitGameView : ContentView
    {
        /// <summary>
        /// Both actions must be assigned before a button is tapped, because invoking a null Action
        /// throws.
        /// </summary>
        public Action QuitRoundAction;
        public Action ContinuePlayingAction;
        public ConfirmQuitGameView()
        {
            InitializeComponent();
            Task _ = new Task(() => {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // Durations of 1 and 0 ms snap the frame to 10% scale and full transparency
                    // before it is shown, so the 200 ms fade-and-grow starts from there.
                    await ConfirmQuitGameFrame.ScaleTo(0.1, 1);
                    await ConfirmQuitGameFrame.FadeTo(0, 0);
                    ConfirmQuitGameFrame.IsVisible = true;

                    await Task.WhenAll(
                        ConfirmQuitGameFrame.FadeTo(1, 200, Easing.CubicIn),
                        ConfirmQuitGameFrame.ScaleTo(1, 200)
                        );
                });
            });
            _.Start();
        }

        private void btnContinuePlaying_Clicked(object sender, EventArgs e)
        {
            ContinuePlayingAction();
        }

        private void btnQuitRound_Clicked(object sender, EventArgs e)
        {
            QuitRoundAction();
        }
    }
}
