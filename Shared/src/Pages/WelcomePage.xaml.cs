/*
 * Shows a page bound to a new AppSettingsModel and closes it by popping the navigation stack
 * through NavigationDispatcher, from either an OK button or a custom back button.
 */
namespace Shared.Pages
{
    using Shared.FrameworkOverrides;
    using Shared.Models;
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Welcome page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePage : ContentPage
    {
        public WelcomePage()
        {
            this.InitializeComponent();
            this.BindingContext = new AppSettingsModel();
        }

        private void OkButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                var dispatcher = new NavigationDispatcher(this.Navigation);
                // The pop is started without being awaited, so the handler returns at once.
                _ = dispatcher.PopAsync(true);
            }
            catch (Exception)
            {
            }

            return;
        }
        private void myBackButton_Clicked(object sender, EventArgs e)
        {
            // The lambda is queued to the main thread, and base.OnBackButtonPressed runs before
            // the animated pop; its return value is ignored.
            Device.BeginInvokeOnMainThread(async () => {

                base.OnBackButtonPressed();
                var dispatcher = new NavigationDispatcher(this.Navigation);
                await dispatcher.PopAsync(true);

            });


        }
    }
}
