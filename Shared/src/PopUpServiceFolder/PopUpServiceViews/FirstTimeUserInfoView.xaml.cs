/*
 * A first-run popup that asks for a date and, when the countdown mode is on, a yes/no hotel
 * answer. The constructor binds a settings model and animates the frame in from small and
 * transparent. Two private flags record which questions have been answered. Done checks the flags
 * and either blinks an error label or invokes the caller's action, after which the caller can read
 * popDatePickerDate.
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
    public partial class FirstTimeUserInfoView : ContentView
    {      
        /// <summary>
        /// Must be assigned by the host before a valid Done tap, because Done invokes it directly.
        /// </summary>
        public Action FirstTimeUserInfoDoneClickedAction;
        
        /// <summary>
        /// Holds the picker's date as of the last unfocus; it keeps its default value until then.
        /// </summary>
        public DateTime popDatePickerDate;

        bool popDateSelected = false;
        bool popDisneyHotelSelected = false;
        
        public FirstTimeUserInfoView()
        {
            InitializeComponent();
                       
            BindingContext = new AppSettingsModel();

            // The task only queues the animation onto the main thread, so the animation runs after
            // the constructor has returned.
            var _ = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // Shrinks the frame to 0.1 scale and zero opacity almost instantly before
                    // showing it, so it never flashes at full size.
                    await firstTimeInfoFrame.ScaleTo(0.1, 1);
                    await firstTimeInfoFrame.FadeTo(0, 0);

                    firstTimeInfoFrame.IsVisible = true;

                    await Task.WhenAll(
                        firstTimeInfoFrame.FadeTo(1, 200, Easing.CubicIn),
                        firstTimeInfoFrame.ScaleTo(1, 200));
                });
            });
            _.Start();
        }

        private void YesNo_Clicked(object sender, EventArgs e)
        {
            switch ((sender as Button).Text)
            {
                case "YES":
                    {
                        btnYes.BorderColor = Color.FromHex("#00BCD4");
                        btnYes.BorderWidth = 3;
                        
                        btnNo.BorderColor = Color.DarkGray;
                        btnNo.BorderWidth = 1;

                        AppSettings.DisneyHotel = true;
                    }
                    break;
                case "NO":
                    {
                        btnNo.BorderColor = Color.FromHex("#00BCD4");
                        btnNo.BorderWidth = 3;
                        
                        btnYes.BorderColor = Color.DarkGray;
                        btnYes.BorderWidth = 1;

                        AppSettings.DisneyHotel = false;
                    }
                    break;
            }

            // Set after the switch, so any button text marks the question answered.
            popDisneyHotelSelected = true;
        }

        private async void Done_Clicked(object sender, EventArgs e)
        {
            // The hotel answer is required only in countdown mode; with the mode off, choosing a
            // date alone passes.
            if (!popDateSelected || (AppSettings.IsDisneyCountdown && !popDisneyHotelSelected))
            {
                lblPopError.Text = "Please Answer The Questions Below";
                lblPopError.IsVisible = true;
                // Fading out and then back in makes the error blink on every failed tap.
                await lblPopError.FadeTo(0, 250, Easing.BounceIn);
                await lblPopError.FadeTo(1, 250, Easing.BounceOut);
            }
            else
            {
                FirstTimeUserInfoDoneClickedAction.Invoke();
            }
        }

        private void PopDatePicker_Unfocused(object sender, FocusEventArgs e)
        {
            // Any unfocus counts as an answer, even if the date was left unchanged.
            popDateSelected = true;
            popDatePickerDate = popDatePicker.Date;
        }

        private void PopDatePicker_Focused(object sender, FocusEventArgs e)
        {
            // Reset on each focus, so dates before now cannot be picked.
            popDatePicker.MinimumDate = DateTime.Now;
        }

        public void Help_Tapped(object sender, EventArgs e)
        {
            HelpModel.GetHelpDetails((sender as ImageButton).CommandParameter.ToString());
        }

        void OnExpanderTapped(object sender, EventArgs e)
        {

        }
    }
}
