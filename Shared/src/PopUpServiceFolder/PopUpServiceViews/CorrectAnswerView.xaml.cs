/*
 * Popup content shown after a correct answer: it puts the given text on its button, animates its
 * frame in from small and transparent, and calls the host's callback when the button is clicked.
 */
using System;
using System.Threading.Tasks;
using Shared.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CorrectAnswerView : ContentView
    {

        #region Variables

        /// <summary>
        /// Set by the host; the click handler invokes it directly.
        /// </summary>
        public Action NextAnswerAction;

        #endregion

        public CorrectAnswerView(string btnText, CurrentRoundModel currentRound)
        {
            InitializeComponent();

            btnOk.Text = btnText;

            // The animation runs from a background task that posts back to the UI thread, not
            // inside the constructor.
            var task = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // Zero-length scale and fade snap the frame to 10% size and full transparency
                    // before it becomes visible, so it never flashes at full size.
                    await CorrectAnswerFrame.ScaleTo(0.1, 1);
                    await CorrectAnswerFrame.FadeTo(0, 0);
                    CorrectAnswerFrame.IsVisible = true;
                    // Fade-in and growth from 0.1 to 1 run together over 200 ms.
                    await Task.WhenAll(
                            CorrectAnswerFrame.FadeTo(1, 200, Easing.CubicIn), 
                            CorrectAnswerFrame.ScaleTo(1, 200));
                });
            });

            task.Start();
        }

        private void btnNextQuestion_Clicked(object sender, System.EventArgs e)
        {
            NextAnswerAction();
        }
    }
}
