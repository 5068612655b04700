/*
 * Shows a wrong-answer popup whose frame grows and fades in when created; its button label comes
 * from the caller, and tapping it runs whatever NextAnswerAction the owner has assigned.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WrongAnswerView : ContentView
    {
        /// <summary>
        /// Set by the owner before the user can tap; the click handler invokes it directly.
        /// </summary>
        public Action NextAnswerAction = null;
        public WrongAnswerView(string btnText)
        {
            InitializeComponent();
            btnOk.Text = btnText;

            Task.Factory.StartNew(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // Shrink to 10% and make fully transparent before revealing, so the frame
                    // appears from nothing.
                    await WrongAnswerFrame.ScaleTo(0.1, 1);
                    await WrongAnswerFrame.FadeTo(0, 0);
                    WrongAnswerFrame.IsVisible = true;
                    // Fade and scale run in parallel, both over 200 ms.
                    await Task.WhenAll(
                        WrongAnswerFrame.FadeTo(1, 200, Easing.CubicIn),
                        WrongAnswerFrame.ScaleTo(1, 200));
                });
            });
        }

        private void btnNextQuestion_Clicked(object sender, EventArgs e)
        {
            this.NextAnswerAction.Invoke();
        }
    }
}
