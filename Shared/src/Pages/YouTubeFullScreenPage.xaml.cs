/*
 * Shows a full-screen YouTube page that sends a MessagingCenter message allowing landscape and
 * portrait while it is visible, and one preventing landscape once it disappears. A static helper
 * keeps the last width and height given to SetSize and reports portrait when height exceeds width.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Pages
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YouTubeFullScreenPage : ContentPage
    {
        public YouTubeFullScreenPage()
        {
            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Sent after base.OnDisappearing, mirroring the message sent on appearing.
            MessagingCenter.Send(this, "preventLandScape");
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Send(this, "allowLandScapePortrait");
        }

    }

    //https://stackoverflow.com/questions/30186829/detect-orientation-portrait-os-see-landscape-or-vice-versa
    public class DeviceInfoYouTubeFull
    {
        protected static DeviceInfoYouTubeFull _instance = null;
        double width, height;

        /// <summary>
        /// Runs before any static member is used, so _instance is set when both methods read it.
        /// </summary>
        static DeviceInfoYouTubeFull()
        {
            _instance = new DeviceInfoYouTubeFull();
        }
        protected DeviceInfoYouTubeFull() { }
        public static bool IsOrientationPortrait()
        {
            // Both fields start at 0, so this is false until SetSize is called; SetSize(400, 800)
            // makes it true, a square false.
            return (_instance.height > _instance.width);
        }
        public static void SetSize(double width, double height)
        {
            _instance.width = width;
            _instance.height = height;
        }
    }
}
