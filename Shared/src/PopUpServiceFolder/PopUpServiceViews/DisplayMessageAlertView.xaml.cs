/*
 * A popup view that plays an entrance animation when built, then collects a date and, in countdown
 * mode, a yes/no hotel answer. The picker and button handlers set private flags that Done_Clicked
 * checks before invoking FirstTimeUserInfoDoneClickedAction. The caller must assign that action
 * before Done is tapped.
 */
using Shared.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.PopUpServiceFolder.PopUpServiceViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DisplayMessageAlertView : ContentView
    {
        public Action FirstTimeUserInfoDoneClickedAction;
        bool popDateSelected, popDisneyHotelSelected;
        public DateTime popDatePickerDate;
        public DisplayMessageAlertView()
        {
            InitializeComponent();
            BindingContext = new AppSettingsModel();
            // The task runs off the UI thread but hands the animation to the main thread: the
            // frame is shrunk to 10% and made transparent, then shown and faded and scaled to full
            // size together over 200 ms.
            Task yesButtonTask = new Task(() =>
            {
                MainThread.BeginInvokeOnMainThread(async () =>
            {
                await firstTimeInfoFrame.ScaleTo(.1, 1);
                await firstTimeInfoFrame.FadeTo(0, 0);
                firstTimeInfoFrame.IsVisible = true;
                await Task.WhenAll(
                    firstTimeInfoFrame.FadeTo(1, 200, Easing.CubicIn),
                    firstTimeInfoFrame.ScaleTo(1, 200));
            }); });

            yesButtonTask.Start();
        }
        void YesNo_Clicked(object sender, EventArgs e)
        {
            // The button's caption picks the branch, highlights the chosen button and stores the
            // answer in AppSettings.
            switch ((sender as Button).Text)
            {
                case "YES":
                btnYes.BorderColor = Color.FromHex("#00BCD4");
                btnYes.BorderWidth = 3;

                btnNo.BorderColor = Color.DarkGray;
                btnNo.BorderWidth = 1;

                AppSettings.DisneyHotel = true;
                break;
         
                case "NO":
                btnNo.BorderColor = Color.FromHex("#00BCD4");
                btnNo.BorderWidth = 3;

                btnYes.BorderColor = Color.DarkGray;
                btnYes.BorderWidth = 1;

                AppSettings.DisneyHotel = false;
                break;
            }

            popDisneyHotelSelected = true;
        }

    
        async void Done_Clicked(object sender, EventArgs e)
        {
            // && binds tighter than ||, so the error shows if no date was picked, or if countdown
            // mode is on and the hotel question is unanswered.
            if (!popDateSelected || AppSettings.IsDisneyCountdown && !popDisneyHotelSelected)
            {
                lblPopError.Text = "Please Answer The Questions Below";
                lblPopError.IsVisible = true;
                // Fading out and back in over 250 ms each makes the error blink.
                await lblPopError.FadeTo(0, 250, Easing.BounceIn);
                await lblPopError.FadeTo(1, 250, Easing.BounceOut);
                return;
            }
            FirstTimeUserInfoDoneClickedAction();
        }

        void PopDatePicker_Unfocused(object sender, FocusEventArgs e)
        {
            // Losing focus counts as choosing, even if the date was left unchanged.
            popDateSelected = true;
            popDatePickerDate = popDatePicker.Date;

        }

        void PopDatePicker_Focused(object sender, FocusEventArgs e)
        {
            // Resetting the minimum on each focus keeps past dates from being chosen.
            popDatePicker.MinimumDate = DateTime.Now;
        }

        public void Help_Tapped(object sender, EventArgs e)
        {
            HelpModel.GetHelpDetails(((sender as ImageButton).CommandParameter).ToString());
        }

        void OnExpanderTapped(object sender, EventArgs e)
        {
        }
    }
}
