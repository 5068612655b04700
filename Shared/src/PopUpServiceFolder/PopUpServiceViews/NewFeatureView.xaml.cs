/*
 * Shows a popup with a message and an optional featured image. The host sets the three properties,
 * and each layout change copies them into the controls and fades the view in. The close button
 * reports false through ClosePopUp.
 */
using System;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Shared.PopUpServiceFolder.PopUpServiceViews
{

    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class NewFeatureView
    {
        public Action<bool> ClosePopUp { get; set; }

        public ImageSource FeaturedImageSource { get; set; }

        public String Message { get; set; }


        public NewFeatureView()
        {
            InitializeComponent();
        }

        void ClosePopUp_Clicked(System.Object sender, System.EventArgs e)
        {
            // ClosePopUp must be assigned before the button is tapped.
            ClosePopUp(false);
        }

        void ContentView_LayoutChanged(System.Object sender, System.EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (Message != null)
                {
                    message.Text = Message;
                }

                if (FeaturedImageSource != null)
                {
                    // For example, a 500-unit-tall view gives a 300-unit image.
                    featuredImage.HeightRequest = Height * 0.6;
                }

                // Fades opacity to 1 over 300 ms. This repeats on every layout change.
                await this.FadeTo(1, 300, Easing.CubicIn);
            });
        }
    }
}
